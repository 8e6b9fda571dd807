using UnityEngine;

/// <summary>
/// Unlocks the Hanzo sword once the five legend swords are all owned. Found by the "LegendChecker"
/// tag.
/// </summary>
public class FiveLegendChecker : MonoBehaviour {

	private const int INDEX_SWORD_IZANAMI = 22;
	private const int INDEX_SWORD_IZANAGI = 26;
	private const int INDEX_SWORD_HANZO = 27;

	public void checkAndUnlockHattori(){
		for (int i = INDEX_SWORD_IZANAMI; i <= INDEX_SWORD_IZANAGI; i++) {
			if (!PrefManager.instance.getIntValue (GlobalConstants.PREF_SWORD + i).Equals (1)) {
				return;
			}
		}

		PrefManager.instance.setIntValue (GlobalConstants.PREF_SWORD + INDEX_SWORD_HANZO, 1);
	}
}
