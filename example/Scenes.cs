// The game's scenes, built in code as the Unity player would load them, and the billing product
// that the NPSettings asset holds. Art is left out: clips are named, with a length.
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

public static class Scenes
{
	public static void Register ()
	{
		// Set before any scene is built, so scripts that read NPSettings.Billing find the product.
		NPSettings.Billing.Products = new[] { new BillingProduct { Name = "Remove Ads", ProductIdentifier = "com.game.removeads" } };
		UnityPlayer.Scenes ["Loadingfirst"] = Loadingfirst;
		UnityPlayer.Scenes ["Main_Menu"] = () => {
			Make ("CrossPromotion").AddComponent<CrossPromotion> ();
			Make ("MainMenu").AddComponent<Main_Menu_UI_Manager> ();
		};
		UnityPlayer.Scenes ["Select_Level"] = SelectLevel;
		UnityPlayer.Scenes ["Loading"] = () => Make ("Loading").AddComponent<Loading_UI_Manager> ();
		UnityPlayer.Scenes ["Main_Game"] = MainGame;
		UnityPlayer.Scenes ["Level_Complete"] = () => Make ("LevelComplete").AddComponent<Level_Complete_UI_Manager> ();
		UnityPlayer.Scenes ["Level_Failed"] = () => Make ("LevelFailed").AddComponent<Level_failed_UI_manager> ();
	}

	/// <summary>
	/// Objects start active unless asked; one under an inactive parent is still inactive in the
	/// hierarchy.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		go.transform.parent = parent?.transform;
		go.SetActive (active);
		return go;
	}

	static T Make<T> (string name, GameObject parent) where T : Component, new () => Make (name, parent).AddComponent<T> ();

	static void Loadingfirst ()
	{
		Make ("GlobalGameObject").AddComponent<GlobalGameObject_Script> ();
		var music = Make ("MusicManager");
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicManager> ().songs = new[] { new AudioClip ("Song 1", 95), new AudioClip ("Song 2", 120), new AudioClip ("Song 3", 80) };
		var sound = Make ("SoundManager");
		sound.AddComponent<AudioSource> ();
		// Clip lengths are seconds of real time; AudioSource plays for that long.
		sound.AddComponent<SoundManager> ().soundToPlay = new AudioClip ("Click", 0.2f);
		var popup = Make ("PopupCanvas").AddComponent<PopUpManager> ();
		// The panel starts hidden, and GameObject.Find sees none of its buttons or texts until it
		// is shown.
		var panel = popup.popUpCanvas = Make ("PopupPanel", popup.gameObject, false);
		popup.popUpHeadingText = Make<Text> ("Heading", panel);
		popup.popUpMessageText = Make<Text> ("Message", panel);
		popup.okButton = Make<Image> ("OKButton", panel);
		popup.appQuitYesButton = Make<Image> ("QuitYesButton", panel);
		popup.appQuitNoButton = Make<Image> ("QuitNoButton", panel);
		popup.rateYesButton = Make<Image> ("RateYesButton", panel);
		popup.rateLaterButton = Make<Image> ("RateLaterButton", panel);
		popup.rateNeverButton = Make<Image> ("RateNeverButton", panel);
		Make ("AdsInAppManager").AddComponent<AdsInappManager> ();
		Make ("Splash").AddComponent<LoadingMenuscript> ();
	}

	static void SelectLevel ()
	{
		var menu = Make ("SelectLevel").AddComponent<SelectLevel_UI_Manager> ();
		menu.canvas = Make ("Canvas");
		// Lock1 to Lock15; array index 0 is level 1.
		menu.LevelLockIcon = Enumerable.Range (1, 15).Select (i => Make<Image> ("Lock" + i, menu.canvas).gameObject).ToArray ();
	}

	static void MainGame ()
	{
		var scripts = Make ("ScriptManager");
		var game = scripts.AddComponent<GameManager> ();
		var ui = scripts.AddComponent<Main_Game_UI_Manager> ();
		Make ("Main Camera");
		var bike = game.Player = ui.Bike = Make ("Bike");
		// The Player tag is how the command loop finds the bike.
		bike.tag = "Player";
		bike.AddComponent<Collider> ();
		bike.AddComponent<PlayerManager> ();
		game.arow = Make ("Arrow");
		game.arow.AddComponent<LookAtTargetController> ();
		Make ("RearMirror").AddComponent<RearLookAt> ().target = bike.transform;
		// Each level holds a destination for each delivery it needs.
		int[] deliveries = { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 1, 1, 1 };
		game.Lvl = Enumerable.Range (1, 15).Select (level => {
			// Every level root starts inactive, so Find sees only the one made active later.
			var root = Make ("Level" + level, null, false);
			for (int i = 1; i <= deliveries [level - 1]; i++) {
				var stop = Make ("Destination" + i, root);
				stop.tag = "Destination";
				// Destination i of level L sits at (40i, 0, 25L): level 1's at (40, 0, 25), level
				// 6's second at (80, 0, 150).
				stop.transform.position = new Vector3 (40 * i, 0, 25 * level);
				stop.AddComponent<Collider> ();
				stop.AddComponent<destination> ();
			}
			return root;
		}).ToArray ();
		var canvas = game.canvas = ui.canvas = Make ("Canvas");
		game.panelfade = Make ("FadePanel", canvas);
		game.panelfade.AddComponent<Animation> ();
		// A prefab is an asset, not in the scene: it waits under an inactive root.
		game.Gx = Make ("PizzaBoy", Make ("Prefabs", null, false));
		game.Gx.AddComponent<Animation> ();
		// Hidden until the clock starts.
		ui.stopwatch = Make ("Stopwatch", canvas, false);
		ui.show_time = Make<Text> ("StopwatchText", ui.stopwatch);
		ui.PausePannel = Make<Image> ("PausePanel", canvas).gameObject;
		ui.PausePannel.SetActive (false);
		ui.PauseButton = Make<Image> ("PauseButton", canvas).gameObject;
	}
}
