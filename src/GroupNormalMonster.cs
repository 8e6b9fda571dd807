/*
 * Normal monster tied to its parent MonsterGroup. The sprite is dimmed to alpha 0.01 on enable and
 * restored to 1 at spawn end, and the group is told through deactiveAMonster after the base death
 * runs.
 */
using UnityEngine;

public class GroupNormalMonster : Monster{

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
