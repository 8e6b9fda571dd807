/*
 * Fast monster that belongs to a MonsterGroup parent. It is enabled nearly invisible, becomes
 * fully opaque when its spawn ends, and tells the group when it dies. Its knockback is a dash away
 * along its up direction, clamped to the screen.
 */
using UnityEngine;

public class GroupFastMonster : FastMonster{
	
	MonsterGroup myGroup;

	protected override void Awake(){
		base.Awake ();
		// The parent transform must carry a MonsterGroup. Without one, myGroup stays null and the
		// call in dead has nothing to call on.
		myGroup = transform.parent.GetComponent<MonsterGroup> ();
	}

	protected override void OnEnable(){
		base.OnEnable ();
		// The sprite stays at alpha 0.01 until onSpwanEnd sets it back to 1.
		hideMonsterSprite ();
	}

	private void hideMonsterSprite(){
		Color c = sprite.color;
		c.a = 0.01f;
		sprite.color = c;
	}

	public void showMonsterSprite(){
		Color c = sprite.color;
		c.a = 1;
		sprite.color = c;
	}

	public override void onSpwanEnd(){
		base.onSpwanEnd ();
		showMonsterSprite ();
	}

	protected override void dead(){
		base.dead ();
		myGroup.deactiveAMonster ();
	}

	public override void knockback (){
		
		headToPlayerDirection ();
		
		// The target is 6 units along the up vector left by headToPlayerDirection; for example, at
		// (1,2) with up (0,1) it is (1,8) before clamping. The rotation is then reset, so only the
		// movement keeps that direction.
		Vector2 direction = thisTrans.up;
		Vector2 targetPos = new Vector2 (thisTrans.position.x, thisTrans.position.y) + direction * 6.0f;
		
		thisTrans.localRotation = Quaternion.identity;
		
		move.onInstantMoveEnd = knockbackEvent;
		// The move runs at speed 20 toward the clamped target and calls knockbackEvent when it
		// arrives. onKnockbackEnd sets these flags back.
		move.onlyRunGameIdle = false;
		move.moveInstantTarget (posToInScreenBoundary (targetPos), 20.0f);

	}

	public override void onKnockbackEnd(){
		
		// Restores the flags that knockback changed, switching the move back to tracking.
		move.onlyRunGameIdle = true;
		move.isInstantMove = false;
		move.isTrackingTargetMove = true;
		
	}
}
