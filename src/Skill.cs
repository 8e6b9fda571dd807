/*
 * Runs a skill in two stages. Enabling shows the letter, shakes the camera and plays "skillOn".
 * After skillDelay seconds, startSkill shows the skill object with a stronger shake and its own
 * sound. endSkill hides everything.
 */
using UnityEngine;
using EZObjectPools;

public class Skill : MonoBehaviour
{
    public GameObject letter;
    public GameObject skill;
    public float skillDelay;
    public string sound;

    protected virtual void OnEnable()
    {
        letter.SetActive(true);
        // Invoke looks up startSkill by name, so renaming that method silently stops the delayed
        // start.
        Invoke("startSkill", skillDelay);
        EZCameraShake.CameraShaker.Instance.ShakeOnce(6f, 13, .4f, .4f);
        SoundManager.instance.playEffect("skillOn");
    }

    protected virtual void startSkill()
    {
        skill.SetActive(true);
        SoundManager.instance.playEffect(sound);
        EZCameraShake.CameraShaker.Instance.ShakeOnce(15f, 20, .4f, .4f);
    }

    public virtual void endSkill()
    {
        letter.SetActive(false);
        skill.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
