using System;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// Turn 진행시 On Turn 함수들을 관리하는 매니저 클래스
/// </summary>
public class TurnManager : MonoBehaviour {

	public OnTurnChange onTurnChange;
	public Subscriber[] subscribers;
	
    private long turn;

	/// <summary>
	/// 다음 턴으로 넘어간다
	/// 이때 각 Subscriber의 함수 성능에 따른 주기에 따라 그때만 함수를 실행
	/// </summary>
	public void goNextTurn()
	{
		turn++;
		notifyTurnChanged();
	}

	/// <summary>
	/// Each subscriber fires on every period-th turn, and a period of 1 or less fires every turn.
	/// Subscribers run before onTurnChange.
	/// </summary>
	private void notifyTurnChanged()
	{
		for (int i = 0; i < subscribers.Length; i++)
		{
		    // Indexing the array edits the stored struct in place; editing a local copy would lose
		    // the count.
		    subscribers[i].currentPeriodCount++;
			if (subscribers[i].currentPeriodCount >= subscribers[i].period)
			{
				subscribers[i].onTurn.Invoke();
				subscribers[i].currentPeriodCount = 0;
			}
		}

		if (onTurnChange != null)
		{
			onTurnChange (turn);
		}
	}

	public long getTurn()
	{
		return turn;
	}

	[Serializable]
	public struct Subscriber
	{
		public int period;
	    internal int currentPeriodCount;
		public UnityEvent onTurn;
	}
	
	public delegate void OnTurnChange(long currntTurn);
}
