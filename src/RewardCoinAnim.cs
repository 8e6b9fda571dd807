/*
 * Holds a move tween and a target point; its Awake and OnEnable do nothing.
 */
using UnityEngine;

public class RewardCoinAnim : MonoBehaviour 
{
	public TweenPosition moveAnim;
	public Vector2 moveTo;

	void Awake()
	{
	}

	void OnEnable()
	{
	}
}
