// The SelectMultiItem scene, built in code from the game's classes.
using UnityEngine;

public static partial class Scenes {
    static void BuildSelectMultiItem() {
    }
}
