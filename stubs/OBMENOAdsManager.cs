// A stand-in of the game's ad service: it shows no ad, and prints one line naming the kind and the state.
using UnityEngine;

public enum GameState { MENU, LEVEL_FAIL }

public class OBMENOAdsManager : MonoBehaviour {

	public static OBMENOAdsManager Instance = new OBMENOAdsManager();

	public void ShowAd(GameState state) {
		print("ShowAd " + state);
	}

	public void ShowPopupAd(GameState state) {
		print("ShowPopupAd " + state);
	}
}
