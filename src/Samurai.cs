using UnityEngine;

public class Samurai : MonoBehaviour, IDamagable {
	public bool isWin;

	public void win () {
	}

	public void onHitted (long damage) {
	}

	public void onHealed (float amount) {
	}

	public void doubleAttack () {
	}
}
