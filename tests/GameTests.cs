// One test for each thing the game does, through the example's scenes and commands, then the
// branches they rest on. The engine's state is static, so the tests are in one class: xunit runs
// them one at a time, and each starts from fresh saved values and a fresh scene.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	/// <summary>
	/// Console output is written here for each test to search.
	/// </summary>
	StringWriter output = new StringWriter();

	/// <summary>
	/// Saved values are applied before the scene loads, so scripts read them in Awake and Start.
	/// The pref command saves numbers as ints.
	/// </summary>
	void Start(string scene, params string[] prefs) {
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		foreach (string pref in prefs)
			Program.Command("pref " + pref);
		Program.Start(scene);
	}

	void Do(params string[] commands) {
		foreach (string command in commands)
			Program.Command(command);
	}

	/// <summary>
	/// Find returns only active objects, so an inactive or missing name throws here.
	/// </summary>
	static T Get<T>(string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The label is the first Text on the button or its active children.
	/// </summary>
	static string Label(int button) {
		return GameObject.Find("Button" + button).GetComponentInChildren<Text>().text;
	}

	/// <summary>
	/// True only for an object active in its hierarchy and not destroyed.
	/// </summary>
	static bool Active(string name) {
		return GameObject.Find(name) != null;
	}

	static void AssertCarAndFinishAt(string carPoint, string finishPoint) {
		Assert.Equal(GameObject.Find(carPoint).transform.position, GameObject.Find("Car(Clone)").transform.position);
		Assert.Equal(GameObject.Find(finishPoint).transform.position, GameObject.Find("Finish(Clone)").transform.position);
	}

	[Fact]
	public void MainMenuOpensWithTheSavedSkinAndLoopsCameraClipZero() {
		// The saved index 2 is expected to show as Skin_3 and as "3/5", which counts from one over
		// five skins.
		Start("0_MainMenu", "bodyText 2");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal("CarBody (Skin_3)", Get<showCarPrefab>("SelteVan Dealer/showcar(Clone)").bodyMat.ToString());
		Assert.Equal("3/5", Get<Text>("Text_bodyColor").text);
		// 200 frames is about 6.7 seconds, longer than the 3 second menu clip, so a clip still
		// playing means it was started again.
		Do("frame 200");
		Assert.Equal("Camera_Menu", Get<Animation>("Main Camera_look").playing.name);
		Assert.True(Get<Animation>("Main Camera_look").isPlaying);
	}

	[Fact]
	public void MainMenuButtonsOpenTheStorePagesAndTheLevelMenu() {
		Start("0_MainMenu");
		Do("click Vote", "click More games", "click Play");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.dornevo.girlrchill", output.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=DORNEVO", output.ToString());
		Assert.True(Active("LevelMenu"));
	}

	[Fact]
	public void SkinIsBoughtWithCoinsAndSelected() {
		Start("0_MainMenu", "TotalCoin 30");
		Do("click Body", "frame 100");
		Assert.Equal("Camera_Body", Get<Animation>("Main Camera_look").playing.name);
		// One step right shows the second skin. Its price of 25, taken from 30 coins, leaves the 5
		// checked below.
		Do("click Right");
		Assert.Equal("25", Get<Text>("Price").text);
		Assert.True(Active("Buy"));
		Do("click Buy");
		Assert.Equal(5, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("bodyText"));
		Assert.Equal("2/5", Get<Text>("Text_bodyColor").text);
		Assert.True(Active("MenuPanel"));
		Do("click Body", "click Left", "click Select");
		Assert.Equal(0, PlayerPrefs.GetInt("bodyText"));
		Assert.Equal("CarBody (Skin_1)", Get<changeBody>("SelteVan Dealer").bodyMat.ToString());
	}

	[Fact]
	public void SkinsWrapAroundAndTooFewCoinsBuyNothing() {
		Start("0_MainMenu", "TotalCoin 30");
		// Left from the first skin wraps to the fifth. Its price of 60 is above 30, so Buy changes
		// nothing and bodyText is never saved.
		Do("click Body", "click Left");
		Assert.Equal("60", Get<Text>("Price").text);
		Assert.Equal("5/5", Get<Text>("Text_bodyColor").text);
		Do("click Buy");
		Assert.Equal(30, PlayerPrefs.GetInt("TotalCoin"));
		Assert.False(PlayerPrefs.HasKey("bodyText"));
		Assert.True(Active("Buy"));
		Do("click Right");
		Assert.Equal("1/5", Get<Text>("Text_bodyColor").text);
		Assert.True(Active("Select"));
	}

	[Fact]
	public void WatchedVideoGivesTheSkinAndTheButtonWaits200Seconds() {
		Start("0_MainMenu");
		Do("click Body", "click Right", "click Right", "click Watch video");
		Assert.Contains("[StartApp] rewarded video played to its end", output.ToString());
		// In this bool array string, '1' marks an owned skin: here the first and the third.
		Assert.Equal("10100", PlayerPrefs.GetString("bodyBuy"));
		Assert.Equal(2, PlayerPrefs.GetInt("bodyText"));
		Assert.True(Active("MenuPanel"));
		Do("click Body", "click Right");
		// The wait is 200 seconds, 03:20; 03:19 is allowed because a second may pass.
		Assert.Matches(@"^03:(19|20) \n waiting$", Get<Text>("againClick").text);
		Assert.False(Get<Button>("Watch video").interactable);
		// A start time 201 seconds back, too large for an int, is saved as a string. One frame
		// lets the script see that the wait is over.
		Do("pref sysString " + DateTime.Now.AddSeconds(-201).ToBinary(), "frame");
		Assert.Equal("watch video", Get<Text>("againClick").text);
		Assert.True(Get<Button>("Watch video").interactable);
	}

	[Fact]
	public void EscapeClosesTheSkinPanelOrQuits() {
		Start("0_MainMenu");
		Do("click Body", "key Escape");
		Assert.True(Active("MenuPanel"));
		Assert.False(Active("BodyPanel"));
		Assert.False(Engine.quit);
		Start("0_MainMenu");
		Do("click Body", "key Escape", "key Escape", "key Escape");
		Assert.True(Active("MenuPanel"));
		Assert.False(Engine.quit);
		Start("0_MainMenu");
		Do("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ControlPanelOpensOnceAndTheChoiceSetsTheGameControls() {
		Start("0_MainMenu");
		Assert.True(Active("ControlPanel"));
		Do("click Steering");
		Assert.True(PlayerPrefsX.GetBool("Direksiyon", false));
		Assert.False(Active("ControlPanel"));
		// Program.Start keeps saved values, unlike the test's own Start, so the choice carries
		// into the game scene.
		Program.Start("0_MainMenu");
		Assert.False(Active("ControlPanel"));
		Program.Start("2_Game");
		Assert.True(Active("SteeringControls"));
		Assert.False(Active("ArrowControls"));
		Program.Start("0_MainMenu");
		Do("send Canvas selectControl false");
		Program.Start("2_Game");
		Assert.False(Active("SteeringControls"));
		Assert.True(Active("ArrowControls"));
	}

	[Fact]
	public void LevelMenuOpensAtTheSavedPageWithLaterLevelsLocked() {
		// Level 15 opens the second page, levels 11 to 20: Button5 is level 15 and unlocked, and
		// Button6, level 16, is locked.
		Start("1_LevelMenu", "LevelCount 15");
		Assert.Contains("[StartApp] banner", output.ToString());
		Assert.Equal("11", Label(1));
		Assert.True(Get<Button>("Button5").interactable);
		Assert.False(Get<Button>("Button6").interactable);
		Assert.Equal("ButtonDisabled", Get<Image>("Button6").sprite.name);
		Do("click Button7");
		Assert.True(Active("LevelMenu"));
		Do("key Escape");
		Assert.True(Active("SelteVan Dealer"));
	}

	[Fact]
	public void ArrowsPageAndHideAtTheEnds() {
		Start("1_LevelMenu");
		Assert.Equal("1", Label(1));
		Assert.False(Active("Left"));
		Assert.False(Get<Button>("Button2").interactable);
		// Three steps right from the first page reach the fourth, levels 31 to 40, where the right
		// arrow hides.
		Do("click Right", "click Right", "click Right");
		Assert.Equal("31", Label(1));
		Assert.Equal("40", Label(10));
		Assert.False(Active("Right"));
		Assert.True(Active("Left"));
		Do("click Left");
		Assert.Equal("21", Label(1));
		Assert.True(Active("Right"));
	}

	[Fact]
	public void UnlockedLevelButtonStartsThatLevel() {
		Start("1_LevelMenu", "LevelCount 15");
		// Button2 on the second page is level 12.
		Do("click Button2");
		Assert.Equal(12, PlayerPrefs.GetInt("ToLevel"));
		Assert.True(Active("GameInit"));
	}

	[Fact]
	public void EvenLevelRunsItsRoadSetBackwardsWithObstaclesAtTheMarkers() {
		Start("2_Game", "ToLevel 12");
		Assert.True(Active("Road_6"));
		Assert.Equal(1, Engine.objects.Count(o => o.name.StartsWith("Road_")));
		AssertCarAndFinishAt("FinishPoint_6", "StartPoint_6");
		// Subtracting z % 100 rounds each obstacle down to its hundred, so three obstacles are
		// expected past the markers at 200, 300 and 400.
		Assert.Equal(new[] { 200f, 300f, 400f }, Engine.objects.Where(o => o.name == "Barrel(Clone)" || o.name == "Rock(Clone)").Select(o => o.transform.position.z - o.transform.position.z % 100).OrderBy(z => z));
	}

	[Fact]
	public void OddLevelRunsForwardAndAFirstStartStoresLevelOne() {
		Start("2_Game", "ToLevel 3");
		AssertCarAndFinishAt("StartPoint_2", "FinishPoint_2");
		// With no saved level, level 1 is expected to be saved and no car to be spawned.
		Start("2_Game");
		Assert.Equal(1, PlayerPrefs.GetInt("ToLevel"));
		Assert.False(Active("Car(Clone)"));
	}

	[Fact]
	public void PickedUpCoinPlaysItsClipThereAndGoes() {
		Start("2_Game", "ToLevel 1");
		Vector3 position = GameObject.Find("Coin2").transform.position;
		Do("send Coin2 give");
		Assert.False(Active("Coin2"));
		AudioSource sound = Get<AudioSource>("One shot audio");
		Assert.Equal(position, sound.transform.position);
		Assert.StartsWith("Coin_", sound.clip.name);
	}

	[Fact]
	public void AdsLoadShowAndLogOnlyWithDebugControl() {
		Start("1_LevelMenu");
		Do("send Ads ShowSplashAd", "send Ads ShowSplashAd", "send Ads showVideo");
		string log = output.ToString();
		Assert.Contains("[Ads] Splash reklam yükleniyor.", log);
		// Two splash calls are expected to show two full-screen ads; the count is the number of
		// pieces minus one.
		Assert.Equal(2, log.Split("[StartApp] full screen ad shown").Length - 1);
		Assert.Contains("[Ads] Video reklam gösteriliyor.\n[StartApp] video played to its end", log);
		Get<Ads>("Ads").DebugControl = false;
		Do("send Ads ShowSplashAd");
		// Only output written after the earlier log is checked, so the earlier "[Ads]" lines do
		// not count.
		Assert.DoesNotContain("[Ads]", output.ToString().Substring(log.Length));
	}
}
