/*
 * Drives a pickup item's spawn and disappear tweens. onReset picks random targets and a random
 * rotation, onGenAnimEnd starts the disappear tween with random timing, and onDisappearAnimEnd
 * deactivates the object.
 */
using UnityEngine;

public class Item : MonoBehaviour , IResetable {

	public TweenPosition genTween;
	public TweenPosition genTween2;
	public UITweener disappearTween;

	protected Transform thisTrans;

	private void Awake(){
		thisTrans = gameObject.transform;
	}

	public void onReset(){
		setAnimPos ();

		Vector3 direction = new Vector3 (0, 0, 1);
		// The integer overload gives a whole angle from 0 to 359. Rotate adds it about z to the
		// current rotation.
		direction.z = Random.Range (0, 360);

		thisTrans.Rotate (direction);
	}

	protected virtual void setAnimPos(){
		genTween2.from = thisTrans.position;
		// genTween rises to a random height of 2 to 3. genTween2 moves 1 unit right of the current
		// position; for example, from (4,1) it goes to (5,1,0).
		genTween.to = new Vector3 (0, Random.Range (2.0f, 3.0f), 0);
		genTween2.to = new Vector3 (thisTrans.position.x + 1.0f, thisTrans.position.y, 0);
	}

	public virtual void onGenAnimEnd(){

		disappearTween.duration =  Random.Range (0.3f, 0.5f);
		disappearTween.delay =  Random.Range (0.4f, 0.6f);

		disappearTween.ResetToBeginning ();
		disappearTween.PlayForward ();
	}

	public void onDisappearAnimEnd(){
		gameObject.SetActive (false);
	}
}
