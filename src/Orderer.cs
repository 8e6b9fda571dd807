/*
 * Assigns sprite sorting orders to enemies by height: higher y sorts first and gets the lower
 * order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Orderer : MonoBehaviour 
{
	public struct EnemyOrder 
	{
		public int enemyID;
		public Transform enemyTrans ;
		public SpriteRenderer sprite;
	}

	public List<EnemyOrder> enemyOrderList = new List<EnemyOrder>();

	public void onSortTime()
	{
		sortByDistance ();
		for(int i = 0; i<enemyOrderList.Count; i++)
		{
			// This works even though the list indexer returns a copy of the struct, because sprite
			// is a reference. With y values 3 and 1, the enemy at 3 gets order 0 and the one at 1
			// gets order 1, so the lower enemy draws in front.
			enemyOrderList[i].sprite.sortingOrder = i;
		}
	}
		
	public int compare(EnemyOrder x, EnemyOrder y)
	{
		if(x.enemyTrans.position.y > y.enemyTrans.position.y)
		{
			return -1;
		}
		else if(x.enemyTrans.position.y < y.enemyTrans.position.y)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	public void sortByDistance()
	{
		// List.Sort is not stable, so enemies with equal y may swap between sorts.
		enemyOrderList.Sort (compare);
	}
}
