// Stands in for the community Invoker script: calls a function after a delay in real time, which
// Time.timeScale does not slow or stop. It runs on a helper object made on first use.
using System.Collections.Generic;
using UnityEngine;

public delegate void Invokable();

public class Invoker : MonoBehaviour {
	struct Item {
		public Invokable func;
		public float at;
	}

	static Invoker mInstance;
	readonly List<Item> items = new List<Item>();

	static Invoker Instance {
		get {
			if (mInstance == null) mInstance = new GameObject("Invoker").AddComponent<Invoker>();
			return mInstance;
		}
	}

	public static void InvokeDelayed(Invokable func, float delaySeconds) {
		Item item;
		item.func = func;
		item.at = Time.realtimeSinceStartup + delaySeconds;
		Instance.items.Add(item);
	}

	void Update() {
		float now = Time.realtimeSinceStartup;
		List<Item> due = items.FindAll(i => now >= i.at);
		items.RemoveAll(i => now >= i.at);
		foreach (Item item in due) item.func();
	}
}
