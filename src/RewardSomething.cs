/*
 * Scatters a random number of pooled reward objects over the screen area and sends each one toward
 * moveTargetUITrans through its Move component.
 */
using UnityEngine;
using EZObjectPools;
using Percent.Event;

public class RewardSomething : MonoBehaviour
{
	public EZObjectPool rewardPool;
	public int minSomethingNum;
	public int maxSomethingNum;
	public Camera uiCamera;
	public Transform moveTargetUITrans;

	private Vector2 uiBoundary;
	private Vector3 moveTarget = Vector3.zero;

	void Awake()
	{
		// Screen size is captured once, so later resolution changes are not picked up.
		uiBoundary = new Vector2(Screen.width, Screen.height);
	}

	public void playRewardAnimation()
	{
		int randomMakeRewardNum = UnityEngine.Random.Range(minSomethingNum, maxSomethingNum + 1);

		for (int i = 0; i < randomMakeRewardNum; i++)
		{
			float half_width = uiBoundary.x / 2;
			float half_height = uiBoundary.y / 2;
			float randX = UnityEngine.Random.Range(-half_width, half_width);
			// The bounds are given in reverse, but Random.Range still returns a value between
			// them. On a 1080 by 1920 screen, x spans -540 to 540 and y spans -960 to 960.
			float randY = UnityEngine.Random.Range(half_height, -half_height);
			GameObject reward;
			if (!rewardPool.TryGetNextObject(new Vector3(randX, randY, 0), Quaternion.identity, out reward))
			{
				// If the pool runs dry, the burst ends early.
				break;
			}

			// The local position reuses the same pixel values, measured relative to the object's
			// parent.
			reward.transform.localPosition = new Vector3(randX, randY, 0);

			moveTarget = moveTargetUITrans.position;
			reward.GetComponent<Move>().moveInstantTargetAfter(moveTarget, UnityEngine.Random.Range(0.1f, 0.2f), UnityEngine.Random.Range(0.3f, 0.5f));
		}
	}


}
