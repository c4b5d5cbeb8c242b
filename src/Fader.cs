using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour
{
	//Set by Initiate.Fade; nothing happens until start is switched on
	public bool start = false;
	public float fadeDamp = 0.0f;
	public string fadeScene;
	public Color fadeColor;

	float alpha = 0.0f;
	bool isFadeIn = false;
	GUIStyle style = null;

	void Update ()
	{
		if (!start)
			return;
		if (!isFadeIn) {
			// Fades out to the colour, then keeps itself across the load of the next scene.
			alpha += fadeDamp * Time.deltaTime;
			if (alpha >= 1) {
				alpha = 1;
				isFadeIn = true;
				DontDestroyOnLoad (gameObject);
				SceneManager.LoadScene (fadeScene);
			}
		} else {
			// Fades back in over the new scene, then removes itself.
			alpha -= fadeDamp * Time.deltaTime;
			if (alpha <= 0) {
				alpha = 0;
				Destroy (gameObject);
			}
		}
	}

	/// <summary>
	/// Covers the screen in the fade colour at the current alpha.
	/// </summary>
	void OnGUI ()
	{
		if (!start)
			return;
		if (style == null) {
			style = new GUIStyle (GUI.skin.box);
			style.normal.background = new Texture2D (1, 1);
		}
		style.normal.background.SetPixels (new Color[] { new Color (fadeColor.r, fadeColor.g, fadeColor.b, alpha) });
		style.normal.background.Apply ();
		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, style);
	}
}
