using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the objects a level's scene holds, named as the scripts look them up, and plays it.</summary>
static class Scene
{
	static readonly string[] sounds = { "Button", "Level_fail", "Level_complete", "Walking Sound", "Punch", "Jailer Die", "Boss Die",
		"Filing Sound", "Jail Door Slide", "Kick_door", "Voice Over_WhatsDoing", "Voice Over_WhatsWrong", "Hero Got Hit", "Camera_Click",
		"Going Down", "Huge_Explosion", "Voice Over_Blow", "Voice Over_GetBack", "Car Horn", "Hacking", "Need to get out",
		"Voice Over_Maximum", "Voice Over_Argument" };

	public static GameObject Obj(string name, params Type[] components) => Child(null, name, components);

	public static GameObject Hidden(string name, params Type[] components)
	{
		var g = Obj(name, components);
		g.SetActive(false);
		return g;
	}

	/// <summary>A 0 to 100 slider, as the scenes' bars are, at the value.</summary>
	public static Slider Bar(string name, float value)
	{
		var bar = Obj(name, typeof(Slider)).GetComponent<Slider>();
		bar.maxValue = 100;
		bar.value = value;
		return bar;
	}

	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		foreach (var t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>Empties the engine, loads the level and builds "Gameplay Script" with every field wired, the
	/// objective panel, "GP" and the sounds. The field objects start hidden, but for the main cameras.</summary>
	public static GamePlay_Script Level(string level)
	{
		Engine.Reset();
		Application.LoadLevel(level);
		var gps = Obj("Gameplay Script", typeof(GamePlay_Script), typeof(TimeScript)).GetComponent<GamePlay_Script>();
		gps.tsc = gps.GetComponent<TimeScript>();
		foreach (var f in typeof(GamePlay_Script).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			var g = Obj(f.Name);
			g.SetActive(f.Name.StartsWith("main_camera"));
			f.SetValue(gps, g);
		}
		foreach (var f in typeof(GamePlay_Script).GetFields().Where(f => f.FieldType == typeof(Sprite)))
			f.SetValue(gps, new Sprite());
		for (int i = 0; i < 8; i++) Child(gps.loading_screen, "Loading " + i).SetActive(false);
		for (int i = 0; i < 5; i++) Child(gps.level_fail, "Fail " + i).SetActive(false);
		Child(Child(gps.objective_dailoug, "Panel"), "Text", typeof(Text));
		gps.main_camera.AddComponent<AudioListener>();
		gps.second_camera.AddComponent<AudioListener>();
		gps.objective_show_button.AddComponent<Image>();
		gps.hack_progress_bar.AddComponent<Slider>().maxValue = 100;
		Child(Child(Child(Obj("Level 3,4,5 Objectives", typeof(Animator)), "Tab"), "Row"), "Tick", typeof(Toggle));
		Obj("GP");
		foreach (var s in sounds) Obj(s, typeof(AudioSource));
		return gps;
	}

	/// <summary>A player root tagged "Player" with its animated child, the attack button, the file slider and
	/// the health bar (both 0 to 100, health full).</summary>
	public static FPS_Controller_Handler Player(string name)
	{
		var p = Obj(name, typeof(FPS_Controller_Handler), typeof(RotatePlayer), typeof(BoxCollider));
		p.tag = "Player";
		Child(p, "Model", typeof(Animator));
		var h = p.GetComponent<FPS_Controller_Handler>();
		h.attack_button = Obj("Attack", typeof(Button));
		h.slider_fil = Bar("File Slider", 0).gameObject;
		h.player_health_bar = Bar("Health", 100).gameObject;
		return h;
	}

	public static void Play(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
	}

	/// <summary>Delivers a trigger message ("OnTriggerEnter", Stay or Exit) as the physics engine does.</summary>
	public static void Touch(string message, GameObject trigger, GameObject other)
	{
		trigger.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
	}

	public static int Logged(string text) => Engine.log.Count(l => l.Contains(text));
}
