/*
 * Opens a fixed store developer page in the browser when its click handler runs.
 */
using UnityEngine;
// From Percent.Event
using Percent.Event;

public class MoreGames : MonoBehaviour 
{
	public void onMoreGamesClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=EXAMPLE_DEVELOPER_ID");
	}
}
