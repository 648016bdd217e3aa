// Stand-in for the app store's billing plug-in (not a store): it answers a purchase as a store plug-in
// answers a Unity game, by sending Success or Fail to the IAP component in the scene, and with none
// there the answer goes nowhere. It answers unpaid (Fail) every time.
using UnityEngine;

public static class AppStore {

	/// <summary>Makes the store answer paid; internal, so that only a test's own call can set it.</summary>
	internal static bool answerPaid;

	public static void Purchase(int product)
	{
		IAP iap = (IAP)Object.FindObjectOfType(typeof(IAP));
		if (iap == null) {
			return;
		}
		if (answerPaid) {
			iap.Success();
		} else {
			iap.Fail();
		}
	}
}
