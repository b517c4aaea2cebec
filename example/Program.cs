// The start: a console host doing Unity's part for one level. It builds the Level1-New scene in code, plays it
// at 60 frames a second with Engine.Frame and takes lines from standard input (README.md, "Start"); after each
// frame it prints the new log lines, the objects switched on or off and the sounds started.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	const string usage = "Lines: click <object> | <method>, enter/stay/exit <trigger> | <other>, wait <seconds>";
	/// <summary>
	/// Every object Obj made; Named and Report see only these, not objects the scripts create.
	/// </summary>
	static readonly List<GameObject> built = new List<GameObject>();
	/// <summary>
	/// MonoBehaviours added by Obj; click reaches methods only on these.
	/// </summary>
	static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	/// <summary>The scene's UI button behind a clicked method: while it is not interactable, the click does nothing.</summary>
	static readonly Dictionary<string, string> button_of = new Dictionary<string, string> { ["attack_button_down"] = "Attack_Button" };
	/// <summary>
	/// Each built object's state at the last Report; Report reads it for every built object, so it
	/// is retaken with Now whenever built changes.
	/// </summary>
	static Dictionary<GameObject, (bool on, bool sound)> shown;
	static TextWriter say;
	/// <summary>
	/// frames counts only frames played by wait; logged indexes the next Engine.log line to print.
	/// </summary>
	static int frames, logged;

	static GameObject Obj(string name, params Type[] types)
	{
		var g = new GameObject(name);
		foreach (var t in types)
			if (g.AddComponent(t) is MonoBehaviour b) scripts.Add(b);
		built.Add(g);
		return g;
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>Builds what the level holds, named as the scripts find it; art is left blank.</summary>
	static void Build()
	{
		var gps = Obj("Gameplay Script", typeof(GamePlay_Script), typeof(TimeScript)).GetComponent<GamePlay_Script>();
		gps.tsc = gps.GetComponent<TimeScript>();
		// Padded with spaces so the check matches whole names: gp_1 matches, while a field named
		// gp_10 would not.
		var on = " gp_1 gp_2 gp_3 sneek_button objective_show_button objective_show_3_4_5 main_camera ";
		// Fields are filled by type: a GameObject field gets a new object named as the field,
		// arrays stay empty, a Sprite field gets a blank one; others keep their defaults.
		foreach (var f in typeof(GamePlay_Script).GetFields())
		{
			if (f.FieldType == typeof(GameObject))
			{
				var g = Obj(f.Name);
				g.SetActive(on.Contains(" " + f.Name + " "));
				f.SetValue(gps, g);
			}
			if (f.FieldType == typeof(GameObject[])) f.SetValue(gps, new GameObject[0]);
			if (f.FieldType == typeof(Sprite)) f.SetValue(gps, new Sprite());
		}
		for (int i = 0; i < 8; i++) Child(gps.loading_screen, Obj("Loading " + i)).SetActive(false);
		// Child returns the child, so the text hangs under the panel and the panel under
		// objective_dailoug.
		Child(Child(gps.objective_dailoug, Obj("Objective Panel")), Obj("Objective Text", typeof(Text)));
		gps.main_camera.AddComponent<AudioListener>();
		gps.second_camera.AddComponent<AudioListener>();
		gps.objective_show_button.AddComponent<Image>();
		Obj("GP");
		foreach (var s in new[] { "Button", "Level_fail", "Level_complete", "Walking Sound", "Filing Sound", "Jail Door Slide", "Punch", "Jailer Die" })
			Obj(s, typeof(AudioSource));
		Obj("Level 3,4,5 Objectives", typeof(Animator));
		Obj("Sneek Toggle", typeof(Image));
		Obj("Lock_Button", typeof(Button));
		Obj("Door_to_open", typeof(Animator));
		Obj("Active_Button", typeof(BoxCollider));
		Obj("Police_Man_Inside", typeof(Enemy_Detector), typeof(BoxCollider), typeof(SphereCollider), typeof(Animator));

		var player = Obj("Player_Controller", typeof(FPS_Controller_Handler), typeof(RotatePlayer), typeof(Activate_Fil_Button), typeof(CharacterController));
		// The detectors check col.transform.root.tag against "Player", so this tag makes their
		// triggers react to the player.
		player.tag = "Player";
		Child(player, Obj("Player Model", typeof(Animator)));
		var fps = player.GetComponent<FPS_Controller_Handler>();
		fps.attack_button = Obj("Attack_Button", typeof(Button));
		fps.attack_button.GetComponent<Button>().interactable = false;   // until an enemy is in reach, as the scene has it
		fps.slider_fil = Obj("File_Slider", typeof(Slider));
		fps.slider_fil.GetComponent<Slider>().maxValue = 100;
		fps.slider_fil.SetActive(false);
		var fil = player.GetComponent<Activate_Fil_Button>();
		fil.slider_filler = fps.slider_fil;
		fil.fil_button_cover = Obj("File_Button_Cover");
	}

	static void Main()
	{
		// The real standard output, kept before silencing; all host output goes through say.
		say = Console.Out;
		Console.SetOut(TextWriter.Null);   // Debug.Log's own writes; the log is printed below
		Console.SetError(TextWriter.Null);
		Application.LoadLevel("Level1-New");   // empties the scene: load first, then build
		Build();
		shown = Now();
		Report();
		say.WriteLine("Level1-New built. " + usage);
		// Count of Application.LoadLevel log lines seen so far; the load above is the first.
		int loads = 1;
		for (string line; (line = Console.In.ReadLine()?.Trim()) != null;)
		{
			if (line == "" || line.StartsWith("#")) continue;
			say.WriteLine("> " + line);
			// "click Gameplay Script | punch_him" gives command click and args Gameplay Script and
			// punch_him; "wait 1.5" gives wait and 1.5.
			var words = line.Split(' ', 2);
			try { Do(words[0], words.Length < 2 ? new string[0] : words[1].Split(" | ")); }
			catch (Exception e) { Error(e); }
			Report();
			// No new Application.LoadLevel line means no load happened during this command.
			if (Engine.log.Count(l => l.StartsWith("Application.LoadLevel ")) == loads) continue;
			loads++;
			if (Application.loadedLevelName != "Level1-New")
			{
				say.WriteLine("  " + Application.loadedLevelName + " was loaded, which empties the scene; this host builds only Level1-New, so it ends.");
				break;
			}
			// frames and logged are kept, so time and log go on across the reload.
			built.Clear();
			scripts.Clear();
			Build();
			shown = Now();
			say.WriteLine("  Level1-New was loaded again: built anew, it plays on from its start.");
		}
		say.WriteLine("end: PlayerPrefs unlockLevel = " + PlayerPrefs.GetInt("unlockLevel"));
	}

	static void Do(string command, string[] args)
	{
		if (command == "wait" && args.Length == 1 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
		{
			string last = null;
			// Rounded sixtieths: 1.5 s plays 90 frames; 0.005 s or a negative time plays none.
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
			{
				frames++;
				// A repeat of the last error message is not printed again, so an Update throwing
				// every frame reports once.
				try { Engine.Frame(1 / 60f); }
				catch (Exception e) { if (e.Message != last) Error(e); last = e.Message; }
				Report();
			}
			return;
		}
		if (args.Length != 2 || !(command is "click" or "enter" or "stay" or "exit"))
		{
			say.WriteLine("  Not understood. " + usage);
			return;
		}
		var g = Named(args[0]);
		if (g == null) return;
		if (command == "click")
		{
			if (button_of.TryGetValue(args[1], out var button) && !Named(button).GetComponent<Button>().interactable)
			{
				say.WriteLine("  " + button + " is not interactable, so the click does nothing.");
				return;
			}
			// Public parameterless methods only, and none declared in the engine's assembly, such
			// as StopAllCoroutines; private handlers like RotatePlayer's forward_movement_pressed
			// can't be clicked.
			var calls = scripts.Where(b => b.gameObject == g).SelectMany(b => b.GetType().GetMethods().Where(m => m.Name == args[1]
				&& m.GetParameters().Length == 0 && m.DeclaringType.Assembly != typeof(GameObject).Assembly).Select(m => (b, m))).ToList();
			if (calls.Count == 0) say.WriteLine("  " + args[0] + " has no public method " + args[1] + "().");
			foreach (var (b, m) in calls)
				try { m.Invoke(b, null); }
				catch (TargetInvocationException e) { Error(e.InnerException); }
			return;
		}
		// The first Collider of the other object is passed; for Player_Controller that is its
		// CharacterController.
		var other = Named(args[1])?.GetComponent<Collider>();
		// enter, stay and exit become OnTriggerEnter, OnTriggerStay and OnTriggerExit, sent to the
		// first object's scripts.
		if (other == null) say.WriteLine("  " + args[1] + " has no collider.");
		else g.SendMessage("OnTrigger" + char.ToUpper(command[0]) + command.Substring(1), other);
	}

	static GameObject Named(string name)
	{
		// Built objects only, active or not; the first wins among duplicates.
		var g = built.FirstOrDefault(o => o.name == name);
		if (g == null) say.WriteLine("  There is no object named \"" + name + "\".");
		return g;
	}

	static void Error(Exception e)
	{
		var where = e.TargetSite == null ? "" : " in " + e.TargetSite.DeclaringType?.Name + "." + e.TargetSite.Name;
		// Pending log lines print first, so what a script logged before failing appears above the
		// error.
		Report();
		say.WriteLine("  error" + where + ": " + e.GetType().Name + ": " + e.Message);
	}

	/// <summary>
	/// activeSelf, so a child of an inactive parent counts as on if its own flag is; an object with
	/// no AudioSource counts as silent.
	/// </summary>
	static Dictionary<GameObject, (bool on, bool sound)> Now() =>
		built.ToDictionary(g => g, g => (g.activeSelf, g.GetComponent<AudioSource>()?.isPlaying == true));

	static void Report()
	{
		// 90 frames print as [1.50 s].
		var time = "  [" + (frames / 60f).ToString("0.00", CultureInfo.InvariantCulture) + " s] ";
		for (; logged < Engine.log.Count; logged++) say.WriteLine(time + "log: " + Engine.log[logged]);
		var now = Now();
		Show(time + "on: ", g => now[g].on && !shown[g].on);
		Show(time + "off: ", g => !now[g].on && shown[g].on);
		// Sounds are reported when they start, not when they stop.
		Show(time + "sound: ", g => now[g].sound && !shown[g].sound);
		shown = now;
	}

	static void Show(string what, Func<GameObject, bool> changed)
	{
		var names = built.Where(changed).Select(g => g.name).ToList();
		if (names.Count > 0) say.WriteLine(what + string.Join(", ", names));
	}
}
