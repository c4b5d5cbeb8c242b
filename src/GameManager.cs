using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// LIst of the GameObject Declarations
	/// </summary>
	public GameObject Player;
	public GameObject[] Lvl;
	public bool stopwatch_activation;
	public float timer;
	public int number_of_destinations;
	public GameObject canvas;
	public int destination_cleared;
	public int currentlvl;
	int xtra;
	public GameObject arow;
	public GameObject panelfade;
	public GameObject pizaboy;
	public GameObject Gx;

	void Start()
	{
		// Stopwatch takes 0.03 per frame, so 90 lasts 3000 frames, about 50 seconds at 60 fps.
		timer = 90;
		xtra = 1;
		currentlvl = PlayerPrefs.GetInt ("Level_Choosed");
		// Level_Choosed is 1-based, so Lvl[0] is level 1. A value of 0 would index -1 and throw.
		Lvl[currentlvl-1].SetActive(true);
		// Read from prefs seeded on first run; a missing key gives 0.
		number_of_destinations = PlayerPrefs.GetInt ("level" + currentlvl + "Destination");
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();

	}

	void Update()
	{
		if (stopwatch_activation)
		{
			Stopwatch();
		}
		LevelFailed();
		// Each frame, the arrow points at the first child of the active level root.
		arow.GetComponent<LookAtTargetController> ().Target = Lvl [currentlvl-1].transform.GetChild (0);
	}

	/// <summary>
	/// Counts the stopwatch down, scaled by the time scale
	/// </summary>
	void Stopwatch()
	{
		// Scaled by timeScale, so the pause menu (timeScale 0) freezes the countdown.
		timer -= 0.03f * Time.timeScale;
	}
	/// <summary>
	/// Level Failed is a function where it checks if the timer of the level goes to zero scene is changed to the failed
	/// scene where functions are called
	/// </summary>
	void LevelFailed()
	{
		// Checked every frame; anything below 1 counts as out of time while the stopwatch runs, and
		// stopping it makes the level fail once.
		if (stopwatch_activation && timer < 1)
		{
			stopwatch_activation = false;
            Initiate.Fade("Level_Failed", Color.black, 3.0f);
			GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		}
	}
	/// <summary>
	/// Level Complete Method to transfer the scene to the level complete menu after checking the destinations
	/// </summary>
	void LevelComplete()
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		Initiate.Fade ("Level_Complete", Color.black, 3.0f);
	}


	public void level_complete_checker()
	{
		// The level ends only when cleared deliveries exactly equal the level's count; otherwise
		// the mission pop-up shows again.
		if (destination_cleared == number_of_destinations)
		{
			StartCoroutine (lvl_complete ());
		}
		else {
			
			StartCoroutine (pop_delay ());
		}
	}

	IEnumerator lvl_complete()
	{
		// WaitForSeconds uses scaled time, so these delays stall while paused.
		yield return new WaitForSeconds (0.5f);
		LevelComplete ();
	}

	IEnumerator pop_delay()
	{
		yield return new WaitForSeconds (0.7f);
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text ="Mission Description";
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "Reach the other destination and deliver the pizza within the given time period";
	}
		
}
