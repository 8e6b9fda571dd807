/*
 * Shows the skill object, plays its sound once, and heals the player by 20.
 */
using UnityEngine;

public class PinkySkill : Skill
{
    public Samurai player;

    protected override void startSkill()
    {
        skill.SetActive(true);

        SoundManager.instance.playEffect(sound, false, false);

        player.onHealed(20.0f);
    }
}
