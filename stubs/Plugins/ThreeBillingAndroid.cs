// Stand-in for the Android store bridge (ThreeBillingAndroid): "more games" is logged, the store's exit quits.
using UnityEngine;

public class ThreeBillingAndroid {
	static ThreeBillingAndroid s_Instance;

	public static ThreeBillingAndroid Instance {
		get {
			if(s_Instance == null)
				s_Instance = new ThreeBillingAndroid();
			return s_Instance;
		}
	}

	public void ShowMoreGames() {
		Debug.Log("ThreeBillingAndroid.ShowMoreGames");
	}

	// The store's exit box, confirmed: the game quits.
	public void ExitWithUI() {
		Application.Quit();
	}
}
