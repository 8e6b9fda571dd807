// The sword skills of the InGame scene: one skill object per skill sword, children of the player.
using UnityEngine;

public static partial class Scenes {
    static void AddSkills(GameObject player) {
    }
}
