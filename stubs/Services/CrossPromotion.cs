// Stands in for Percent.CrossPromotion, the maker's SDK that shows its other games in the lobby:
// prints one "[promo] ..." line per call and shows nothing.
using System;

namespace Percent {
	public static class CrossPromotion {
		public static void showAds() {
			Console.WriteLine("[promo] cross promotion shown");
		}
	}
}
