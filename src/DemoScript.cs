using UnityEngine;
//This script is an example of how to load a level with a fade.
//You can use it to modify your own level loading in order to utilize this functionality
public class DemoScript : MonoBehaviour
{
	//The scene to be loaded
	public string scene;
	
	//The color to load to (should match the background color of the scene)
	public Color loadToColor = Color.white;
	
	/// <summary>
	/// Draws a 100×30 Start button in the top-left corner on every GUI pass.
	/// </summary>
	void OnGUI () {
		//Press to load the scene with a fade
		if (GUI.Button (new Rect (0, 0, 100, 30), "Start")) {
			//Use the fade function to initialize the fade object
			Initiate.Fade (scene, loadToColor, 0.5f);
		}
	
	}
}
