/*
 * Drives the audio script, the tilt calibration panel, the camera drag control and the two
 * on-screen joysticks through a simulated engine, frame by frame. Each test builds its objects by
 * name, sets input through the static Input fields, advances time with Frame or Scene.Play, and
 * then asserts. The builder helpers call Engine.Reset themselves, so any input or field a test
 * needs must be set after the helper returns.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InputAndSoundTests
{
	/// <summary>
	/// Maps each sound code to an AudioScript field name at index code + 1: code −1 is bgMusic and
	/// code 15 is ZebraDeathClip. "-" marks codes 9 and 10, which have no clip and are skipped.
	/// </summary>
	static readonly string[] clips = ("bgMusic tigerAttackClip CrocodileAttackClip eatingClip LevelCompleteClip LevelFailClip tigerDeathClip"
		+ " smallAttackClip runClip waterSplashClip - - HowlingClip DeerDeathClip ElephantClip HorseDeathClip ZebraDeathClip").Split(' ');

	/// <summary>"HudCamera", each clip 1 s long, awake.</summary>
	static AudioScript Hud()
	{
		Engine.Reset();
		StaticVariables.soundsEnabled = true;
		var a = Scene.Obj("HudCamera", typeof(AudioScript)).GetComponent<AudioScript>();
		// Every public AudioClip field gets a clip one second long, set by reflection, so each
		// played sound ends after one second of simulated time.
		foreach (var f in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(a, new AudioClip { length = 1 });
		// One frame lets the script's startup run before any sound is requested.
		Frame();
		return a;
	}

	/// <summary>
	/// Single throws unless exactly one AudioSource holds the clip, so each lookup also checks that
	/// no two sources share a clip.
	/// </summary>
	static AudioSource Source(object clip) => ((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource))).Single(s => s.clip == clip);

	/// <summary>
	/// Resolves a code to its clip through the field name. For example, code 3 reads clips[4],
	/// which is LevelCompleteClip.
	/// </summary>
	static AudioSource Source(AudioScript a, int code) => Source(typeof(AudioScript).GetField(clips[code + 1]).GetValue(a));

	[Fact]
	public void AudioScript_codes_play_until_the_clip_ends_and_sounds_off_only_stops_music()
	{
		var a = Hud();
		// Covers every code from −1 to 15, and each code that has a clip must start its own
		// source.
		for (int code = -1; code < 16; code++)
			if (clips[code + 1] != "-")
			{
				a.playMusic(code);
				Assert.True(Source(a, code).isPlaying);
			}
		// 1.1 s outlasts the one-second clips, so code 0 has ended by itself.
		Scene.Play(1.1f);
		Assert.False(Source(a, 0).isPlaying);
		// With sounds disabled, neither a code nor the click may start. playMusic(-2) is called in
		// this same state, and the check below also expects the background music to be silent.
		StaticVariables.soundsEnabled = false;
		a.playMusic(0);
		a.playButtonClickSound();
		a.playMusic(-2);
		StaticVariables.soundsEnabled = true;
		var click = Source(a.buttonClick);
		Assert.False(Source(a, -1).isPlaying || Source(a, 0).isPlaying || click.isPlaying);
		a.playButtonClickSound();
		a.playMusic(0);
		a.playMusic(7);
		// stopWalkingSound is expected to silence codes 0 and 7 while the button click keeps
		// playing.
		a.stopWalkingSound();
		Assert.True(click.isPlaying && !Source(a, 0).isPlaying && !Source(a, 7).isPlaying);
	}

	[Fact]
	public void AudioScript_sound_already_playing_is_not_restarted()
	{
		var a = Hud();
		a.playMusic(3);
		Scene.Play(0.5f);
		// Half a second in, a second request for code 3 must leave the playback position at 0.5 s
		// rather than rewinding it.
		a.playMusic(3);
		Assert.Equal(0.5f, Source(a, 3).time, 2);
	}

	/// <summary>The panel, its button (icon, timer "3"), controls and aircraft; calibrating.</summary>
	static InputSetupScript Calibration(out AircraftController aircraft, out Text timer)
	{
		Engine.Reset();
		aircraft = Scene.Obj("AircraftPropeller", typeof(AircraftController)).GetComponent<AircraftController>();
		var s = Scene.Obj("Calibration", typeof(InputSetupScript)).GetComponent<InputSetupScript>();
		s.controls = Scene.Obj("Controls");
		var button = Scene.Child(s.gameObject, "Calibrate");
		Scene.Child(button, "Icon");
		timer = Scene.Child(button, "Timer", typeof(Text)).GetComponent<Text>();
		timer.text = "3";
		timer.gameObject.SetActive(false);
		// This x tilt of 0.3 is what the countdown must pass to the aircraft as initialAccelValue.
		Input.acceleration = new Vector3(0.3f, 0, 0);
		Frame();
		// Starts the countdown from the "3" set above.
		s.CallibrateInput(button.transform);
		return s;
	}

	[Fact]
	public void InputSetupScript_counts_down_then_sends_the_tilt_and_shows_the_controls()
	{
		var s = Calibration(out var aircraft, out var timer);
		// GetChild(0).GetChild(0) is the Icon under the Calibrate button. Right after the call,
		// the controls and the icon are hidden and the timer is shown.
		Assert.False(s.controls.activeSelf || s.transform.GetChild(0).GetChild(0).gameObject.activeSelf || !timer.gameObject.activeSelf);
		// After 1.1 s one tick has passed, so the text reads 2. By 3.1 s the count is done.
		Scene.Play(1.1f);
		Assert.Equal("2", timer.text);
		Scene.Play(2);
		Assert.Equal(0.3f, aircraft.initialAccelValue);
		Assert.True(s.controls.activeSelf && !s.gameObject.activeSelf);
	}

	[Fact]
	public void InputSetupScript_countdown_stops_when_the_object_turns_off()
	{
		var s = Calibration(out var aircraft, out var timer);
		Scene.Play(1.5f);
		// Deactivating a GameObject stops its coroutines in Unity, so the text stays at 2 and the
		// tilt is never sent.
		s.gameObject.SetActive(false);
		Scene.Play(3);
		Assert.Equal("2", timer.text);
		Assert.False(s.controls.activeSelf || aircraft.initialAccelValue != 0);
	}

	/// <summary>
	/// One step at 60 frames per second.
	/// </summary>
	static void Frame() => Engine.Frame(1 / 60f);

	static void Press(KeyCode key)
	{
		// The key counts as held for exactly one frame.
		Input.SetKey(key, true);
		Frame();
		Input.SetKey(key, false);
	}

	/// <summary>A frame with a finger there, which Unity also reports as the mouse.</summary>
	static void Point(float x, float y, TouchPhase phase = TouchPhase.Moved, float dx = 0, float dy = 0)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase } };
		Input.mousePosition = new Vector3(x, y, 0);
		Frame();
	}

	[Fact]
	public void Player_Movement_drag_begun_in_the_drag_area_turns_the_axes()
	{
		Engine.Reset();
		var p = Scene.Obj("Camera", typeof(Player_Movement)).GetComponent<Player_Movement>();
		p.RotationSpeedFactor = 0.5f;
		p.Move_X_Axis = p.Move_Y_Axis = true;
		// A drag that begins at y = 50 lies outside the drag area, so its later move must not
		// rotate anything.
		Point(640, 50, TouchPhase.Began);
		Point(640, 300, TouchPhase.Moved, 20, 10);
		Assert.Equal(new Vector3(), p.transform.eulerAngles);
		Point(640, 300, TouchPhase.Began);
		// With RotationSpeedFactor 0.5, a delta of (20, 10) turns y by 20 × 0.5 = 10 and x by −10
		// × 0.5 = −5, which reads as 355.
		Point(660, 310, TouchPhase.Moved, 20, 10);
		Assert.Equal(new Vector3(355, 10, 0), p.transform.eulerAngles);
		// ClampAngle with limits −30..30 is expected to return 355, 370 and 390 for inputs of 355,
		// 10 and 60.
		Assert.Equal(new[] { 355f, 370, 390 }, new[] { 355f, 10, 60 }.Select(v => Player_Movement.ClampAngle(v, -30, 30)));
	}

	/// <summary>
	/// The knob's rest position, which each joystick must return to exactly on release.
	/// </summary>
	static readonly Vector3 rest = new Vector3(0.1f, 0.15f, 0);

	/// <summary>"HudCamera", "Dog_woof", the player and a knob at rest on a pad 64..192, 72..144 px.</summary>
	static T Stick<T>(out Transform dog) where T : MonoBehaviour
	{
		Engine.Reset();
		StaticVariables.game_Pause = false;
		Application.platform = RuntimePlatform.WindowsEditor;
		Scene.Obj("HudCamera", typeof(AudioScript));
		Scene.Obj("Dog_woof", typeof(AudioSource));
		dog = Scene.Obj("Dog", typeof(CharacterController), typeof(Animation)).transform;
		var knob = Scene.Obj("Joystick", typeof(T), typeof(GUITexture));
		knob.transform.position = rest;
		knob.GetComponent<GUITexture>().pixelInset = new Rect(-64, -36, 128, 72);
		// Both joystick types have a public field named player, set here by reflection so one
		// builder serves both.
		typeof(T).GetField("player").SetValue(knob.GetComponent<T>(), dog);
		return knob.GetComponent<T>();
	}

	[Fact]
	public void PlayerJoyStick_touch_walks_runs_turns_recentres_jumps_and_attacks()
	{
		var j = Stick<PlayerJoyStick>(out var dog);
		j.maxJoyDelta = 0.1f;
		Point(128, 130, TouchPhase.Began);
		Assert.True(StaticVariables.isTouchPressed);
		Point(128, 144);
		Scene.Play(0.5f);
		Assert.True(dog.animation.IsPlaying("walk") && dog.position.z > 0.25f);
		// Dragging further to (192, 180) pushes the knob far enough to switch to running and to
		// turn the dog.
		Point(192, 180);
		Assert.True(dog.animation.IsPlaying("run") && dog.eulerAngles.y > 1);
		Input.touches = new Touch[0];
		Frame();
		Assert.Equal(rest, j.transform.position);
		Assert.True(dog.animation.IsPlaying("idle") && !StaticVariables.isTouchPressed);
		j.isJumping_call_anim();
		Frame();
		Assert.True(dog.animation.IsPlaying("Jump") && GameObject.Find("Dog_woof").GetComponent<AudioSource>().isPlaying);
		Scene.Play(0.2f);
		// 0.2 s after the jump, the dog stands at height 1.
		Assert.Equal(1, dog.position.y);
		j.isAttacking_call_anim();
		Frame();
		Assert.True(dog.animation.IsPlaying("attack"));
		// With two fingers down, the knob follows finger 1 inside the pad and ignores the touch at
		// x = 1000.
		Input.touches = new[] { new Touch { position = new Vector2(1000, 300) }, new Touch { fingerId = 1, position = new Vector2(128, 130) } };
		Frame();
		Assert.True(j.transform.position.y > rest.y);
		Input.touches = new[] { new Touch { fingerId = 1, position = new Vector2(128, 100) } };
		Frame();
		Assert.True(j.transform.position.y < rest.y);
	}

	[Fact]
	public void PlayerJoyStickMouse_mouse_moves_and_backs_off_keys_jump_and_attack_touch_on_android()
	{
		var m = Stick<PlayerJoyStickMouse>(out var dog);
		Input.SetKey(KeyCode.Mouse0, true);
		Point(128, 130);
		Scene.Play(0.5f);
		Assert.True(dog.animation.IsPlaying("walk2") && dog.position.z > 0.5f);
		// y = 40 is below the pad, so the dog backs off: over the next 0.5 s, z drops by exactly
		// 5.
		Point(128, 40);
		var z = dog.position.z;
		Scene.Play(0.5f);
		Assert.Equal(z - 5, dog.position.z, 3);
		Input.SetKey(KeyCode.Mouse0, false);
		Frame();
		Assert.Equal(rest, m.transform.position);
		// On Android, touches drive this variant too. A Began touch at (150, 140) raises the knob
		// and plays "walk" rather than "walk2".
		Application.platform = RuntimePlatform.Android;
		Point(150, 140, TouchPhase.Began);
		Assert.True(m.transform.position.y > 0.19f && dog.animation.IsPlaying("walk"));
		Point(150, 140, TouchPhase.Ended);
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.Equal(rest, m.transform.position);
		// Space and then D are each held for a single frame, which is enough to start the jump and
		// then the attack.
		Press(KeyCode.Space);
		Assert.True(dog.animation.IsPlaying("Jump"));
		Scene.Play(0.6f);
		// 0.6 s into the jump, the dog is at height 0.67.
		Assert.Equal(0.67f, dog.position.y);
		Press(KeyCode.D);
		Assert.True(dog.animation.IsPlaying("attack"));
	}

	[Fact]
	public void Joystick_knob_never_leaves_maxJoyDelta()
	{
		// maxJoyDelta keeps its default here. A drag to (300, 700) leaves the knob exactly 0.05
		// from rest for both variants.
		var j = Stick<PlayerJoyStick>(out _);
		Point(128, 130, TouchPhase.Began);
		Point(300, 700);
		Assert.Equal(0.05f, Vector3.Distance(j.transform.position, rest), 4);
		var m = Stick<PlayerJoyStickMouse>(out _);
		Input.SetKey(KeyCode.Mouse0, true);
		Point(128, 130);
		Point(300, 700);
		Assert.Equal(0.05f, Vector3.Distance(m.transform.position, rest), 4);
	}
}
