using System;
using UnityEngine;

/// <summary>
/// The inspector table of the swords, by sword index: price in coins, health bonus in percent
/// and skill charge interval.
/// </summary>
public class SwordItemInfo : MonoBehaviour {

	public static SwordItemInfo instance;

	public SwordInfo[] swords;

	[Serializable]
	public struct SwordInfo {
		public long price;
		public float health;
		public float skillInterval;
	}

	void Awake () {
		instance = this;
	}
}
