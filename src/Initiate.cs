/*
 * Creates an object named Fader, adds a Fader component, and hands it the scene, color and damp
 * before setting start.
 */
using UnityEngine;

public static class Initiate
{
	//Initialize the fader object
	public static void Fade (string scene, Color col, float damp)
	{
		GameObject init = new GameObject ();
		init.name = "Fader";
		init.AddComponent<Fader> ();
		Fader fader = init.GetComponent<Fader> ();
		fader.fadeDamp = damp;
		fader.fadeScene = scene;
		fader.fadeColor = col;
		fader.start = true;
		
	}
}
