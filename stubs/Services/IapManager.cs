// Stands in for IapManager, the in-app billing (Google Play) manager: holds the product list that
// the purchasers read (android[i].id), prints each request and always answers unpaid, so the
// reward delegate is never called. A MonoBehaviour as in the game; Instance is the one the start
// scene made, or one made on first use and kept across scene loads.
using System;
using UnityEngine;

public class IapManager : MonoBehaviour {
	[Serializable]
	public class Product {
		public string id;
	}

	/// <summary>
	/// Product indexes 0..27; LegendPackageManager uses 18..27 for its sword pairs.
	/// </summary>
	public const int NUM_OF_PRODUCTS = 28;

	public Product[] android = makeProducts();

	static IapManager instance;

	public static IapManager Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject("IapManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<IapManager>();
			}
			return instance;
		}
	}

	void Awake() {
		instance = this;
	}

	static Product[] makeProducts() {
		Product[] products = new Product[NUM_OF_PRODUCTS];
		for (int i = 0; i < products.Length; i++) {
			products[i] = new Product();
			products[i].id = "product" + i;
		}
		return products;
	}

	/// <summary>
	/// The store is never reached: the request is refused and onReward is not called. Every caller
	/// passes true as the last argument.
	/// </summary>
	public void buy(int index, EventDelegate onReward, bool option) {
		Console.WriteLine("[billing] buy " + index + ": not paid");
	}

	public void RestorePurchases() {
		Console.WriteLine("[billing] restore: nothing restored");
	}
}
