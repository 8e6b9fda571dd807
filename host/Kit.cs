// Small helpers for the scene builders: objects, labels, buttons and pools made in code.
using System;
using EZObjectPools;
using UnityEngine;

public static class Kit {
    public static GameObject Obj(string name, GameObject parent = null, string tag = null, int layer = 0) {
        GameObject go = new GameObject(name) { layer = layer };
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, string tag = null) where T : Component {
        return Obj(name, parent, tag).AddComponent<T>();
    }

    public static UILabel Label(string name, GameObject parent, string text = "") {
        UILabel label = Add<UILabel>(name, parent);
        label.text = text;
        return label;
    }

    public static UIButton Button(string name, GameObject parent, EventDelegate.Callback onClick) {
        UIButton button = Add<UIButton>(name, parent);
        button.onClick.Add(new EventDelegate(onClick));
        return button;
    }

    public static Sprite Sprite(string name) { return new Sprite { name = name }; }

    /// <summary>A pool object whose ObjectList holds count inactive copies made by make; one that grows keeps one
    /// more, off the list, as its Template.</summary>
    public static EZObjectPool Pool(string name, GameObject parent, int count, Func<GameObject> make, bool autoResize = false) {
        EZObjectPool pool = Add<EZObjectPool>(name, parent);
        for (int i = 0; i < count; i++) {
            GameObject go = make();
            go.transform.SetParent(pool.transform, false);
            go.SetActive(false);
            pool.ObjectList.Add(go);
        }
        if (autoResize) {
            pool.AutoResize = true;
            pool.Template = make();
            pool.Template.transform.SetParent(pool.transform, false);
            pool.Template.SetActive(false);
        }
        return pool;
    }
}
