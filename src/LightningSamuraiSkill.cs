/*
 * Plays the player's lightning skill as a timed chain. OnEnable waits skillDelay, the camera zooms
 * out and the bolt object plays for 2.3 s. The camera then zooms back in, the player flies, and a
 * nova flashes 0.6 s later. onAllAnimEnd restores the idle animation and disables the object.
 * While active, its trigger damages monsters and enemies by the sword's damage.
 */
using UnityEngine;
using System.Collections;

public class LightningSamuraiSkill : Skill
{
    public Animator playerAnimator;
    public Sword sword;
    public GameObject lightningBall;
    public GameObject nova;
    public Transform playerTrans;
    public GameObject blink;
    Camera mainCamera;
    Transform thisTrans;

    void Awake()
    {
        mainCamera = Camera.main;
        thisTrans = transform;
    }

    protected override void OnEnable()
    {
        thisTrans.position = playerTrans.position;
        letter.SetActive(true);

        Invoke("startSkill", skillDelay);
        EZCameraShake.CameraShaker.Instance.ShakeOnce(6f, 13f, 0.4f, 0.4f);
        SoundManager.instance.playEffect("skillOn", false, false);
    }

    protected override void startSkill()
    {
        StartCoroutine(zoomOutCam());
    }

    IEnumerator zoomOutCam()
    {
        var elapsedTime = 0f;

        while (mainCamera.orthographicSize <= 20)
        {
            // The lerp target of 21 overshoots the stop value of 20 so the loop can end, since
            // Lerp clamps at its end value. At 4.5 × elapsed it passes 20 after about 0.2 s, and
            // the size is then snapped to exactly 20.
            mainCamera.orthographicSize = Mathf.Lerp(12, 21, elapsedTime * 4.5f);
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        mainCamera.orthographicSize = 20;

        useSkill();
    }

    void useSkill()
    {
        skill.SetActive(true);
        SoundManager.instance.playEffect(sound, false, false);
        Invoke("onThunderboltEnd", 2.3f);
    }

    public void onThunderboltEnd()
    {
        skill.SetActive(false);
        lightningBall.SetActive(true);

        StartCoroutine(zoomInCam());
    }

    IEnumerator zoomInCam()
    {
        var elapsedTime = 0f;

        while (12 <= mainCamera.orthographicSize)
        {
            // Likewise, 11 overshoots the stop value of 12, so the zoom ends after about 0.2 s and
            // then snaps to 12.
            mainCamera.orthographicSize = Mathf.Lerp(20, 11, elapsedTime*4.5f);
            elapsedTime += Time.deltaTime;
            yield return null;
        }
        mainCamera.orthographicSize = 12;

        playerAnimator.Play("anim_player_fly", -1, 0);
        Invoke("onPlayNovaAnim", 0.6f);
    }

    void onPlayNovaAnim()
    {
        blink.SetActive(true);
        nova.SetActive(true);
    }

    public void onAllAnimEnd()
    {
        nova.SetActive(false);
        playerAnimator.Play("anim_player_idle");
        gameObject.SetActive(false);
    }
    #region DAMAGE
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.CompareTag("Monster"))
        {
            other.GetComponent<Monster>().onHitted(sword.damage);
        }
        else if (other.CompareTag("Enemy"))
        {
            other.GetComponent<EnemyBase>().onHitted(sword.damage);
        }
        else if (other.CompareTag("Beast"))
        {
            // Beast colliders are children, and the Monster component sits on their parent.
            other.gameObject.transform.parent.GetComponent<Monster>().onHitted(sword.damage);
        }
    }
    #endregion
}
