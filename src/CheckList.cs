/*
 * Holds the game's constant identifiers and its store, social and ad-service links for use
 * elsewhere, plus an identifier for this device.
 */
using UnityEngine;

public static class CheckList {

	public const string gameName = "karl2";
	public const string iosGameId = "1234";
	public const string youtubeUrl = "https://www.youtube.com/channel/YOUR_CHANNEL_ID";
	public const string facebookUrl = "https://www.facebook.com/examplestudio";
	/// <summary>
	/// The market scheme opens the Android store app directly instead of a web page.
	/// </summary>
	public const string androidUrl = "market://details?id=com.examplestudio.karl2";
	public const string iosUrl = "https://itunes.apple.com/app/id1234?mt=8";
	public const string iosMoreGamesUrl = "https://itunes.apple.com/developer/idYOUR_DEVELOPER_ID";
	public const string androidMoreGamesUrl = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";
	public const string SuperSonicAndroidId = "YOUR_SUPERSONIC_ANDROID_APP_KEY";
	public const string SuperSonicIosId = "YOUR_SUPERSONIC_IOS_APP_KEY";
	public const string googleAnalyticsId = "YOUR_GOOGLE_ANALYTICS_ID";
	/// <summary>
	/// This is static readonly rather than const because the device identifier is only known at run
	/// time; it is read when the type is initialized.
	/// </summary>
	public readonly static string uniqueUserId = SystemInfo.deviceUniqueIdentifier;
}
