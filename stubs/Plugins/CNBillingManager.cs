// Stand-in for the China billing bridge (CNBillingManager): a purchase is logged and answers unpaid, unless a test has set PayForTests.
using UnityEngine;

public class CNBillingManager : MonoBehaviour {
	public static CNBillingManager instance;
	// Set only by a test's own call: then a purchase is paid and its callback is sent.
	public static bool PayForTests = false;

	// The store the game runs on: 0 has its own exit UI, 1 to 3 use the game's escape box.
	public int platform;

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	// Asks the store to sell the product; when paid, sends method to target (with param where it is not -1).
	public void purchaseItem(string code, GameObject target, string method, int param = -1) {
		Debug.Log("CNBillingManager.purchaseItem " + code + " -> " + method + (PayForTests ? " (paid)" : " (unpaid)"));
		if(!PayForTests)
			return;
		if(param != -1)
			target.SendMessage(method, param);
		else
			target.SendMessage(method);
	}
}
