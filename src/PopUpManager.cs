/*
 * Manages one pop-up canvas that persists across scenes and is reused for three layouts: a plain
 * message with OK, a quit confirmation and a rating request. Each display method turns on only its
 * own buttons and hides the rest before showing the canvas. The quit and rating layouts set their
 * own text, while DisplayPopUp leaves the text to its caller. Pressing OK also starts the
 * GameManager countdown when a ScriptManager object exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {

	private static PopUpManager instance = null;
	public GameObject popUpCanvas;
	public Text popUpHeadingText;
	public Text popUpMessageText;
	public Image okButton;

	public Image appQuitYesButton;
	public Image appQuitNoButton;
	public Image rateYesButton;
	public Image rateLaterButton;

	public Image rateNeverButton;

	void Awake(){
		// Only the first instance survives, and any later copy brought in by a scene load is
		// destroyed immediately.
		if(instance){
			DestroyImmediate(gameObject);
		}else{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void OnDestroy(){
		if(instance == this)
		{
			instance = null;
		}
	}

	/// <summary>
	/// Leaves the heading and message text as they are, so callers such as GameManager set them
	/// right after this call.
	/// </summary>
	public void DisplayPopUp(){
		appQuitNoButton.gameObject.SetActive (false);
		appQuitYesButton.gameObject.SetActive (false);
		rateYesButton.gameObject.SetActive (false);
		rateLaterButton.gameObject.SetActive (false);
		rateNeverButton.gameObject.SetActive (false);
		okButton.gameObject.SetActive (true);
		popUpCanvas.gameObject.SetActive (true);
	}

	public void OKPressed(){
		popUpCanvas.gameObject.SetActive (false);
		// The countdown starts only once the mission pop-up is dismissed. The same OK closes the
		// menus' pop-ups, where there is no ScriptManager.
		GameObject scriptManager = GameObject.Find ("ScriptManager");
		if (scriptManager)
			scriptManager.GetComponent<GameManager> ().stopwatch_activation = true;
	}

	public void displayApplicationQuitPopup(){
		appQuitNoButton.gameObject.SetActive (true);
		appQuitYesButton.gameObject.SetActive (true);
		okButton.gameObject.SetActive (false);
		rateYesButton.gameObject.SetActive (false);
		rateLaterButton.gameObject.SetActive (false);
		rateNeverButton.gameObject.SetActive (false);
		popUpHeadingText.text = "Alert";
		popUpMessageText.text = "Are you sure you want to quit this game?";
		popUpCanvas.gameObject.SetActive (true);
	}

	public void quitGame(){
		Application.Quit ();
	}

	public void showRatingPopup(){
		rateYesButton.gameObject.SetActive (true);
		rateLaterButton.gameObject.SetActive (true);
		rateNeverButton.gameObject.SetActive (true);
		appQuitNoButton.gameObject.SetActive (false);
		appQuitYesButton.gameObject.SetActive (false);
		okButton.gameObject.SetActive (false);
		popUpHeadingText.text = "RATE THIS GAME";
		popUpMessageText.text = "How do you like this game? Help others by rating it on the AppStore";
		popUpCanvas.gameObject.SetActive (true);
	}

	public void RatingYesPressed(){
		FindObjectOfType<AdsInappManager> ().showRateUs ();
		popUpCanvas.gameObject.SetActive (false);
	}

	/// <summary>
	/// Stores NeverRate as 1 and saves at once, so the choice lasts after a restart.
	/// </summary>
	public void RatingNeverPressed(){
		PlayerPrefs.SetInt ("NeverRate", 1);
		PlayerPrefs.Save ();
		popUpCanvas.gameObject.SetActive (false);
	}
}
