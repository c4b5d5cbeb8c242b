/*
 * Waits at least four seconds, then checks every frame whether level 4 is fully streamed. Once it
 * is, it resets the time scale and fades to Main_Game once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading_UI_Manager : MonoBehaviour {
  

    AsyncOperation GoTonextScene;
	bool wait;

	void Start () {
	   Invoke("forwait",4f); 
	}
	void Update () {
	
		if(wait==true && Application.GetStreamProgressForLevel(4) == 1)
		{
			Time.timeScale=1f;
			Initiate.Fade("Main_Game", Color.black, 4.0f);
			wait = false;
		}

	}

	void forwait()
	{
		wait = true;
	}

}
