// Stands in for Percent.Event.PercentTracker, the maker's own event SDK component that the
// WithEvent purchasers add to themselves: prints each tracked purchase as one "[tracker] ..." line.
using System;
using UnityEngine;

namespace Percent.Event {
	public class PercentTracker : MonoBehaviour {
		public void triggerInAppPurchase(string iapCode) {
			Console.WriteLine("[tracker] in-app purchase " + iapCode);
		}
	}
}
