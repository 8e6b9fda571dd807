/*
 * A pooled lightning strike. initSkill shows a warning and subscribes to turn changes, and on the
 * next turn change the bolt strikes after a random 0.1–0.6 s delay. The strike unsubscribes and
 * swaps the warning for the effect, whose collider damages the player. onEffectEnd hides the
 * effect and deactivates the object for reuse.
 */
using UnityEngine;

public class InfiniteBossLightSkill : MonoBehaviour {

    public GameObject warning;
    public GameObject effect;

    long damage;
    TurnManager turnManager;

    long warnTurn;
    bool isGenable;
    
    void Awake()
    {
        damage = LevelDesign.getInfiniteBossAttack();
        turnManager = GameObject.Find("@TurnManager").GetComponent<TurnManager>();
    }

    public void initSkill()
    {
        warning.SetActive(true);
        isGenable = true;

        turnManager.onTurnChange += onTurnChange;
    }

    public void onTurnChange(long turn)
    {
        // isGenable is cleared on the strike, so turn changes after it schedule nothing.
        if(isGenable)
        {
            Invoke("effectOn", Random.Range(0.1f,0.6f));
        }
    }

    void effectOn()
    {
        SoundManager.instance.playEffect("lightning", false, false);
        turnManager.onTurnChange -= onTurnChange;
        warning.SetActive(false);
        effect.SetActive(true);
        isGenable = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<Samurai>().onHitted(damage);
        }
    }

    public void onEffectEnd()
    {
        effect.SetActive(false);
        gameObject.SetActive(false);
    }
}
