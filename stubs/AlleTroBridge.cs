// Stand-in for AlleTro.Bridge, the maker's native bridge to the store, the ads SDK and the browser: it
// opens, sells and shows nothing; it prints each call and keeps it in Calls. The store always answers unpaid.
using System;
using System.Collections.Generic;

namespace AlleTro
{
	public static class Bridge
	{
		public static readonly List<string> Calls = new List<string>();

		public static void openUrl(string url)
		{
			answer("openUrl " + url);
		}

		public static void buyProduct(string productId)
		{
			answer("buyProduct " + productId + ": unpaid");
		}

		public static void showMediationTestSuiteHeyzapAds()
		{
			answer("showMediationTestSuiteHeyzapAds");
		}

		private static void answer(string call)
		{
			Calls.Add(call);
			Console.WriteLine("[bridge] " + call);
		}
	}
}
