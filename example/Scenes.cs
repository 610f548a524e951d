/*
 * Builds every scene of the game in code and registers them with the engine in build order, so
 * Menu is index 0, Level1 is 2 and Boss1 is 4. Each scene function runs when its level loads. It
 * makes named, tagged and layered objects, with the components and public fields that the game's
 * scripts look up. Level supplies the shared interface, audio, effects and ad objects, and Hero
 * the player with its camera and ground. Ending fills a boss's material and object fields by
 * reflection through Fill. Any first use of Scenes, such as Load, runs the static constructor, so
 * the scenes are registered before anything is loaded.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes in build order, made in code with the names, tags, layers and components that the
/// scripts look up (the engine's scene files are not here; art is a plain named sprite or sound).
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Layer indices given to objects and turned into masks with 1 &lt;&lt; layer; for example,
	/// Ground 9 gives the hero's mask 512.
	/// </summary>
	const int Player = 8, Ground = 9, Bullets = 12;

	/// <summary>
	/// Runs once, on first use of Scenes, so the order of these calls fixes build indices 0 to 5,
	/// which LoadLevel by number and MadLevel.LoadNext (index + 1) follow.
	/// </summary>
	static Scenes ()
	{
		Engine.AddScene ("Menu", Menu);
		Engine.AddScene ("Seasson", Seasson);
		Engine.AddScene ("Level1", Level1);
		Engine.AddScene ("Runner", Runner);
		Engine.AddScene ("Boss1", Boss1);
		Engine.AddScene ("Boss2", Boss2);
	}

	public static void Load (string name)
	{
		// Engine.LoadScene builds the scene at once, instead of waiting for the end of a frame as
		// a later Application.LoadLevel does.
		Engine.LoadScene (name);
	}

	/// <summary>
	/// Every object starts at z 0; the defaults leave it Untagged on layer 0.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, string tag = "Untagged", int layer = 0)
	{
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		go.tag = tag;
		go.layer = layer;
		return go;
	}

	/// <summary>
	/// Width and height become the collider's size; with trigger true the collider reports overlaps
	/// instead of blocking.
	/// </summary>
	static GameObject Box (string name, float x, float y, float width, float height, string tag = "Untagged", bool trigger = false, int layer = 0)
	{
		GameObject go = Make (name, x, y, tag, layer);
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		return go;
	}

	static GameObject Child (GameObject parent, string name, float x = 0, float y = 0)
	{
		// x and y are offsets from the parent's current position; a parent at (3, 1) with x 0.6
		// gives a child at world x 3.6.
		GameObject go = Make (name, parent.transform.position.x + x, parent.transform.position.y + y);
		go.transform.parent = parent.transform;
		return go;
	}

	static UILabel Label (GameObject parent, string name, string text)
	{
		// Each label gets its own child object under parent.
		UILabel label = Child (parent, name).AddComponent<UILabel> ();
		label.text = text;
		return label;
	}

	static TweenAlpha Fade (GameObject go, float from, float to, float duration)
	{
		TweenAlpha tween = go.AddComponent<TweenAlpha> ();
		// value starts at from as well, so anything reading it before the tween's first Update
		// sees from, not the field's default of 1.
		tween.from = tween.value = from;
		tween.to = to;
		tween.duration = duration;
		return tween;
	}

	/// <summary>Gives each public field of type T a new named T, as the inspector would.</summary>
	static void Fill<T> (object script, System.Func<string, T> make)
	{
		// GetFields without flags returns public fields, static and inherited ones included, and
		// only an exact type match is set; each field's name becomes the made object's name.
		foreach (FieldInfo field in script.GetType ().GetFields ())
			if (field.FieldType == typeof (T))
				field.SetValue (script, make (field.Name));
	}

	static void Menu ()
	{
		// The menu scene: the menu controller, then the sign-in, leaderboard, push and share
		// objects.
		Make ("GameControlerMenu").AddComponent<GameControlerMenu> ();
		GameObject services = Make ("GooglePlayServices");
		// GooglePlayService and ScoresLeaderboard share one GameObject.
		services.AddComponent<GooglePlayService> ();
		services.AddComponent<ScoresLeaderboard> ();
		Make ("GCM").AddComponent<GCM> ();
		Make ("Share").AddComponent<ShareExample> ();
	}

	static void Seasson ()
	{
		// Level select: the level controller and a label that is both named and tagged
		// ScoresLevel.
		Make ("GameControlerLevel").AddComponent<GameControlerLevel> ();
		Make ("ScoresLevel", tag: "ScoresLevel").AddComponent<UILabel> ();
	}

	/// <summary>What every level holds: the controller, the interface, music, sounds, effects and ads.</summary>
	static GameObject Level (float clock)
	{
		Make ("GameControler").AddComponent<GameControler> ();
		GameObject ui = Make ("UIRoot");
		ui.AddComponent<MoveUI> ();
		// These are plain named children with no components, kept under UIRoot.
		foreach (string name in new[] { "LevelFailedDialog", "LevelCompletedDialog", "PauseDialog", "Star1", "Star2", "Star3", "Star11", "Star22", "Star33", "Heart1", "Heart2", "Heart3", "ShotButton", "JumpButton" })
			Child (ui, name);
		Child (ui, "Pause").AddComponent<BoxCollider> ();
		Child (ui, "BackButton").AddComponent<OnClickButton> ().nameButton = "Left";
		Child (ui, "ForwardButton").AddComponent<OnClickButton> ().nameButton = "Right";
		Label (ui, "ScoresLabel", "0");
		Label (ui, "CoinsLabel", "0");
		Label (ui, "FinalScores", "0");
		// The clock's label object also carries TimerClock; its start time is clock, which is 300
		// in every level here.
		TimerClock timer = Label (ui, "TimerClock", "").gameObject.AddComponent<TimerClock> ();
		timer.myTimer = clock;
		timer.alpha = Child (ui, "Alpha");
		// Alpha fades from 1 to 0 over the first second.
		Fade (timer.alpha, 1, 0, 1);
		Child (ui, "PlayerBar").AddComponent<UISlider> ().gameObject.AddComponent<HandleProgressBarPlayer> ();
		Child (ui, "BossBar").AddComponent<UISlider> ().gameObject.AddComponent<ProgressBarBoss> ();
		// Each music script shares its object with the AudioSource it plays; DelayTurnOnMusic
		// starts that source one second after Start.
		Make ("ScriptManager").AddComponent<AudioSource> ().gameObject.AddComponent<DelayTurnOnMusic> ();
		Make ("ScriptsMenu").AddComponent<AudioSource> ().gameObject.AddComponent<PlayingMusic> ();
		GameObject effects = Make ("Effects");
		// Every clip field of SoundEffectsHelper gets an empty clip named after the field, such as
		// jumpSound. Every prefab field of SpecialEffect gets a named object that Engine.Prefab
		// keeps out of the scene for Instantiate to copy.
		Fill (effects.AddComponent<SoundEffectsHelper> (), name => new AudioClip { name = name });
		Fill (effects.AddComponent<SpecialEffect> (), name => Engine.Prefab (new GameObject (name)));
		Make ("Admob").AddComponent<GoogleMobileAdsDemoScriptCustom> ();
		return ui;
	}

	/// <summary>The hero, standing on the ground at x, with the camera, the ground, its ground check, gun, rocket and castle label.</summary>
	static PlayerControl Hero (float x, GameObject ui)
	{
		// y 0.6 puts the bottom of the 1.2-high collider at 0, which is the top of the ground
		// (centre -0.5, height 1).
		GameObject go = Make ("Player", x, 0.6f, "Player", Player);
		go.AddComponent<PlayerControllerStates> ();
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "Hero" };
		go.AddComponent<Animator> ();
		go.AddComponent<Rigidbody2D> ().gravityScale = 2;
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (0.8f, 1.2f);
		PlayerControl hero = go.AddComponent<PlayerControl> ();
		hero.speed = 3;
		hero.jumpPower = 400;
		// 1 << 9 = 512, so this mask covers only the Ground layer.
		hero.layerMask = 1 << Ground;
		// 0.6 below the centre puts groundCheck at the hero's feet.
		hero.groundCheck = Child (go, "groundCheck", 0, -0.6f).transform;
		hero.bullet = Child (go, "bullet", 0.6f, 0.2f);
		// The rocket is built at the origin and then taken out of the scene by Engine.Prefab; the
		// hero keeps its gravity-free Rigidbody2D to clone.
		GameObject rocket = Box ("Rocket", 0, 0, 0.3f, 0.3f, "Bullet", true, Bullets);
		rocket.AddComponent<Rigidbody2D> ().gravityScale = 0;
		hero.rocket = Engine.Prefab (rocket).GetComponent<Rigidbody2D> ();
		hero.mat = new Material { name = "Hit" };
		hero.deauflt = new Material { name = "Default" };
		hero.caslte = Child (ui, "CastleLabel");
		// from and to are both 1, so the castle label's alpha stays 1.
		Fade (hero.caslte, 1, 1, 1);
		// The firework starts inactive, so its components do not wake until it is shown.
		hero.firework = Hidden ("Firework");
		// The camera starts at the hero's x and y 2; CameraFollow then moves only its x.
		Make ("Main Camera", x, 2).AddComponent<CameraFollow> ().player = go.transform;
		// The ground spans x -10 to 50 (centre 20, width 60), with its top at y 0.
		Box ("Ground", 20, -0.5f, 60, 1, layer: Ground);
		return hero;
	}

	/// <summary>The first level: three chests on the way to the castle door; behind the start, the level parts.</summary>
	static void Level1 ()
	{
		GameObject ui = Level (300);
		Hero (0, ui).typePlayer = false;
		// Chests at x 3, 6 and 9, then the door at 14; all are triggers, so the hero walks through
		// them.
		foreach (float x in new[] { 3f, 6f, 9f })
			Box ("RuongVang", x, 0.5f, 0.6f, 0.6f, "RuongVang", true);
		Box ("Door", 14, 1, 1, 2, "Door", true);
		// The gate stands where the door is, and its Animator is what DoorHandle drives.
		Make ("Gate", 14, 1).AddComponent<Animator> ().gameObject.AddComponent<DoorHandle> ();
		Box ("FallingPlatform", -6, 3, 2, 0.4f).AddComponent<FallingPlatform> ().downTime = 1;
		GameObject obstacle = Make ("Obstacle", -10, 0.6f);
		obstacle.AddComponent<ObstaclesControl> ();
		Child (obstacle, "frontCheck1", -0.5f, -0.5f);
		Child (obstacle, "frontCheck2", 0.5f, 0.5f);
		// The pool is given a coin prefab kept out of the scene, and an amount of 2.
		ObjectPool pool = Make ("Pool", -14, 1).AddComponent<ObjectPool> ();
		pool.prefabObj = Engine.Prefab (Make ("Coin"));
		pool.amountObj = 2;
		GameObject torch = Make ("Torch", -3, 1);
		torch.AddComponent<Animator> ();
		torch.AddComponent<AnimatorHandle> ().distance = 5;
		Box ("LightMark", -18, 0.6f, 1, 1, trigger: true).AddComponent<Animator> ().gameObject.AddComponent<LightMark> ();
		DemoScroll demo = Make ("DemoScroll").AddComponent<DemoScroll> ();
		demo.scroll = Make ("Scroll");
	}

	/// <summary>The runner: ground, a pool of water in a gap, more ground and the flag.</summary>
	static void Runner ()
	{
		Level (300);
		// The collider is 1 high and centred at y 0.5, so its bottom sits on the ground top at 0.
		GameObject go = Box ("Player", 0, 0.5f, 0.8f, 1, "Player", layer: Player);
		go.AddComponent<Animator> ();
		go.AddComponent<Rigidbody2D> ();
		Players runner = go.AddComponent<Players> ();
		runner.movementSpeed = 3;
		runner.groundCheck = Child (go, "groundCheck", 0, -0.55f).transform;
		// The ground spans x -7 to 11 and 13 to 77. The water fills the 2-wide gap between x 11
		// and 13, from y -2 to -1, on layer 4.
		Box ("Ground", 2, -0.5f, 18, 1, layer: Ground);
		Box ("Ground", 45, -0.5f, 64, 1, layer: Ground);
		Box ("Water", 12, -1.5f, 2, 1, "Water", true, 4);
		// The flag trigger is at x 30, past the gap.
		Box ("Flag", 30, 1, 0.5f, 2, "Flag", true);
	}

	/// <summary>Boss 1, the flying witch, after the story intro (build index 4: the buttons wait for the intro).</summary>
	static void Boss1 ()
	{
		GameObject ui = Level (300);
		PlayerControl hero = Hero (0, ui);
		hero.typePlayer = false;
		hero.gameObject.AddComponent<AttackPlayer> ();
		// Story1 fades out over 2 seconds and Intro over 4; Story2 starts hidden.
		IntroStoryUI intro = Make ("IntroStory").AddComponent<IntroStoryUI> ();
		intro.story1 = Child (ui, "Story1");
		Fade (intro.story1, 1, 0, 2);
		intro.story2 = Hidden ("Story2");
		intro.intro = Child (ui, "Intro");
		Fade (intro.intro, 1, 0, 4);
		// Level made Alpha under UIRoot, so Find returns that object.
		intro.alpha = GameObject.Find ("Alpha");
		intro.skip = Child (ui, "Skip");
		// The boss floats at (8, 4) with no gravity, and its collider is a trigger.
		GameObject go = Box ("Boss", 8, 4, 1.5f, 1.5f, "Boss", true);
		go.AddComponent<Animator> ();
		go.AddComponent<SpriteRenderer> ();
		go.AddComponent<Rigidbody2D> ().gravityScale = 0;
		AIBoss ai = go.AddComponent<AIBoss> ();
		ai.speed = 0.5f;
		ai.rateShoot = 1;
		ai.players = hero.gameObject;
		ai.posShoot = Child (go, "posShoot", 0, -1);
		// Fire is a gravity-free prefab tagged bulletBoss that the boss clones to shoot.
		GameObject fire = Box ("Fire", 0, 0, 0.3f, 0.3f, "bulletBoss", true);
		fire.AddComponent<Rigidbody2D> ().gravityScale = 0;
		ai.bullet = Engine.Prefab (fire).GetComponent<Rigidbody2D> ();
		Ending (go.AddComponent<BossControler> (), ui);
	}

	/// <summary>Boss 2, walking between two HitCheck markers, seeing the hero with its ray.</summary>
	static void Boss2 ()
	{
		GameObject ui = Level (300);
		PlayerControl hero = Hero (0, ui);
		GameObject body = Child (hero.gameObject, "Body");
		// Body, tagged Player1, and Sword, tagged Attack, are trigger children; the sword starts
		// inactive, 0.8 ahead of the hero.
		body.tag = "Player1";
		body.AddComponent<BoxCollider2D> ().isTrigger = true;
		GameObject sword = Child (hero.gameObject, "Sword", 0.8f, 0);
		sword.tag = "Attack";
		sword.AddComponent<BoxCollider2D> ().isTrigger = true;
		sword.SetActive (false);
		GameObject go = Box ("Boss2", 10, 1, 1.5f, 2, "Boss2");
		go.AddComponent<Animator> ();
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "Nghi_0" };
		go.AddComponent<Rigidbody2D> ();
		BossControler2 boss = go.AddComponent<BossControler2> ();
		// 1 << 8 = 256 limits the boss's ray to the Player layer.
		boss.collisionMask = 1 << Player;
		boss.distanceX = 15;
		boss.distanceY = 2;
		boss.start = Child (go, "start").transform;
		Ending (boss, ui);
		// HitCheck markers at x -3 and 17, with the boss starting at 10 between them.
		Box ("HitCheck", -3, 1, 0.5f, 2, "HitCheck", true);
		Box ("HitCheck", 17, 1, 0.5f, 2, "HitCheck", true);
		Box ("CheckRay", 2, 1, 0.5f, 2, trigger: true).AddComponent<CheckRay> ();
	}

	/// <summary>A boss's hit materials and the ending objects: the end screen, the interface and the closing intro.</summary>
	static void Ending (MonoBehaviour boss, GameObject ui)
	{
		// Two passes: Material fields get empty named materials first, then GameObject fields get
		// new hidden objects. A field named UIRoot gets the level's interface instead.
		Fill (boss, name => new Material { name = name });
		Fill (boss, name => name == "UIRoot" ? ui : Hidden (name));
	}

	static GameObject Hidden (string name)
	{
		// Made inactive, so its components are not woken until it is activated.
		GameObject go = Make (name);
		go.SetActive (false);
		return go;
	}
}
