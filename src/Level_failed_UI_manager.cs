/*
 * Drives the level-failed screen. It shows an interstitial ad on arrival, and each button plays a
 * click sound before calling Initiate.Fade for the Loading or Loadingfirst scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level_failed_UI_manager : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{ 
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void replay()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Initiate.Fade("Loading", Color.black, 3.0f);
	}

	public void menu()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Initiate.Fade ("Loadingfirst", Color.black, 3.0f);
	}

}
