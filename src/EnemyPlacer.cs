using System;
using UnityEngine;

public class EnemyPlacer : MonoBehaviour {
	public static EnemyPlacer instance;

	public Stage[] place;

	[Serializable]
	public class Stage {
		public Vector2[] bossPlace;
		public float bossScale = 1f;
	}
}
