/*
 * Tank monster registered to the MonsterGroup on its parent. It hides its sprite at alpha 0.01
 * whenever enabled, reveals it when spawning ends, and calls deactiveAMonster on the group after
 * dying.
 */
using UnityEngine;

public class GroupTankMonster : TankMonster{

	MonsterGroup myGroup;
	
	protected override void Awake(){
		base.Awake ();
		myGroup = transform.parent.GetComponent<MonsterGroup> ();
	}
	
	protected override void OnEnable(){
		base.OnEnable ();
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
}
