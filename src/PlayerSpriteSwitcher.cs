/*
 * Keeps a UISprite in step with the saved "currentSword" pref. It updates at Awake and whenever
 * uiEventSender notifies. The TweenAlpha fade replays only when the sprite name actually changes.
 */
using UnityEngine;

public class PlayerSpriteSwitcher : MonoBehaviour
{
    public EventSender uiEventSender;

    private UISprite uiSprite;
    private TweenAlpha switchAnim;

    /// <summary>
    /// Starts as string.Empty, which equals none of the sprite name constants, so the first
    /// updateUI call always plays the fade.
    /// </summary>
    private string currentSpriteName = string.Empty;

    /// <summary>
    /// Only these three pref values get their own sprite; every other value falls to
    /// SPRITE_NAME_DEFAULT.
    /// </summary>
    private const int INDEX_SWORD_ZHANG_FEI = 29;
    private const int INDEX_SWORD_GUAN_YU = 30;
    private const int INDEX_SWORD_LU_BU = 31;

    private const string SPRITE_NAME_ZHANG_FEI = "img_karl2_inventory_img_zhang_fei";
    private const string SPRITE_NAME_GUAN_YU = "img_karl2_inventory_img_guan_yu";
    private const string SPRITE_NAME_LU_BU = "img_karl2_inventory_img_lu_bu";
    private const string SPRITE_NAME_DEFAULT = "img_karl2_inventory_img_samurai";

    private void Awake()
    {
        uiSprite = GetComponent<UISprite>();
        switchAnim = GetComponent<TweenAlpha>();

        updateUI();

        // Registered after the first updateUI, so later notifications refresh the sprite as the
        // pref changes.
        uiEventSender.addReceiver(updateUI);
    }

    /// <summary>
    /// spriteName is assigned on every call, but the fade is reset and played only when the chosen
    /// name differs from currentSpriteName. For example, pref 30 twice fades only on the first
    /// call; a later value of 5 switches to the default sprite and fades again.
    /// </summary>
    public void updateUI()
    {
        switch (PrefManager.instance.getIntValue("currentSword"))
        {
            case INDEX_SWORD_ZHANG_FEI:
                uiSprite.spriteName = SPRITE_NAME_ZHANG_FEI;
                if (!currentSpriteName.Equals(SPRITE_NAME_ZHANG_FEI))
                {
                    switchAnim.ResetToBeginning();
                    switchAnim.PlayForward();
                    currentSpriteName = SPRITE_NAME_ZHANG_FEI;
                }
                break;
            case INDEX_SWORD_GUAN_YU:
                uiSprite.spriteName = SPRITE_NAME_GUAN_YU;
                if (!currentSpriteName.Equals(SPRITE_NAME_GUAN_YU))
                {
                    switchAnim.ResetToBeginning();
                    switchAnim.PlayForward();
                    currentSpriteName = SPRITE_NAME_GUAN_YU;
                }
                break;
            case INDEX_SWORD_LU_BU:
                uiSprite.spriteName = SPRITE_NAME_LU_BU;
                if (!currentSpriteName.Equals(SPRITE_NAME_LU_BU))
                {
                    switchAnim.ResetToBeginning();
                    switchAnim.PlayForward();
                    currentSpriteName = SPRITE_NAME_LU_BU;
                }
                break;
            default:
                uiSprite.spriteName = SPRITE_NAME_DEFAULT;
                if (!currentSpriteName.Equals(SPRITE_NAME_DEFAULT))
                {
                    switchAnim.ResetToBeginning();
                    switchAnim.PlayForward();
                    currentSpriteName = SPRITE_NAME_DEFAULT;
                }
                break;

        }
    }
}
