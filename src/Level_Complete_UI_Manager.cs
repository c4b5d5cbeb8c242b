/*
 * Runs on the level-complete screen. It unlocks the level after the one just played, then its
 * buttons go back through the Loading scene to play again or to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_Complete_UI_Manager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// For example, with Level_Choosed at 3 this sets level4Locked to 0.
		PlayerPrefs.SetInt ("level" + (PlayerPrefs.GetInt ("Level_Choosed") + 1) + "Locked", 0);
		PlayerPrefs.Save ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void next()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// At level 15 the chosen level is not advanced, so Next loads level 15 again.
		if (PlayerPrefs.GetInt ("Level_Choosed") == 15)
		{
			Initiate.Fade("Loading", Color.black, 3.0f);
		}
		else
		{
			PlayerPrefs.SetInt ("Level_Choosed", PlayerPrefs.GetInt ("Level_Choosed") + 1);
			PlayerPrefs.Save ();
			Initiate.Fade("Loading", Color.black, 3.0f);   
		}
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
