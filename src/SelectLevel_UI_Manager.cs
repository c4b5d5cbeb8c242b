/*
 * Runs the level select screen, where lock icons follow PlayerPrefs flags named level<N>Locked.
 * Choosing an unlocked level stores its number as Level_Choosed and fades to the Loading scene,
 * while a locked level opens a popup. Back fades to Loadingfirst and shows an interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectLevel_UI_Manager : MonoBehaviour
{
	
	public GameObject canvas;
	/// <summary>
	/// Starts at 1, so Select_Button used before any Level_Button targets level 1.
	/// </summary>
	int Level_Selected=1;

	public GameObject[] LevelLockIcon;
	// Use this for initialization
	void Start ()
	{
		Level_Locked_Check ();

	}

	public void Level_Locked_Check()
	{
		// Covers levels 1 to 15, so LevelLockIcon needs at least 15 entries. A flag of 0 hides the
		// icon, and so does a missing key because GetInt returns 0 for it; 1 shows the icon, and
		// any other value leaves it unchanged.
		for (int i = 0; i < 15; i++) {


			if (PlayerPrefs.GetInt("level"+(i+1)+"Locked") == 0) {
				LevelLockIcon [i].gameObject.SetActive (false);
			}

			if (PlayerPrefs.GetInt("level"+(i+1)+"Locked") == 1) {
				LevelLockIcon [i].gameObject.SetActive (true);
			}

			
		}
	}

	public void Select_Button()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		if (PlayerPrefs.GetInt("level"+Level_Selected+"Locked") == 0) {
			Initiate.Fade("Loading",Color.black,1.0f);
			PlayerPrefs.SetInt ("Level_Choosed",Level_Selected);
			PlayerPrefs.Save ();
		}
		else if (PlayerPrefs.GetInt("level"+Level_Selected+"Locked") == 1) {
			Debug.Log ("level locked");
		}
	}

	public void Level_Button(int num)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Level_Selected = num;

		if (PlayerPrefs.GetInt("level"+Level_Selected+"Locked") == 0) {
			Initiate.Fade("Loading",Color.black,1.0f);
			PlayerPrefs.SetInt ("Level_Choosed",Level_Selected);
			PlayerPrefs.Save ();
		}
		else if (PlayerPrefs.GetInt("level"+Level_Selected+"Locked") == 1) {
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Level Locked";
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "This level is locked! Unlock previous levels to unlock it.";
		}
	}
	

	public void Back_Button()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Initiate.Fade ("Loadingfirst", Color.black, 3.0f);
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}
}
