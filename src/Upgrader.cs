/*
 * Base for upgrades that store a level in one pref and spend from the "coin" pref. Subclasses
 * supply the pricing rule and can override hooks for success, too few coins and maximum level.
 * Cached level and coins are re-read on Awake, on OnEnable and before each upgrade.
 */
using UnityEngine;

public abstract class Upgrader : MonoBehaviour {

    public string prefName;
    /// <summary>
    /// The default of int.MaxValue leaves the level effectively uncapped.
    /// </summary>
    public int maxLevel = int.MaxValue;
    public int firstLevelPrice;
    protected abstract int getPrice(int nextLevel, int firstLevelPrice);
    public EventSender uiEventSender;
    readonly string coinPrefName = "coin";
    int level;
    long havingCoin;

    protected virtual void Awake()
    {
        syncPref();
    }

    protected void OnEnable()
    {
        syncPref();
    }

    private void syncPref()
    {
        level = PrefManager.instance.getIntValue(prefName);
        havingCoin = PrefManager.instance.getLongValue(coinPrefName);
    }

	public virtual void onUpgrade()
	{
        // Re-reading first keeps the check current if other code changed the prefs since the last
        // enable.
        syncPref();

        if (level >= maxLevel)
        {
            onAlreayMaxLevel();
            return;
        }

        // The price is for the level being bought: at level 2 this is getPrice(3,
        // firstLevelPrice).
        int price = getPrice(level + 1, firstLevelPrice);

        if (havingCoin >= price)
        {
            // With 500 coins and a price of 300, the level rises by one and 200 coins remain. The
            // prefs are written before the hook and the event, so receivers read the new values.
            PrefManager.instance.setIntValue(prefName, level + 1);
            PrefManager.instance.setLongValue(coinPrefName, havingCoin - price);
            onUpgradeSuccess();
            uiEventSender.sendEvent();
        }
        else
        {
            onNotEnoughCoin();
        }
	}

    protected virtual void onAlreayMaxLevel()
    {

    }

    protected virtual void onUpgradeSuccess()
    {

    }

    protected virtual void onNotEnoughCoin()
    {

    }
}
