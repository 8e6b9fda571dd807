using System;
using UnityEngine;

public class SwordItemInfo : MonoBehaviour {
	public static SwordItemInfo instance;

	public SwordInfo[] swords;

	[Serializable]
	public class SwordInfo {
		public long price;
		public float health;
		public float skillInterval;
	}
}
