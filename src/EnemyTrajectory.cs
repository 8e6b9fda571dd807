using UnityEngine;

public class EnemyTrajectory : MonoBehaviour {

	public long damage;
	
	void Awake(){
		int currStage = PrefManager.instance.getIntValue("currStage");
		// Damage is read only in Awake, so a pooled trajectory keeps its first stage's value.
		damage = LevelDesign.getEnemyAttack(currStage);
	}
}
