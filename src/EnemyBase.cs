/*
 * Shared base for pooled enemies. Awake finds the player, pools, turn manager and result
 * collector; onReset restores stage health, the status bar and a guide pointer and starts the
 * TimeTicker. onTick fills an attack gauge and calls the subclass attack when full. Hits subtract
 * health, show a damage label and either flash or call onDead, which stops ticking, drops rewards,
 * deactivates the parent after 1.5 s and counts down toward the stage win.
 */
using UnityEngine;

public abstract class EnemyBase : MonoBehaviour, IDamagable,IResetable,ITickable{

	public long hp;
	public EnemySliders enemySliders;
	public float attackInterval = 0.6f;
	public bool isBoss;
	public Sprite normalPointer;
	public Sprite bossPointer;

	protected PoolContainer poolContainer;
	protected Transform thisTrans;
	protected TurnManager turnManager;
	protected long currHp;
	protected TweenAlpha hittedAnim;
	protected ResultCollector result;
	protected GuidePointer guidePointer;
	protected TimeTicker timeTicker;
	protected Transform playerTrans;
	protected float tick = 0;
	protected bool isDead;
	
	protected abstract void attack();
	
	protected virtual void Awake(){
		timeTicker = GetComponent<TimeTicker>();
		playerTrans = GameObject.Find("Player").transform;
		thisTrans = transform;
		poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
		turnManager = GameObject.Find("@TurnManager").GetComponent<TurnManager>();
		hittedAnim = GetComponent<TweenAlpha>();
		// result is typed as ResultCollector but filled from the SamuraiResult component on the
		// tagged object.
		result = GameObject.FindGameObjectWithTag("ResultCollector").GetComponent<SamuraiResult>();
	}
	
	protected virtual void Start(){
	}

	protected virtual void OnEnable(){
		// Paired with the unsubscribe in OnDisable, so a pooled enemy hears the turns again when reused.
		turnManager.onTurnChange += onTurnChange;
	}
	
	public virtual void onReset(){
		isDead = false;
		timeTicker.start();
		int stage = PrefManager.instance.getIntValue("currStage");
		// hp is overwritten from the current stage on every reset, replacing any inspector value.
		hp = LevelDesign.getEnemyHealth(stage);
		currHp = hp;
		resetStatusBar();
		GameObject guidePointerObject = poolContainer.getObject("EnemyGuidePointerPool");
		guidePointer = guidePointerObject.GetComponent<GuidePointer>();
		guidePointer.startGuide(thisTrans);
		if(isBoss){
			guidePointer.pointerSprite.sprite = bossPointer;
		} else {
			guidePointer.pointerSprite.sprite = normalPointer;
		}
		enemySliders.gameObject.SetActive(true);
	}
	
	protected virtual void resetStatusBar(){
		enemySliders.reset();
	}

	public virtual void onTurnChange(long turn){
	}
	
	public virtual void onTick(){
		// Example: with attackInterval 0.6 the gauge fills after about 30 calls; then attack runs
		// and tick returns to 0.
		tick+=0.02f;
		enemySliders.updateAttackInterval(tick/attackInterval);
		if(tick >= attackInterval){
			attack();
			tick = 0;
		}
	}
	
	public virtual void onHitted(long damage){
		// Hits after death are ignored, so onDead and its rewards run at most once per life.
		if(isDead){
			return ;
		}
		currHp-=damage;
		GameObject damageLabelObject = poolContainer.getObject("DamageLabelPool");
		damageLabelObject.GetComponent<DamageLabel>().show(damage,thisTrans.position);
		enemySliders.updateHealth((float)currHp/(float)hp);
		if(currHp <= 0){
			onDead();
		} else {
			hittedAnim.ResetToBeginning();
			hittedAnim.PlayForward();
		}
	}
	
	protected virtual void onDead(){
		timeTicker.stop();
		// deactivate turns off the parent object, so the whole pooled parent disappears 1.5 s
		// after death.
		Invoke("deactivate",1.5f);
		TanUtil.headTo2D(thisTrans,playerTrans.position);
		enemySliders.gameObject.SetActive(false);
		rewardItem();
		isDead = true;
	}

	public virtual void lookAtPlayer(){
		TanUtil.tailTo2D(thisTrans,playerTrans.position);
	}
	
	protected virtual void OnDisable(){
		turnManager.onTurnChange -= onTurnChange;
		if(guidePointer != null){
			guidePointer.gameObject.SetActive(false);
		}	
	}

	protected virtual void rewardItem(){
		// The integer Random.Range excludes its upper bound, so 4 to 6 items spawn.
		int numOfItem = Random.Range(4,7);
		for(int i=0;i<numOfItem;i++){
			GameObject itemObject = poolContainer.getObject("ItemPool");
			itemObject.transform.position = thisTrans.position;
			itemObject.GetComponent<Item>().onReset();
		}
		int currStage = PrefManager.instance.getIntValue("currStage");
		bool isDouble = PrefManager.instance.getIntValue("doubleCoin").Equals(1);
		// Coin score doubles when the doubleCoin pref is 1.
		long multiplier = 1;
		if(isDouble){
			multiplier = 2;
		}
		result.earnScore("coin",LevelDesign.getCoinAmount(currStage)*multiplier);
		SoundManager.instance.playEffect("genCoin",false,false);
		// At most one gacha item per stage: the static flag is set by the first successful roll.
		if(StageResult.isItemGet.Equals(false)){
			float prob = 0;
			// Stage 3 uses a fixed 80 while isThirdStageGacha is still 0; otherwise LevelDesign
			// supplies the chance.
			if(currStage.Equals(3) && PrefManager.instance.getIntValue("isThirdStageGacha").Equals(0)){
				prob = 80;
			} else {
				prob = LevelDesign.getGachaProb();
			}
			if(TanUtil.isGacha(prob)){
				StageResult.isItemGet = true;
				GameObject itemObject = poolContainer.getObject("GachaItemPool");
				itemObject.transform.position = thisTrans.position;
				itemObject.transform.localRotation = Quaternion.Euler(0,0,0);
				itemObject.GetComponent<Item>().onReset();
				SoundManager.instance.playEffect("dropGacha",false,false);
			}
		}
		// Bosses and ordinary enemies have separate counters; emptying either one wins the stage,
		// and the isEndGame check keeps win and endGame from running twice.
		if(isBoss){
			StageResult.numOfBossEnemy--;
			if(StageResult.numOfBossEnemy.Equals(0) && !GameManager.instance.isEndGame){
				playerTrans.GetComponent<Samurai>().win();
				StageResult.isSuccess = true;
				GameManager.instance.endGame();
			}
		} else {
			StageResult.numOfEnemy--;
			if(StageResult.numOfEnemy.Equals(0) && !GameManager.instance.isEndGame){
				playerTrans.GetComponent<Samurai>().win();
				StageResult.isSuccess = true;
				GameManager.instance.endGame();
			}
		}
	}
	
	protected virtual void deactivate(){
		thisTrans.parent.gameObject.SetActive(false);
	}
}
