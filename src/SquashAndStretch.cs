/*
 * Plays a two-step scale bounce on targetTrans. playAnim records the side and starts SQUASH.
 * Update eases the scale toward the squash shape until it is within 0.03, then toward stretch, and
 * finally snaps it to unit scale and stops.
 */
using UnityEngine;

public class SquashAndStretch : MonoBehaviour {

	public Transform targetTrans;
	public float animSpeed = 28f;
	public Vector2 squash = new Vector2 (0.6f, 1.6f);
	public Vector2 stretch = new Vector2 (1f, 1f);
	public AnimState animState;

	public const int UP_DOWN_SIDE = 1;
	public const int RIGHT_LEFT_SIDE = 2;

	private int whichSide;
	private const float NEAR = 0.03f;

	void Update () {
		switch (animState) {
		case AnimState.SQUASH:
			playSquashAnim ();
			break;
		case AnimState.STRETCH:
			playStretchAnim ();
			break;
		case AnimState.NONE:
			break;
		}
	}

	void playSquashAnim () {
		// Any other side value leaves the state at SQUASH without changing the scale.
		switch (whichSide) {
		case UP_DOWN_SIDE:
			// For UP_DOWN_SIDE the squash axes are swapped, so the default (0.6, 1.6) becomes
			// (1.6, 0.6).
			Vector2 swappedSquash = new Vector2 (squash.y, squash.x);
			targetTrans.localScale = Vector2.Lerp (targetTrans.localScale, swappedSquash, Time.deltaTime * animSpeed);
			if (Vector2.Distance(targetTrans.localScale, swappedSquash) < NEAR) {
				animState = AnimState.STRETCH;
			} 
			break;
		case RIGHT_LEFT_SIDE:
			targetTrans.localScale = Vector2.Lerp (targetTrans.localScale, squash, Time.deltaTime * animSpeed);
			if (Vector2.Distance(targetTrans.localScale, squash) < NEAR) {
				animState = AnimState.STRETCH;
			} 
			break;
		}
	}

	void playStretchAnim () {
		targetTrans.localScale = Vector2.Lerp (targetTrans.localScale, stretch, Time.deltaTime * animSpeed);
		if (Vector2.Distance(targetTrans.localScale, stretch) < NEAR) {
			animState = AnimState.NONE;
			// The final scale is one rather than stretch; assigning a Vector2 also sets the Z
			// scale to 0.
			targetTrans.localScale = Vector2.one;
		}
	}

	public void playAnim (int whichSide) {
		animState = AnimState.SQUASH;
		this.whichSide = whichSide;
	}
}
