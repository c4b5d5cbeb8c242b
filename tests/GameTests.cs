using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;

// The engine's state is shared: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	public GameTests ()
	{
		// GetTempFileName makes an empty file, so each test starts with no saved progress.
		Environment.SetEnvironmentVariable ("PLAYERPREFS", Path.GetTempFileName ());
		UnityPlayer.TearDown ();
		// AnswerPaid is static: a paid answer from an earlier test would otherwise carry over.
		Billing.AnswerPaid = false;
		Scenes.Register ();
	}

	/// <summary>
	/// Find sees only active objects, so a hidden name ends in a NullReferenceException here.
	/// </summary>
	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	static void Run (float seconds) => UnityPlayer.Run (seconds);
	static int Count (string line) => UnityPlayer.Log.Count (l => l == line);
	static string Heading => Get<Text> ("Heading").text;
	static PopUpManager Popup => Get<PopUpManager> ("PopupCanvas");
	static GameManager Game => Get<GameManager> ("ScriptManager");
	static Main_Game_UI_Manager GameUI => Get<Main_Game_UI_Manager> ("ScriptManager");
	static AudioSource Music => Get<AudioSource> ("MusicManager");
	static int Faders => UnityPlayer.Objects.Count (o => o.name == "Fader");

	static void ToMenu ()
	{
		UnityPlayer.Load ("Loadingfirst");
		// The splash holds three seconds and then fades, so four seconds reach Main_Menu.
		Run (4);
	}

	static void ToSelect ()
	{
		ToMenu ();
		Get<Main_Menu_UI_Manager> ("MainMenu").Play_button_pressed ();
		Run (1.1f);
	}

	// Plays the chosen level to the mission popup and starts the clock with its OK.
	static void Play (int level)
	{
		ToMenu ();
		// Unlocks the level so Level_Button accepts it; levels past 1 start locked.
		PlayerPrefs.SetInt ("level" + level + "Locked", 0);
		Get<Main_Menu_UI_Manager> ("MainMenu").Play_button_pressed ();
		Run (1.1f);
		Get<SelectLevel_UI_Manager> ("SelectLevel").Level_Button (level);
		// Loading holds four seconds and fades into Main_Game, where the mission popup waits for
		// OK.
		Run (6);
		Popup.OKPressed ();
	}

	static void Deliver (string destination)
	{
		UnityPlayer.Touch (GameObject.Find ("Bike"), GameObject.Find (destination));
		// The pizza boy's hand-over ends by 3.1 seconds after the touch; 3.2 leaves a margin.
		Run (3.2f);
	}

	[Fact]
	public void FirstRunSeedsProgressOnceAndASecondStartKeepsWhatWasWon ()
	{
		UnityPlayer.Load ("Loadingfirst");
		Run (0.1f);
		// Only level 1 starts open, and each level's destination count matches the deliveries
		// table in Scenes: 5 and 13 need 1, 6 needs 2, 11 needs 3.
		Assert.Equal (new[] { 0, 1, 1 }, new[] { 1, 2, 15 }.Select (n => PlayerPrefs.GetInt ("level" + n + "Locked")));
		Assert.Equal (new[] { 1, 2, 3, 1 }, new[] { 5, 6, 11, 13 }.Select (n => PlayerPrefs.GetInt ("level" + n + "Destination")));
		PlayerPrefs.SetInt ("level2Locked", 0);
		PlayerPrefs.Save ();
		// TearDown leaves the saved file, so the second start must keep level 2 open rather than
		// seed it again.
		UnityPlayer.TearDown ();
		UnityPlayer.Load ("Loadingfirst");
		Run (0.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("level2Locked"));
	}

	[Fact]
	public void SplashHoldsThreeSecondsThenFadesToTheMenuAndManagersStaySingle ()
	{
		UnityPlayer.Load ("Loadingfirst");
		Run (2.9f);
		Assert.Equal ("Loadingfirst", UnityPlayer.Scene);
		Run (1);
		Assert.Equal ("Main_Menu", UnityPlayer.Scene);
		// Managers kept across loads must not be made twice; Heading stands for the popup's
		// children.
		UnityPlayer.Load ("Loadingfirst");
		Run (0.1f);
		foreach (var manager in new[] { "GlobalGameObject", "MusicManager", "SoundManager", "PopupCanvas", "AdsInAppManager", "Heading" })
			Assert.Single (UnityPlayer.Objects, go => go.name == manager);
	}

	[Fact]
	public void DemoStartButtonFadesToTheColourLoadsTheSceneAndFadesBack ()
	{
		ToMenu ();
		new GameObject ("Demo").AddComponent<DemoScript> ().scene = "Select_Level";
		UnityPlayer.Click ("Start");
		Run (1);
		// One second into the fade the box is white at alpha 0.5, and the scene has not changed
		// yet.
		Assert.Contains (UnityPlayer.Drawn, d => d.StartsWith ("Box RGBA(1.000, 1.000, 1.000, 0.5"));
		Assert.Equal ("Main_Menu", UnityPlayer.Scene);
		Run (1.1f);
		Assert.Equal ("Select_Level", UnityPlayer.Scene);
		Assert.NotNull (GameObject.Find ("Fader"));
		Run (2.1f);
		Assert.Null (GameObject.Find ("Fader"));
	}

	[Fact]
	public void MainMenuButtonsReachTheirPagesAndPlayGoesToLevelSelect ()
	{
		ToMenu ();
		var menu = Get<Main_Menu_UI_Manager> ("MainMenu");
		menu.MoreGamesPressed ();
		menu.RateUsPressed ();
		menu.PrivacyPolicyPressed ();
		menu.Play_button_pressed ();
		Run (1.1f);
		foreach (var line in new[] { "CrossPromotion: icon shown", "Ads: more games page shown", "Ads: rating page shown", "Ads: privacy policy shown", "CrossPromotion: icon hidden", "Ads: interstitial shown" })
			Assert.Contains (line, UnityPlayer.Log);
		Assert.Equal ("Select_Level", UnityPlayer.Scene);
	}

	[Fact]
	public void BackKeyOnTheMenuAsksToQuitAndYesQuits ()
	{
		ToMenu ();
		UnityPlayer.Press (KeyCode.Escape);
		Assert.Equal ("Alert", Heading);
		Assert.NotNull (GameObject.Find ("QuitYesButton"));
		Assert.Contains ("Ads: interstitial shown", UnityPlayer.Log);
		Popup.quitGame ();
		Assert.True (UnityPlayer.HasQuit);
	}

	[Fact]
	public void RemoveAdsWaitsForTheStoreAndOnlyAPaidAnswerRemovesAdsAfterARestart ()
	{
		ToMenu ();
		var menu = Get<Main_Menu_UI_Manager> ("MainMenu");
		menu.removeAdsClicked ();
		Run (0.1f);
		Assert.Contains ("Please wait while processing your purchase...", UnityPlayer.Drawn);
		Run (1);
		// The store answers after one second, and the wait message goes with it.
		Assert.DoesNotContain ("Please wait while processing your purchase...", UnityPlayer.Drawn);
		Assert.Null (GameObject.Find ("PopupPanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("inAppPurchased"));
		Billing.AnswerPaid = true;
		menu.removeAdsClicked ();
		Run (1.1f);
		Assert.Equal ("Success", Heading);
		Assert.Equal (1, PlayerPrefs.GetInt ("inAppPurchased"));
		// The saved purchase outlives the restart and stops the interstitial.
		UnityPlayer.TearDown ();
		ToMenu ();
		Get<Main_Menu_UI_Manager> ("MainMenu").Play_button_pressed ();
		Assert.Contains ("Ads: removed, no interstitial", UnityPlayer.Log);
		Assert.DoesNotContain ("Ads: interstitial shown", UnityPlayer.Log);
	}

	[Fact]
	public void RestoreStoresThePurchaseOnlyWhenTheStoreRestoresOne ()
	{
		ToMenu ();
		Get<Main_Menu_UI_Manager> ("MainMenu").restorePurchaseClicked ();
		Run (1.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("inAppPurchased"));
		// A restore that finds nothing draws nothing.
		Assert.Empty (UnityPlayer.Drawn);
		Billing.AnswerPaid = true;
		Get<Main_Menu_UI_Manager> ("MainMenu").restorePurchaseClicked ();
		Run (1.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("inAppPurchased"));
		Assert.Equal ("Success", Heading);
	}

	[Fact]
	public void LevelSelectShowsLocksRefusesLockedLevelsAndStartsAnOpenOne ()
	{
		ToSelect ();
		var select = Get<SelectLevel_UI_Manager> ("SelectLevel");
		Assert.Null (GameObject.Find ("Lock1"));
		Assert.NotNull (GameObject.Find ("Lock2"));
		select.Level_Button (2);
		Assert.Equal ("Level Locked", Heading);
		Popup.OKPressed ();
		Assert.Null (GameObject.Find ("PopupPanel"));
		select.Select_Button ();
		Assert.Contains ("level locked", UnityPlayer.Log);
		select.Level_Button (1);
		Run (1.1f);
		Assert.Equal ("Loading", UnityPlayer.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level_Choosed"));
	}

	[Fact]
	public void LevelSelectBackReturnsToTheSplashWithAnInterstitial ()
	{
		ToSelect ();
		Get<SelectLevel_UI_Manager> ("SelectLevel").Back_Button ();
		Run (0.4f);
		Assert.Equal ("Loadingfirst", UnityPlayer.Scene);
		// One interstitial from Play, one from Back.
		Assert.Equal (2, Count ("Ads: interstitial shown"));
	}

	[Fact]
	public void LoadingHoldsFourSecondsThenLoadsTheGameOnce ()
	{
		ToMenu ();
		PlayerPrefs.SetInt ("Level_Choosed", 1);
		UnityPlayer.Load ("Loading");
		Run (3.9f);
		Assert.Equal ("Loading", UnityPlayer.Scene);
		Run (0.2f);
		// At 4.1 seconds one fade is running; the game then loads once and time runs at normal
		// speed.
		Assert.Equal (1, Faders);
		Run (2);
		Assert.Equal ("Main_Game", UnityPlayer.Scene);
		Assert.Equal (1, Count ("Scene loaded: Main_Game"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void GameStartsTheChosenLevelWithItsMissionThenTheClockAndArrow ()
	{
		ToSelect ();
		Get<SelectLevel_UI_Manager> ("SelectLevel").Level_Button (1);
		Run (6);
		Assert.NotNull (GameObject.Find ("Level1"));
		Assert.Equal (1, Game.number_of_destinations);
		Assert.False (Music.isPlaying);
		Assert.Equal (2, Count ("Ads: interstitial shown"));
		Assert.Equal ("Mission Description", Heading);
		Assert.Null (GameObject.Find ("Stopwatch"));
		Popup.OKPressed ();
		Run (1);
		Assert.Equal ("88 Sec", Get<Text> ("StopwatchText").text);
		// The arrow at the origin points at the level's first destination, at (40, 0, 25).
		var forward = GameObject.Find ("Arrow").transform.rotation * new Vector3 (0, 0, 1);
		// x over z is 40 / 25 = 1.6.
		Assert.Equal (1.6, forward.x / forward.z, 3);
	}

	[Fact]
	public void OutOfTimeFailsTheLevelAndBringsTheMusicBack ()
	{
		Play (1);
		// By 49.6 seconds of play the fail fade has started; Level_Failed follows within 0.4.
		Run (49.6f);
		Assert.Equal (1, Faders);
		Run (0.4f);
		Assert.Equal ("Level_Failed", UnityPlayer.Scene);
		Assert.Equal (1, Count ("Scene loaded: Level_Failed"));
		Assert.True (Music.isPlaying);
	}

	[Fact]
	public void DeliveryPlaysThePizzaBoyAndTheLastOneCompletesTheLevel ()
	{
		Play (1);
		UnityPlayer.Touch (GameObject.Find ("Bike"), GameObject.Find ("Destination1"));
		Assert.Contains ("LEVEL COMPLETE", UnityPlayer.Log);
		// Entered again before the delivery is done: still one delivery.
		UnityPlayer.Touch (GameObject.Find ("Bike"), GameObject.Find ("Destination1"));
		Run (1.1f);
		Assert.NotNull (GameObject.Find ("PizzaBoy(Clone)"));
		Assert.Null (GameObject.Find ("Bike"));
		Run (2);
		Assert.Equal (1, Game.destination_cleared);
		Run (1);
		Assert.Equal ("Level_Complete", UnityPlayer.Scene);
		Assert.DoesNotContain (UnityPlayer.Log, l => l.Contains ("Exception"));
	}

	[Fact]
	public void ATwoDeliveryLevelSendsTheRiderToTheOtherDestinationBeforeItCompletes ()
	{
		Play (6);
		Run (10);
		Deliver ("Destination1");
		Assert.Equal ("Main_Game", UnityPlayer.Scene);
		Assert.Equal (90, Game.timer, 0);
		Run (1);
		Assert.StartsWith ("Reach the other destination", Get<Text> ("Message").text);
		var forward = GameObject.Find ("Arrow").transform.rotation * new Vector3 (0, 0, 1);
		// Destination2 of level 6 is at (40·2, 0, 25·6) = (80, 0, 150).
		Assert.Equal (80.0 / 150, forward.x / forward.z, 3);
		Popup.OKPressed ();
		Deliver ("Destination2");
		Run (1);
		Assert.Equal ("Level_Complete", UnityPlayer.Scene);
	}

	[Fact]
	public void PauseFreezesTheClockAndResumeReplayAndMenuLeaveIt ()
	{
		Play (1);
		GameUI.OnPauseButton ();
		float timer = Game.timer;
		Run (2);
		Assert.Equal (timer, Game.timer);
		Assert.NotNull (GameObject.Find ("PausePanel"));
		Assert.Null (GameObject.Find ("PauseButton"));
		// Interstitials from Play, the level start and the pause.
		Assert.Equal (3, Count ("Ads: interstitial shown"));
		GameUI.OnResumeButton ();
		Run (1);
		Assert.True (Game.timer < timer - 1);
		Assert.Null (GameObject.Find ("PausePanel"));
		UnityPlayer.Press (KeyCode.Escape);
		Assert.NotNull (GameObject.Find ("PausePanel"));
		GameUI.replay ();
		Run (0.1f);
		Assert.Equal ("Loading", UnityPlayer.Scene);
		Run (5);
		UnityPlayer.Press (KeyCode.Escape);
		GameUI.menu ();
		Run (0.4f);
		Assert.Equal ("Loadingfirst", UnityPlayer.Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteUnlocksOnlyTheNextLevelAndNextPlaysIt ()
	{
		Play (1);
		Deliver ("Destination1");
		Run (1);
		// Winning level 1 opens level 2 only; 0 is open, 1 locked.
		Assert.Equal (new[] { 0, 0, 1 }, new[] { 1, 2, 3 }.Select (n => PlayerPrefs.GetInt ("level" + n + "Locked")));
		Assert.Equal (3, Count ("Ads: interstitial shown"));
		Get<Level_Complete_UI_Manager> ("LevelComplete").next ();
		Run (0.4f);
		Assert.Equal ("Loading", UnityPlayer.Scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level_Choosed"));
	}

	[Fact]
	public void LevelFifteensNextReplaysItAndMenuLeaves ()
	{
		ToMenu ();
		PlayerPrefs.SetInt ("Level_Choosed", 15);
		UnityPlayer.Load ("Level_Complete");
		Get<Level_Complete_UI_Manager> ("LevelComplete").next ();
		Run (0.4f);
		Assert.Equal ("Loading", UnityPlayer.Scene);
		// Level 15 has no next level, so the choice stays 15.
		Assert.Equal (15, PlayerPrefs.GetInt ("Level_Choosed"));
		UnityPlayer.Load ("Level_Complete");
		Get<Level_Complete_UI_Manager> ("LevelComplete").menu ();
		Run (0.4f);
		Assert.Equal ("Loadingfirst", UnityPlayer.Scene);
	}

	[Fact]
	public void LevelFailedShowsAnAdAndReplaysTheSameLevelOrLeaves ()
	{
		ToMenu ();
		PlayerPrefs.SetInt ("Level_Choosed", 4);
		UnityPlayer.Load ("Level_Failed");
		Run (0.1f);
		Assert.Equal (1, Count ("Ads: interstitial shown"));
		Get<Level_failed_UI_manager> ("LevelFailed").replay ();
		Run (0.4f);
		Assert.Equal ("Loading", UnityPlayer.Scene);
		Assert.Equal (4, PlayerPrefs.GetInt ("Level_Choosed"));
		UnityPlayer.Load ("Level_Failed");
		Get<Level_failed_UI_manager> ("LevelFailed").menu ();
		Run (0.4f);
		Assert.Equal ("Loadingfirst", UnityPlayer.Scene);
	}

	[Fact]
	public void RatingPopupYesOpensTheRatingPageAndNeverIsStored ()
	{
		ToMenu ();
		Popup.showRatingPopup ();
		Assert.NotNull (GameObject.Find ("RateLaterButton"));
		Popup.RatingYesPressed ();
		Assert.Contains ("Ads: rating page shown", UnityPlayer.Log);
		Assert.Null (GameObject.Find ("PopupPanel"));
		Popup.showRatingPopup ();
		Popup.RatingNeverPressed ();
		Assert.Equal (1, PlayerPrefs.GetInt ("NeverRate"));
		Assert.Null (GameObject.Find ("PopupPanel"));
	}

	[Fact]
	public void MusicLoopsAndChangesSongsAndTheClickRestartsOnEachPress ()
	{
		UnityPlayer.Load ("Loadingfirst");
		Run (0.1f);
		Music.Stop ();
		Run (0.1f);
		Assert.Equal ("Song 1", Music.clip.name);
		Assert.True (Music.isPlaying);
		var manager = Get<MusicManager> ("MusicManager");
		manager.changeMusic ();
		manager.changeMusic ();
		// Songs cycle in order: two changes from Song 1 give Song 3, a third wraps to Song 1.
		Assert.Equal ("Song 3", Music.clip.name);
		manager.changeMusic ();
		Assert.Equal ("Song 1", Music.clip.name);
		var sound = Get<SoundManager> ("SoundManager");
		sound.playSound ();
		Run (0.1f);
		sound.playSound ();
		Run (0.15f);
		// The click lasts 0.2 s: pressed again at 0.1 s it restarts, so it still plays at 0.25 s,
		// past its first end.
		Assert.True (Get<AudioSource> ("SoundManager").isPlaying);
	}

	[Fact]
	public void RearMirrorTurnsAwayFromTheBikeSkewedByItsPosition ()
	{
		Play (1);
		GameObject.Find ("Bike").transform.position = new Vector3 (0, 0, 5);
		// This is RearLookAt's own position field, not its transform.
		Get<RearLookAt> ("RearMirror").position = new Vector3 (5, 0, 0);
		Run (0.1f);
		var forward = GameObject.Find ("RearMirror").transform.localRotation * new Vector3 (0, 0, 1);
		// From (5, 0, 0) the bike lies along (-5, 0, 5); facing away gives (5, 0, -5), normalised
		// to (0.707, 0, -0.707).
		Assert.Equal (new[] { 0.707, 0, -0.707 }, new double[] { forward.x, forward.y, forward.z }.Select (v => Math.Round (v, 3)));
	}
}
