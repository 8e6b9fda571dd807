/*
 * Fades every guide sprite by 0.05 alpha on each turn change, and stops once the first sprite
 * reaches zero alpha.
 */
using UnityEngine;

public class GuideTrajectoryOffer : MonoBehaviour {

	public SpriteRenderer[] sprites;
	
	public void onTurnChange(){
		if (sprites [0].color.a <= 0) {
			return;
		}
		
		for (int i=0; i<sprites.Length; i++) {
			Color c = sprites[i].color;
			c.a -= 0.05f;
			sprites[i].color = c;
		}
	}
}
