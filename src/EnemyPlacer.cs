using System;
using UnityEngine;

/// <summary>
/// Sets up the saved stage (currStage, from 1) from its inspector table place[]: takes each
/// placed enemy from its pool, puts it at its position and resets it, and counts the enemies and
/// bosses that EnemyBase.rewardItem counts down to the win.
/// </summary>
public class EnemyPlacer : MonoBehaviour {

	public static EnemyPlacer instance;

	public Stage[] place;
	public PoolContainer poolContainer;

	[Serializable]
	public struct Placement {
		public string poolName;
		public Vector2 position;
	}

	/// <summary>
	/// A stage with boss placements is a boss stage; its bosses' parents take bossScale.
	/// </summary>
	[Serializable]
	public class Stage {
		public Placement[] enemyPlace;
		public Placement[] bossPlace;
		public float bossScale = 1f;
	}

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Runs after the PoolContainer's Start, so the pools are ready.
	/// </summary>
	void Start () {
		Stage st = place [PrefManager.instance.getIntValue ("currStage") - 1];
		StageResult.isSuccess = false;
		StageResult.isItemGet = false;
		StageResult.numOfEnemy = 0;
		StageResult.numOfBossEnemy = 0;
		placeAll (st.enemyPlace);
		placeAll (st.bossPlace);
	}

	void placeAll (Placement[] placements) {
		for (int i = 0; i < placements.Length; i++) {
			GameObject go = poolContainer.getObject (placements [i].poolName);
			go.transform.position = placements [i].position;
			// Only EnemyBase kills count toward the win; beasts are in the way but not counted.
			EnemyBase enemy = go.GetComponentInChildren<EnemyBase> ();
			if (enemy != null && enemy.isBoss) {
				StageResult.numOfBossEnemy++;
			} else if (enemy != null) {
				StageResult.numOfEnemy++;
			}
			IResetable[] resetables = go.GetComponentsInChildren<IResetable> ();
			for (int j = 0; j < resetables.Length; j++) {
				resetables [j].onReset ();
			}
		}
	}
}
