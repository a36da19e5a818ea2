/*
 * Runs the game's scenes headless. Boot creates the shared asset and audio snapshots, then gives
 * Player a build list of seven builder methods, each of which creates one scene's objects and
 * wires its scripts. The builders register clickable objects in buttons, pairing each with the
 * CanvasGroup whose interactable flag gates it and with a handler bound once at build time. Do
 * parses one command and drives Player: a click or key sets input, then one frame runs, so Update
 * sees the input and any scene load it requests applies at that frame's end. Main feeds console
 * lines to Do until input ends or the game quits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Does the Unity player's part: builds the scenes of the build list, fills the one asset, and
/// plays the game from typed commands, one a line.
/// </summary>
public static class Program
{
	/// <summary>
	/// Keyed by object reference. Scene loads leave entries of destroyed objects in place until
	/// Boot clears them. Click reaches only objects that GameObject.Find still returns, so those
	/// entries are never used.
	/// </summary>
	static readonly Dictionary<GameObject, (CanvasGroup group, Action click)> buttons = new Dictionary<GameObject, (CanvasGroup, Action)>();
	/// <summary>
	/// Five snapshots, each put by Add into the LeaveRoom field of the same name.
	/// </summary>
	static AudioMixerSnapshot[] snapshots;

	public static MyScriptableObjectClass Asset { get; private set; }

	public static void Main()
	{
		Console.WriteLine("Commands: click NAME, key Escape, wait SECONDS, set VARIABLE true|false, send OBJECT MESSAGE, look");
		Boot();
		string line;
		while (!Player.Quitting && (line = Console.ReadLine()) != null) Do(line.Trim());
	}

	/// <summary>A new asset and snapshots, then the build list, from the title screen.</summary>
	public static void Boot()
	{
		// The asset must exist before Player.Boot, because every builder injects it through Add.
		Asset = ScriptableObject.CreateInstance<MyScriptableObjectClass>();
		// visitedList has 30 slots, while doors, rooms and images have 29 entries each (indices
		// 0..28).
		Asset.visitedList = new int[30];
		Asset.doorList = Enumerable.Range(0, 29).Select(n => $"Door {n}").ToArray();
		Asset.roomList = Enumerable.Range(0, 29).Select(n => $"Room {n}").ToArray();
		Asset.imageList = Enumerable.Range(0, 29).Select(n => new Sprite($"Image {n}")).ToArray();
		Asset.transitionList = Enumerable.Range(0, 5).Select(n => $"Transition {n}").ToArray();
		// These names must match LeaveRoom's field names, since Add looks the fields up by them.
		snapshots = new[] { "Intro", "Tier00", "Tier02", "Tier03", "Outro" }.Select(n => new AudioMixerSnapshot(n)).ToArray();
		buttons.Clear();
		// Player.Boot destroys every object, kept ones included, and builds index 0, so Title is
		// always the first scene.
		Player.Boot(("Prototype_Title", Title), ("Prototype_MainMenu", MainMenu), ("Prototype_Hallway", Hallway),
			("Prototype_GameOver", GameOver), ("Prototype_Room", Room), ("Prototype_TransitionScreen", TransitionScreen),
			("Prototype_EndScreen", EndScreen));
	}

	static void Title()
	{
		Add<TitleFade>(Group("Title").gameObject);
		// click(o) runs once here, so the script is added to the button now and the handler stays
		// bound to that one instance.
		Button("Skip", null, o => Add<ClickOn>(o).SkipText);
		Button("Play", null, o => Add<LoadGame>(o).Play);
		Button("Exit", null, o => Add<QuitGame>(o).ClickExit);
		var manager = new GameObject("GameManager");
		Add<Camera>(manager);
		Add<UseMyScriptableObject>(manager);
		Add<CheckDestroy>(manager);
		Add<EscapeQuit>(manager);
		// The tests expect this object and GameManager to outlive scene loads.
		var dialogue = Group("Dialogue Manager").gameObject;
		Add<DontDestroyOnLoad>(dialogue);
		Add<FadeIn>(dialogue);
	}

	static void MainMenu()
	{
		var leave = Add<LeaveRoom>(Group("Canvas").gameObject);
		// Begin's handler belongs to the Canvas's LeaveRoom, while clicks are gated by Begin's own
		// group, which stays interactable.
		Button("Begin", null, o => leave.Exitlevel);
		Button("Exit", null, o => Add<QuitGame>(o).ClickExit);
	}

	static void Hallway()
	{
		foreach (var (name, x) in new[] { ("Button_Left", -1f), ("Button_Right", 1f) })
		{
			// The doors sit at x = -1 and x = 1, and every other object stays at the origin, so a
			// click's position matches exactly one door collider in Physics.Raycast. A negative x
			// picks ChooseLeft.
			var door = Button(name, null, o => x < 0 ? Add<ChooseLeft>(o).FadeMe : Add<ChooseRight>(o).FadeMe);
			Add<Image>(door);
			Add<Collider>(door);
			door.tag = name;
			door.transform.position = new Vector3(x, 0, 0);
		}
		Add<Text>(new GameObject("Text_Left"));
		Add<Text>(new GameObject("Text_Right"));
	}

	static void GameOver()
	{
		var canvas = Group("Canvas");
		var again = Add<TryAgain>(canvas.gameObject);
		// Try Again takes clicks only while the shared Canvas group is interactable.
		Button("Try Again", canvas, o => again.retry);
	}

	static void Room()
	{
		Group("DoorCanvas");
		Add<Image>(new GameObject("Door_Image"));
		var canvas = Group("Canvas");
		Add<GameOver>(canvas.gameObject);
		Add<LoadEndGame>(canvas.gameObject);
		// Leave shares the Canvas group with the GameOver and LoadEndGame scripts, so that group
		// gates it.
		Button("Leave", canvas, o => Add<LeaveRoom>(o).Exitlevel);
	}

	static void TransitionScreen()
	{
		var canvas = Group("Canvas");
		Add<Transition>(canvas.gameObject);
		var text = new GameObject("Text");
		Add<Text>(text);
		Add<SetText>(text);
		Button("Skip", canvas, o => Add<ClickOn>(o).SkipText);
	}

	static void EndScreen()
	{
		var canvas = Group("Canvas");
		Add<EndScreenFade>(canvas.gameObject);
		var again = Add<TryAgain>(canvas.gameObject);
		foreach (var name in new[] { "Text1", "Text2", "Text3" }) Add<Text>(new GameObject(name));
		Add<SetAbilityText>(new GameObject("Traits"));
		// Play Again and Exit share the faded Canvas group, and the tests expect their clicks to
		// be refused until the fade ends.
		Button("Play Again", canvas, o => again.retry);
		Button("Exit", canvas, o => Add<QuitGame>(o).ClickExit);
	}

	static CanvasGroup Group(string name) => Add<CanvasGroup>(new GameObject(name));

	/// <summary>What the editor's inspector does: every script with the field gets the one asset, every LeaveRoom the snapshots.</summary>
	static T Add<T>(GameObject o) where T : Component, new()
	{
		// AddComponent has already run a MonoBehaviour's Awake, so the injected fields are in
		// place from Start on, not during Awake.
		var component = o.AddComponent<T>();
		// GetField returns null for a type with no public field of this name, and such a component
		// is left as it is.
		typeof(T).GetField("myScriptableObject")?.SetValue(component, Asset);
		if (component is LeaveRoom) foreach (var s in snapshots) typeof(T).GetField(s.name).SetValue(component, s);
		return component;
	}

	/// <summary>A named object with its click handler, in the given CanvasGroup or one of its own.</summary>
	static GameObject Button(string name, CanvasGroup group, Func<GameObject, Action> click)
	{
		var o = new GameObject(name);
		// With no group given, the button gets its own CanvasGroup, which is interactable by
		// default, so it always takes clicks.
		buttons[o] = (group ?? Add<CanvasGroup>(o), click(o));
		return o;
	}

	/// <summary>Runs one typed command; a wrong one prints a one-line message.</summary>
	public static void Do(string line)
	{
		// The split stops at two parts so that arg keeps its inner spaces. For example, "set Old
		// Gods true" gives arg "Old Gods true", last "true" and before "Old Gods"; a one-word arg
		// leaves before empty.
		var words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "", last = arg.Split(' ').Last();
		string before = arg.Length > last.Length ? arg[..^last.Length].TrimEnd() : "";
		switch (words[0])
		{
			case "click": Click(arg); break;
			// Enum.TryParse also accepts numbers such as "0". The round-trip check rejects them,
			// so only the key name, spelled exactly, passes.
			case "key" when Enum.TryParse(arg, out KeyCode key) && key.ToString() == arg:
				Player.PressKey(key);
				Player.Frame();
				break;
			// Parsing uses the invariant culture, so "2.5" reads the same everywhere. "wait 2.5"
			// runs about 125 frames of 0.02 s.
			case "wait" when double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var s) && s >= 0: Player.Run(s); break;
			// bool.TryParse ignores case, so "True" also stores true, and the variable name may
			// contain spaces.
			case "set" when before != "" && bool.TryParse(last, out var value): DialogueLua.SetVariable(before, value); break;
			case "send" when before != "":
				// Find sees only active objects. SendMessage calls the method, with no arguments,
				// on each live behaviour of the target.
				var target = GameObject.Find(before);
				if (target == null) Console.WriteLine($"No object '{before}'");
				else target.SendMessage(last);
				break;
			case "look": Look(); break;
			// A command whose guard fails also lands here, for example a negative wait, an unknown
			// key or a missing name.
			default: Console.WriteLine($"Unknown command or value: '{line}'"); break;
		}
	}

	/// <summary>Refused when the button is not found or its group is not interactable.</summary>
	static void Click(string name)
	{
		var o = GameObject.Find(name);
		if (o == null || !buttons.TryGetValue(o, out var button)) Console.WriteLine($"No button '{name}'");
		else if (!button.group.interactable) Console.WriteLine($"'{name}' does not take clicks now");
		else
		{
			// The mouse state is set before the handler runs. The frame afterwards lets Update
			// scripts see the press at the button's position, and it applies any scene load the
			// handler asked for.
			Player.Click(o.transform.position);
			button.click();
			Player.Frame();
		}
	}

	static void Look()
	{
		Console.WriteLine(SceneManager.GetActiveScene().name);
		foreach (var o in Player.Objects)
		{
			var text = o.GetComponent<Text>();
			var image = o.GetComponent<Image>();
			var group = o.GetComponent<CanvasGroup>();
			// Alpha prints with at most two decimals, for example 0.5 as "0.5" and 1 as "1".
			Console.WriteLine($"  {o.name}" + (text != null ? $"  text \"{text.text}\"" : "") + (image != null ? $"  sprite {image.sprite?.name}" : "")
				+ (group != null ? $"  alpha {group.alpha.ToString("0.##", CultureInfo.InvariantCulture)} interactable {group.interactable}" : ""));
		}
	}
}
