/*
 * Plays the game through Program.Do's text commands and checks the scene, the shared asset, the
 * dialogue variables and the captured console log. Each test gets a new instance, which redirects
 * the console and boots anew; tests that need several starts call Program.Boot again, which also
 * rebuilds the asset. The helpers reach objects through GameObject.Find, so they see only active
 * objects of the current scene and kept ones. Waits are in game seconds, run as 0.02 s frames.
 */
using System;
using System.IO;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static: one test at a time, each booting the game anew.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	const string Menu = "Prototype_MainMenu", Hall = "Prototype_Hallway", Room = "Prototype_Room",
		Transit = "Prototype_TransitionScreen", End = "Prototype_EndScreen";
	/// <summary>
	/// Captures both Debug.Log and Program's messages; tests search it for snapshots, conversations
	/// and refusals.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts at the title with a fresh
	/// asset.
	/// </summary>
	public GameTests()
	{
		Console.SetOut(log);
		Program.Boot();
	}

	static MyScriptableObjectClass Asset => Program.Asset;
	static string Scene => SceneManager.GetActiveScene().name;
	static CanvasGroup Group(string name) => GameObject.Find(name).GetComponent<CanvasGroup>();
	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	/// <summary>
	/// A label such as "Room 12" gives 12. The second word must be a number, or int.Parse throws.
	/// </summary>
	static int Door(string text) => int.Parse(Text(text).Split(' ')[1]);
	/// <summary>
	/// An unset variable reads false.
	/// </summary>
	static bool Variable(string name) => DialogueLua.GetVariable(name).AsBool;

	static void Do(params string[] lines)
	{
		foreach (var line in lines) Program.Do(line);
	}

	/// <summary>
	/// The final 0.1 s lets the hallway's scripts run Start, which comes on the frame after the
	/// load.
	/// </summary>
	static void ToHallway() => Do("click Play", "click Begin", "wait 2.5", "click Skip", "wait 0.1");
	static void ToRoom() { ToHallway(); Do("click Button_Left", "wait 0.1"); }

	/// <summary>
	/// The title stays opaque at 2.9 s and is transparent by 5.4 s. Both Skip and Play open the
	/// menu.
	/// </summary>
	[Fact]
	public void TitleFadesOutAfterThreeSecondsAndSkipOrPlayOpensTheMenu()
	{
		Do("wait 2.9");
		Assert.Equal(1, Group("Title").alpha);
		Do("wait 2.5");
		Assert.Equal(0, Group("Title").alpha);
		Do("click Skip");
		Assert.Equal(Menu, Scene);
		// Rebooting lets Play be tried from a fresh title.
		Program.Boot();
		Do("click Play");
		Assert.Equal(Menu, Scene);
	}

	[Fact]
	public void MainMenuStartsANewRun()
	{
		Do("click Play", "click Begin");
		Asset.i = 3;
		Do("wait 2.5", "click Skip", "click Button_Left", "send Canvas PlayerDied", "wait 2.5", "set Luck true");
		Asset.i = 5;
		// i is changed in mid-run so that the test can show Try Again resets it. After the retry,
		// i is 0, Luck is cleared and Life is set, and the doors come from the first tier again.
		Do("click Try Again", "wait 2.5");
		Assert.Equal(Menu, Scene);
		Assert.Equal(0, Asset.i);
		Assert.False(Variable("Luck"));
		Assert.True(Variable("Life"));
		Do("click Begin", "wait 2.5", "click Skip", "wait 0.1");
		Assert.InRange(Door("Text_Left"), 0, 7);
	}

	[Fact]
	public void BeginPlaysTheIntroThenTheTransitionScreenGoesOnToTheHallway()
	{
		Do("click Play", "click Begin", "wait 0.1");
		// The Intro snapshot fades in 5 s, and the transition screen shows entry 0. After 10.5 s
		// more, the hallway is loaded.
		Assert.Contains("Snapshot Intro in 5 s", log.ToString());
		Assert.Equal(Transit, Scene);
		Assert.Equal(Asset.transitionList[0], Text("Text"));
		Do("wait 10.5");
		Assert.Equal(Hall, Scene);
	}

	[Fact]
	public void HallwayShowsTwoDifferentRoomsOfTheFirstTier()
	{
		ToHallway();
		int left = Door("Text_Left"), right = Door("Text_Right");
		Assert.NotEqual(left, right);
		Assert.All(new[] { left, right }, n => Assert.InRange(n, 0, 7));
		// Assert.Same requires the asset's own Sprite object, not an equal one.
		Assert.Same(Asset.imageList[left], GameObject.Find("Button_Left").GetComponent<Image>().sprite);
		Assert.Same(Asset.imageList[right], GameObject.Find("Button_Right").GetComponent<Image>().sprite);
	}

	[Fact]
	public void ChoosingADoorRecordsItAndOpensItsRoom()
	{
		ToHallway();
		int right = Door("Text_Right");
		Do("click Button_Right", "wait 0.1");
		Assert.Equal(Room, Scene);
		// Choosing a door sets i to 1, stores the room in visitedList[0] and stores 51 in
		// visitedList[1].
		Assert.Equal((1, right, 51), (Asset.i, Asset.visitedList[0], Asset.visitedList[1]));
		Assert.Contains($"Conversation: {Asset.roomList[right]}", log.ToString());
		Assert.Same(Asset.imageList[right], GameObject.Find("Door_Image").GetComponent<Image>().sprite);
	}

	[Fact]
	public void LeavingFadesTheDoorThenReturnsToTheHallwayUnlessDead()
	{
		ToRoom();
		Do("click Leave", "wait 1");
		Assert.Equal(Room, Scene);
		// After 1 s the door group is partway through its fade, and the scene has not changed yet.
		Assert.InRange(Group("DoorCanvas").alpha, 0.3f, 0.7f);
		// With Death set, leaving keeps the player in the room even after 3 s. Clearing Death lets
		// Leave reach the hallway.
		Do("wait 1.5", "click Button_Left", "wait 0.1", "set Death true", "click Leave", "wait 3");
		Assert.Equal(Room, Scene);
		Do("set Death false", "click Leave", "wait 2.5");
		Assert.Equal(Hall, Scene);
	}

	[Fact]
	public void TiersFollowTheCountAndTenRoomsEndTheRun()
	{
		ToHallway();
		for (int room = 0; room < 10; room++)
		{
			// Rooms 0-2 draw from 0..7, rooms 3-5 from 9..15, rooms 6-7 from 17..22 and rooms 8-9
			// from 24..28. For example, room 4 must show doors in 9..15.
			var (min, max) = room < 3 ? (0, 7) : room < 6 ? (9, 15) : room < 8 ? (17, 22) : (24, 28);
			Assert.InRange(Door("Text_Left"), min, max);
			Assert.InRange(Door("Text_Right"), min, max);
			Do("click Button_Left", "wait 0.1", "click Leave", "wait 2.5");
			// Some leaves pass through a transition screen, which needs 10.5 s before the hallway
			// loads.
			if (Scene == Transit) Do("wait 10.5");
		}
		Assert.Equal(End, Scene);
	}

	[Fact]
	public void DeathLeadsToGameOverWhichClearsTheVisitedListAndTryAgainToTheMenu()
	{
		ToRoom();
		Do("send Canvas PlayerDied", "wait 2.5");
		Assert.Equal("Prototype_GameOver", Scene);
		// Dying resets i to 0 and puts 51 back in visitedList[0].
		Assert.Equal((0, 51), (Asset.i, Asset.visitedList[0]));
		Do("click Try Again", "wait 2.5");
		Assert.Equal(Menu, Scene);
	}

	[Fact]
	public void EndScreenFadesInBeforeItTakesClicksAndShowsTheTraits()
	{
		ToRoom();
		// Play Again is clicked while the end screen is still fading in, so it is refused and the
		// scene stays.
		Do("set Faerie-kin true", "set Luck true", "set Mighty true", "send Canvas EndGame", "wait 2.5", "click Play Again", "wait 3");
		Assert.Equal(End, Scene);
		Assert.Contains("'Play Again' does not take clicks now", log.ToString());
		Do("wait 3.5");
		Assert.Equal(1, Group("Canvas").alpha);
		Assert.Equal(new[] { "Faerie-kin", "Luck", "Mighty" }, new[] { Text("Text1"), Text("Text2"), Text("Text3") });
		Do("click Play Again", "wait 2.5");
		Assert.Equal(Menu, Scene);
	}

	[Fact]
	public void ExitAndEscapeQuit()
	{
		// Escape is pressed on the title. Exit is clicked after a reboot, so each path is tested
		// from a fresh start.
		Do("key Escape");
		Assert.True(Player.Quitting);
		Program.Boot();
		Do("click Exit");
		Assert.True(Player.Quitting);
	}

	[Fact]
	public void GameManagerAndDialogueUiSurviveLoadsAndTheDialogueUiFadesInAgain()
	{
		var manager = GameObject.Find("GameManager");
		Do("wait 2.5");
		Assert.Equal(1, Group("Dialogue Manager").alpha);
		Do("click Play");
		Assert.Same(manager, GameObject.Find("GameManager"));
		// Loading the menu drops the dialogue group's alpha to near 0, and within 2.5 s it is back
		// to 1.
		Assert.InRange(Group("Dialogue Manager").alpha, 0, 0.1f);
		Do("wait 2.5");
		Assert.Equal(1, Group("Dialogue Manager").alpha);
	}

	[Fact]
	public void ASecondGameManagerDestroysItself()
	{
		// AddComponent runs Awake at once, so the copy already compares equal to null, while the
		// first manager's Instance stays alive.
		var copy = new GameObject("GameManager").AddComponent<CheckDestroy>();
		Assert.True(copy == null);
		Assert.False(CheckDestroy.Instance == null);
	}

	[Fact]
	public void DoorsNeverShowAVisitedRoomNorTheSameRoomTwice()
	{
		Do("click Play");
		// Rooms 0..5 are marked visited while the menu is open. Begin keeps those marks, so rooms
		// 6 and 7 are the only first-tier doors left.
		for (int room = 0; room < 6; room++) Asset.visitedList[10 + room] = room;
		Do("click Begin", "wait 2.5", "click Skip", "wait 0.1");
		Assert.Equal(new[] { 6, 7 }, new[] { Door("Text_Left"), Door("Text_Right") }.OrderBy(n => n));
	}

	[Fact]
	public void LeavingARoomRoutesByTheCount()
	{
		// Each row gives the count before leaving, the scene after 2.2 s, the logged snapshot
		// ("Intro in 5" means "Snapshot Intro in 5 s") and the transition text index. Counts 0, 3,
		// 6, 8 and 10 lead to a transition screen, 11 leads to the end screen, and the rest lead
		// to the hallway.
		var routes = new (int i, string scene, string snapshot, int text)[] { (0, Transit, "Intro in 5", 0), (2, Hall, null, 0),
			(3, Transit, "Tier00 in 5", 1), (5, Hall, null, 0), (6, Transit, "Tier02 in 5", 2), (7, Hall, null, 0),
			(8, Transit, "Tier03 in 5", 3), (9, Hall, null, 0), (10, Transit, "Outro in 5", 4), (11, End, null, 0) };
		foreach (var (i, scene, snapshot, text) in routes)
		{
			Program.Boot();
			ToRoom();
			// The log is cleared so that the Intro snapshot logged during ToRoom's Begin does not
			// count.
			log.GetStringBuilder().Clear();
			Asset.i = i;
			Do("click Leave", "wait 2.2");
			Assert.Equal(scene, Scene);
			Assert.Equal(snapshot != null, log.ToString().Contains("Snapshot"));
			if (snapshot == null) continue;
			Assert.Contains($"Snapshot {snapshot} s", log.ToString());
			Assert.Equal(Asset.transitionList[text], Text("Text"));
		}
	}

	[Fact]
	public void SkipGoesToTheHallwayOrAtTenRoomsToTheEndScreen()
	{
		ToHallway();
		Assert.Equal(Hall, Scene);
		Do("click Button_Left", "wait 0.1");
		// A count of 10 sends Leave to the Outro transition, and Skip there goes to the end
		// screen, not the hallway.
		Asset.i = 10;
		Do("click Leave", "wait 4.5", "click Skip");
		Assert.Equal(End, Scene);
	}

	[Fact]
	public void TraitLabelsFollowTheirPriorityAndClearWhenNoneIsSet()
	{
		ToRoom();
		Do("send Canvas EndGame", "wait 2.5");
		Assert.All(new[] { "Text1", "Text2", "Text3" }, t => Assert.Equal("", Text(t)));
		// "send Traits Start" reruns the label script's Start. With four traits set, only three
		// are shown, and Old Gods takes the third slot once Tough is cleared.
		Do("set Demon-kin true", "set Old Gods true", "set Tough true", "set Perceptive true", "send Traits Start");
		Assert.Equal(new[] { "Demon-kin", "Perceptive", "Tough" }, new[] { Text("Text1"), Text("Text2"), Text("Text3") });
		Do("set Tough false", "send Traits Start");
		Assert.Equal("Old Gods", Text("Text3"));
	}
}
