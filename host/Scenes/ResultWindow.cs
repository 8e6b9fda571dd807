// The stage result window (window 3 of the InGame scene).
using UnityEngine;

public static partial class Scenes {
    static GameObject BuildResultWindow(GameObject parent) {
        return Kit.Obj("ResultWindow", parent);
    }
}
