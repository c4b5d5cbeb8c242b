using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class Main_Game_UI_Manager : MonoBehaviour {

	public GameObject stopwatch;
	public Text show_time;
	public string H_Message;
	public GameObject PausePannel;
	public GameObject canvas;
	public GameObject PauseButton;
	public GameObject Bike; 

	void Start()
	{
		// The mission pop-up appears after 0.5 seconds; dismissing it starts the countdown.
		StartCoroutine (popup_delay ());
	}

	void Update()
	{
		stopwatchControl ();
		// Escape also serves as the Android back button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnPauseButton ();
		}
	}
	IEnumerator popup_delay()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text ="Mission Description";
		GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "Reach the destination and deliver the pizza within the given time period";
	}
	/// <summary>
	/// Stopwatch Control ia a function to check and control all the time and clock in the game.
	/// </summary>
	void stopwatchControl()
	{
		// GameManager must sit on the same GameObject as this component.
		if (GetComponent<GameManager> ().stopwatch_activation == true)
		{
			stopwatch.SetActive (true);
		}
		else if (GetComponent<GameManager> ().stopwatch_activation == false)
		{
			stopwatch.SetActive (false);
		}
		// F0 rounds to whole numbers, so 89.6 shows "90 Sec".
		show_time.text = GetComponent<GameManager> ().timer.ToString ("F0")+" Sec";
	}
	/// <summary>
	/// OnResumeButton Method restores the time scale, hides the pause pannel and resumes the game.
	/// </summary>
	public void OnResumeButton()
	{
		Time.timeScale = 1f;
		
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
		PausePannel.SetActive (false);
		PauseButton.SetActive (true);
		GameObject.Find ("SoundManager").GetComponent<SoundManager>().playSound();
	}

	/// <summary>
	/// OnPauseButton is a Fucntion to pause the game by setting Time.timeScale to zero after showing the pause pannel and an ad.
	/// </summary>
	public void OnPauseButton()
	{
		PauseButton.SetActive (false);
		
		PausePannel.SetActive (true);
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		// Set last, after the ad and sounds are triggered. This freezes the countdown and every
		// scaled delay.
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Replay is a method to replay the level by loading the loading scene with sound functionality.
	/// </summary>
	public void replay()
	{
		// Time.timeScale is global and lasts across scene loads, so every exit from the pause
		// panel sets it back to 1.
		Time.timeScale = 1f;
		
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Loads directly, without the fade used by the other exits.
		SceneManager.LoadScene ("Loading");
	}

	/// <summary>
	/// menu a method makes the funticnality of going back to the main menu 
	/// </summary>
	public void menu()
	{
		Time.timeScale = 1f;
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Initiate.Fade("Loadingfirst", Color.black, 3.0f);
	}



}
