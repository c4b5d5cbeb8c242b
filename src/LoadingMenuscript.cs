using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingMenuscript : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		// Holds this screen for 3 seconds before fading to Main_Menu.
		Invoke("GotoMenu",3f);
	}

	/// <summary>
	/// GotoMenu is a function to add the delay in screen when there is a change of the screen
	/// </summary>
	void GotoMenu()
	{
		Initiate.Fade ("Main_Menu", Color.black,3.0f);
	}
}
