// Parts that several scenes share.
using UnityEngine;

public static partial class Scenes {
    /// <summary>The toast that shows short messages; every scene has one.</summary>
    static void AddToast(GameObject root) {
        ToastMessenger toast = Kit.Add<ToastMessenger>("ToastMessenger", root);
        toast.label = Kit.Label("Toast", toast.gameObject);
    }
}
