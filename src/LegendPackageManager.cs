/*
 * Offers up to three two-sword in-app packages built from the legend swords the player does not
 * own. refresh draws distinct pairs, maps each pair to an in-app index through a symmetric table,
 * sets up one purchaser button per pair and saves the picks to PlayerPrefs. updateUI rebuilds the
 * same buttons from those saved picks. refresh runs on Awake only while the initExcute key is
 * absent, and updateUI runs on every Awake.
 */
using UnityEngine;

public class LegendPackageManager : MonoBehaviour {

	public GameObject desLabel;
	public GameObject countDownLabel;
	public GameObject countDownSprite;

	public GameObject[] button;
	public UISprite[] sword1;
	public UISprite[] bg1;
	public UISprite[] sword2;
	public UISprite[] bg2;

	private const int INDEX_SWORD_IZANAMI = 22;
	private const int INDEX_SWORD_SUNWUKONG = 23;
	private const int INDEX_SWORD_SAIN = 24;
	private const int INDEX_SWORD_YINGYANG = 25;
	private const int INDEX_SWORD_IZANAGI = 26;

	/// <summary>
	/// The position in this array is the row and column used in inAppIndexes, and
	/// getAvailableSwords keeps this order before shuffling.
	/// </summary>
	private string[] prefNames = { "sword22", "sword23", "sword24", "sword25", "sword26" };

	/// <summary>
	/// Symmetric table giving the index into IapManager's android product list for each pair of
	/// prefNames positions, with -1 on the diagonal. For example, sword23 and sword25 are positions
	/// 1 and 3, giving 23.
	/// </summary>
	private int[,] inAppIndexes = {  {-1,18,19,20,21},
									 { 18,-1,22,23,24},
									 { 19,22,-1,25,26},
									 { 20,23,25,-1,27},
									 { 21,24,26,27,-1}};

	/// <summary>
	/// Three slots matched to button[0..2]. lastIapIndex holds each slot's in-app index during
	/// refresh, and pickedItem holds slot i's pair at entries 2i and 2i+1.
	/// </summary>
	private InAppPackagePurchaserWithEvent[] inAppPackagePurchaser = new InAppPackagePurchaserWithEvent[3];
	private int[] lastIapIndex = new int[3];
	string[] pickedItem = new string[6];

	private void Awake(){
		inAppPackagePurchaser [0] = button [0].GetComponent<InAppPackagePurchaserWithEvent> ();
		inAppPackagePurchaser [1] = button [1].GetComponent<InAppPackagePurchaserWithEvent> ();
		inAppPackagePurchaser [2] = button [2].GetComponent<InAppPackagePurchaserWithEvent> ();

		if (!PlayerPrefs.HasKey ("initExcute")) {
			// The key is set before refresh, so later Awakes skip refresh and show the saved picks
			// instead.
			PlayerPrefs.SetInt ("initExcute", 1);
			refresh ();
			Debug.Log("init refresh");
		}

		updateUI ();

	}

	void loadFromSave(){
		for (int i=0; i<6; i++) {
			pickedItem [i] = PlayerPrefs.GetString ("pick" + i, string.Empty);
		}
	}

	void clearSave(){
		for (int i=0; i<6; i++) {
			PlayerPrefs.SetString ("pick" + i, string.Empty);
		}
	}

	public void refresh(){
		string[] availableSwords = TanUtil.shuffle<string> (getAvailableSwords ());

		lastIapIndex [0] = -1;
		lastIapIndex [1] = -1;
		lastIapIndex [2] = -1;
		button [0].SetActive (false);
		button [1].SetActive (false);
		button [2].SetActive (false);

		pickedItem = new string[6];
		clearSave ();

		// With fewer than two unowned swords no pair exists, so every button and countdown element
		// stays hidden.
		if (availableSwords.Length >= 2) {
			desLabel.SetActive (true);
			countDownLabel.SetActive (true);
			countDownSprite.SetActive (true);

			Combination combination = new Combination (availableSwords.Length, 2);
			string[] combResult = null;

			int countOfProceed = 0;
			// The loop ends when Successor returns null, or after three pairs because of the
			// counter below.
			for (; combination != null; combination = combination.Successor()) {
				int indexOfIap = 0;

				// The list is reshuffled after each draw, and the pair is redrawn until its in-app
				// index differs from the indexes already chosen in this refresh. This keeps the
				// offered packages distinct.
				do {
					combResult = combination.ApplyTo (availableSwords);
					indexOfIap = inAppIndexes[indexOf(combResult[0]), indexOf(combResult[1])];
					availableSwords = TanUtil.shuffle<string>(availableSwords);
					
				}while (isDuplicatedIapIndex(indexOfIap));

				lastIapIndex[countOfProceed] = indexOfIap;
				inAppPackagePurchaser[countOfProceed].index = indexOfIap;
				inAppPackagePurchaser[countOfProceed].package[0].prefName = combResult[0];
				inAppPackagePurchaser[countOfProceed].package[0].indexOfAchievementId = achievementIndexOf(combResult[0]);
				inAppPackagePurchaser[countOfProceed].package[1].prefName = combResult[1];
				inAppPackagePurchaser[countOfProceed].package[1].indexOfAchievementId = achievementIndexOf(combResult[1]);
				setSprite(combResult[0], bg1[countOfProceed], sword1[countOfProceed]);
				setSprite(combResult[1], bg2[countOfProceed], sword2[countOfProceed]);

				// Each slot is saved as two keys, pick(2i) and pick(2i+1), so updateUI can rebuild
				// the same offer later.
				PlayerPrefs.SetString("pick" + (countOfProceed * 2), combResult[0]);
				PlayerPrefs.SetString("pick" + (countOfProceed * 2 + 1), combResult[1]);

				// iapCode is the id of the android product at indexOfIap.
				inAppPackagePurchaser[countOfProceed].iapCode = IapManager.Instance.android[indexOfIap].id;
				button[countOfProceed].SetActive(true);

				countOfProceed ++;
				if(countOfProceed >= 3){
					break;
				}

			}
		} else {
			desLabel.SetActive(false);
			countDownLabel.SetActive (false);
			countDownSprite.SetActive (false);
		}
	}

	void updateUI(){
		loadFromSave ();

		// All buttons are hidden first, so slots without a saved pick stay hidden.
		button [0].SetActive (false);
		button [1].SetActive (false);
		button [2].SetActive (false);
		
		bool isAny = false;
		
		for (int i = 0; i < 3; i++) {
			// A slot counts only when its first saved name is non-empty. The in-app index is
			// recomputed from the table rather than stored.
			if(!string.IsNullOrEmpty(pickedItem[i*2])){
				int indexOfIap = inAppIndexes[indexOf(pickedItem[i*2]), indexOf(pickedItem[i*2+1])];
				inAppPackagePurchaser[i].index = indexOfIap;
				inAppPackagePurchaser[i].package[0].prefName = pickedItem[i*2];
				inAppPackagePurchaser[i].package[1].prefName = pickedItem[i*2+1];
				inAppPackagePurchaser[i].package[0].indexOfAchievementId = achievementIndexOf(pickedItem[i*2]);
				inAppPackagePurchaser[i].package[1].indexOfAchievementId = achievementIndexOf(pickedItem[i*2+1]);
				
				setSprite(pickedItem[i*2], bg1[i], sword1[i]);
				setSprite(pickedItem[i*2+1], bg2[i], sword2[i]);
				
				inAppPackagePurchaser [i].iapCode = IapManager.Instance.android [indexOfIap].id;
				button [i].SetActive (true);
				
				isAny = true;
			}
			

		}

		if (isAny) {
			desLabel.SetActive (true);
			countDownLabel.SetActive (true);
			countDownSprite.SetActive (true);
		} else {
			desLabel.SetActive (false);
			countDownLabel.SetActive (false);
			countDownSprite.SetActive (false);
		}
	}

	/// <summary>
	/// Two passes: first count the swords whose pref value is 0, then fill an array of exactly that
	/// size in prefNames order. For example, with only sword22 and sword25 owned, the result is
	/// {sword23, sword24, sword26}.
	/// </summary>
	private string[] getAvailableSwords(){

		int countOfAvailableSwords = 0;
		
		for (int i = 0; i < prefNames.Length; i++) {
			countOfAvailableSwords += PrefManager.instance.getIntValue(prefNames[i]).Equals(0).Equals(true) ? 1 : 0;
		}
		
		string[] availableSwords = new string[countOfAvailableSwords];
		int index = 0;
		
		for (int i = 0; i < prefNames.Length; i++) {
			if(PrefManager.instance.getIntValue (prefNames[i]).Equals(0)){
				availableSwords[index] = prefNames[i];
				index ++;
			}
		}

		return availableSwords;
	}

	private int indexOf(string prefName){

		for(int i=0; i<prefNames.Length; i++){
			if(prefNames[i].Equals(prefName)){
				return i;
			}
		}

		// An index of -1 would make the inAppIndexes lookup throw IndexOutOfRangeException, so
		// callers pass only names from prefNames.
		return -1;
	}

	private void setSprite(string prefName, UISprite bg, UISprite sword){

		// A name outside the five cases keeps the current sprites, but they are still resized
		// below.
		switch (prefName) {
		case "sword22":
			bg.spriteName = "img_karl2_inventory_img_icon_22";
			sword.spriteName = "24_inven";
			break;
		case "sword23":
			bg.spriteName = "img_karl2_inventory_img_icon_23";
			sword.spriteName = "23_inven";
			break;
		case "sword24":
			bg.spriteName = "img_karl2_inventory_img_icon_24";
			sword.spriteName = "25_inven";
			break;
		case "sword25":
			bg.spriteName = "img_karl2_inventory_img_icon_25";
			sword.spriteName = "22_inven";
			break;
		case "sword26":
			bg.spriteName = "img_karl2_inventory_img_icon_26";
			sword.spriteName = "26_inven";
			break;
		}

		// MakePixelPerfect sets each sprite to its native size. The local scales then make the
		// sword half size and the background double.
		sword.MakePixelPerfect ();
		sword.transform.localScale = new Vector2 (0.5f, 0.5f);
		bg.MakePixelPerfect ();

		bg.transform.localScale = new Vector2 (2, 2);
	}

	private bool isDuplicatedIapIndex(int genIndex){
		
		// Also compares against slots not yet filled, which hold -1.
		for(int i=0; i<lastIapIndex.Length; i++){
			if(lastIapIndex[i].Equals(genIndex)){
				return true;
			}
		}
		
		return false;
	}

	private int achievementIndexOf(string prefName){
		
		// Gives 5 to 9 in prefNames order; any other name gives 0.
		switch (prefName) {
		case "sword22":
			return 5;
		case "sword23":
			return 6;
		case "sword24":
			return 7;
		case "sword25":
			return 8;
		case "sword26":
			return 9;
		}
		
		return 0;
	}
}
