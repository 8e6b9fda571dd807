using UnityEngine;

/// <summary>
/// Both directions toggle every tween, so the result depends on each tween's current direction;
/// only playForward runs onPlayForward first.
/// </summary>
public class OptionTweenReseter : TweenReseter 
{
	public override void playForward()
	{
		if (onPlayForward != null)
		{
			onPlayForward.Execute();
		}

		for(int i = 0;i<tweens.Length;i++)
		{
			tweens[i].Toggle();
		}
	}

	public override void playReverse()
	{
		for(int i = 0;i<tweens.Length;i++)
		{
			tweens[i].Toggle();
		}
	}

}
