using UnityEngine;

/// <summary>
/// Enemy status bars: the health bar of Sliders plus a second bar that fills up to the next attack.
/// </summary>
public class EnemySliders : Sliders 
{
	public Slider attackIntervalBar;

	public void updateAttackInterval(float progress)
	{
		attackIntervalBar.Value = progress;
	}
}
