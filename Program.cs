// The start: builds the game's scene in code, sets what Unity's Inspector would, then plays one step
// for each line typed on standard input and prints what the screen shows after it.
// Art and sound are blank placeholders named after the fields that hold them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns each line of standard input into Engine.Step calls on the scene that BuildScene made and
/// prints one summary from Describe. The tests reuse BuildScene, so both run the same scene.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each line: the KeyCode names of the keys held, then optionally a number of frames (1 if none).
	/// </summary>
	public static void Main()
	{
		// With the invariant culture, the "0.00" formats always print a dot, and int.TryParse
		// reads the frame count the same way on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		MenuScript menu = BuildScene();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries makes runs of spaces harmless. An empty line yields no words, so
			// it plays one frame with nothing held.
			List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
			int frames = 1;
			// Only the last word may be the count: "D LeftArrow 20" holds D and LeftArrow for 20
			// frames, while "20 D" reports 20 as an unknown key. A count of zero or less plays no
			// frame but still prints the screen.
			if (words.Count > 0 && int.TryParse(words[^1], out int count))
			{
				frames = count;
				words.RemoveAt(words.Count - 1);
			}
			// Matching against the enum's names turns away numeric words such as "3", which
			// Enum.Parse would accept as a key, and turns a misspelt name into a message instead
			// of an exception.
			string unknown = words.FirstOrDefault(w => !Enum.GetNames<KeyCode>().Contains(w));
			if (unknown != null)
			{
				Console.WriteLine("unknown key: " + unknown);
				// The whole line is dropped: no frame is played.
				continue;
			}
			// The same array is held for every frame of the line. Engine.Step counts a key as
			// pressed only when it was not held the frame before, so "Space 10" presses Space
			// once.
			KeyCode[] held = words.Select(Enum.Parse<KeyCode>).ToArray();
			// Stepping stops as soon as a script calls Application.Quit, so "Escape 5" on the main
			// menu plays one frame and ends without a summary.
			for (int i = 0; i < frames && !Engine.quitRequested; i++) Engine.Step(held);
			if (Engine.quitRequested)
			{
				Console.WriteLine("the game quit");
				return;
			}
			Console.WriteLine(Describe(menu));
		}
	}

	/// <summary>The frame, screens, players, score, shots, lightning, camera and sounds, on one line.</summary>
	public static string Describe(MenuScript menu)
	{
		List<string> parts = new List<string> { "frame " + Engine.frameCount };
		GameObject[] screens = { menu.mainMenu, menu.helpMenu, menu.creditsMenu, menu.readyMenu, menu.goMenu,
			menu.p1WinMenu, menu.p1PerfectMenu, menu.p2WinMenu, menu.p2PerfectMenu };
		// activeSelf is read, so each screen counts by its own flag; with none shown the list
		// reads "none".
		parts.Add("screens: " + string.Join(" ", screens.Where(s => s.activeSelf).Select(s => s.name).DefaultIfEmpty("none")));
		HealthManagerScript health = menu.healthManager.GetComponent<HealthManagerScript>();
		// Each player is paired with its own pip list. A hidden player, such as one knocked out,
		// is left out, and an Animator that has played no state shows "-".
		foreach ((GameObject player, List<GameObject> pips) in new[] { (menu.player1, health.p1HealthList), (menu.player2, health.p2HealthList) })
		{
			if (player.activeInHierarchy)
				parts.Add($"{player.name} x {player.transform.position.x:0.00} {player.GetComponent<Animator>().currentState ?? "-"} pips {pips.Count(p => p.activeInHierarchy)}");
		}
		ScoreBoardScript score = GameObject.FindWithTag("ScoreBoardManager").GetComponent<ScoreBoardScript>();
		if (score.scoreObject.activeSelf)
			parts.Add($"score {score.player1ScoreText.text} {score.dash.text} {score.player2ScoreText.text}");
		// FindObjectsOfType sees only live objects, so the prefabs taken out by MakePrefab are
		// never listed, only their clones.
		foreach (BulletScript shot in UnityEngine.Object.FindObjectsOfType<BulletScript>())
			parts.Add($"shot {(shot.isP1Bullet ? "P1" : "P2")} ({shot.transform.position.x:0.00}, {shot.transform.position.y:0.00})");
		foreach (LightningScript strike in UnityEngine.Object.FindObjectsOfType<LightningScript>())
			parts.Add($"lightning x {strike.transform.position.x:0.00}");
		parts.Add($"camera x {GameObject.FindWithTag("MainCamera").transform.position.x:0.00}");
		// TakeSounds empties the log, so each clip name appears once, on the first line printed
		// after it played, however many frames ran in between.
		List<string> sounds = Engine.TakeSounds();
		if (sounds.Count > 0) parts.Add("sounds: " + string.Join(" ", sounds));
		return string.Join(" | ", parts);
	}

	/// <summary>
	/// Makes every object of the game's scene, wired as the Inspector would, in an order in which
	/// MenuScript starts last. Only the main menu is shown once the first frame has run.
	/// </summary>
	public static MenuScript BuildScene()
	{
		// Engine keeps its objects, input and frame count in static fields; Reset clears them so
		// each call, one per test, starts a fresh scene at frame 0.
		Engine.Reset();

		GameObject lightning = Make("Lightning");
		LightningScript lightningScript = lightning.AddComponent<LightningScript>();
		lightningScript.explosion1Clip = Asset<AudioClip>("explosion1Clip");
		lightningScript.explosion2Clip = Asset<AudioClip>("explosion2Clip");
		lightningScript.explosion3Clip = Asset<AudioClip>("explosion3Clip");
		lightning.AddComponent<AudioSource>();
		// The box is 0.6 wide and 10 tall around y 0, so it overlaps a player's 0.5 box when their
		// centres are less than (0.6 + 0.5) / 2 = 0.55 apart in x.
		lightning.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 10);
		Animator strikeAnimator = lightning.AddComponent<Animator>();
		strikeAnimator.eventFunction = "DestroyLightning";
		// At a Time.deltaTime of 1/60, half a second is about 30 frames after the strike's
		// Animator starts.
		strikeAnimator.eventTime = 0.5f;
		// Out of Engine.objects, the prefab neither runs nor collides; only copies made by
		// Instantiate do.
		Engine.MakePrefab(lightning);

		GameObject bullet = Make("Bullet");
		BulletScript bulletScript = bullet.AddComponent<BulletScript>();
		bulletScript.p1Trail = Asset<Texture>("p1Trail");
		bulletScript.p2Trail = Asset<Texture>("p2Trail");
		bullet.AddComponent<Animator>();
		bullet.AddComponent<SpriteRenderer>();
		// The tagged hitbox child meets a player's 0.5 box when their centres are within 0.35 on
		// both axes.
		GameObject hitbox = Make("BulletHitbox", "Bullet", bullet);
		hitbox.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		hitbox.AddComponent<BulletHitboxScript>().lightningPrefab = lightning;
		GameObject trail = Make("BulletTrail", parent: bullet);
		trail.AddComponent<ParticleSystem>();
		trail.AddComponent<ParticleSystemRenderer>();
		Engine.MakePrefab(bullet);

		GameObject camera = Make("Main Camera", "MainCamera", z: -10);
		GunScript gun = camera.AddComponent<GunScript>();
		gun.bulletPrefab = bullet;
		gun.shoot1Clip = Asset<AudioClip>("shoot1Clip");
		gun.shoot2Clip = Asset<AudioClip>("shoot2Clip");
		gun.shoot3Clip = Asset<AudioClip>("shoot3Clip");
		camera.AddComponent<ScreenShakeScript>();
		camera.AddComponent<AudioSource>();

		GameObject healthManager = Make("HealthManager", "HealthManager");
		HealthManagerScript health = healthManager.AddComponent<HealthManagerScript>();
		health.hurt1Clip = Asset<AudioClip>("hurt1Clip");
		health.hurt2Clip = Asset<AudioClip>("hurt2Clip");
		health.hurt3Clip = Asset<AudioClip>("hurt3Clip");
		healthManager.AddComponent<AudioSource>();
		// Each list holds five pips, Pip1 to Pip5 in order, all under the health manager, so
		// hiding it hides every pip.
		for (int pip = 1; pip <= 5; pip++)
		{
			health.p1HealthList.Add(Make("P1Pip" + pip, parent: healthManager));
			health.p2HealthList.Add(Make("P2Pip" + pip, parent: healthManager));
		}

		Make("SparkManager", "SparkManager").AddComponent<SparkManagerScript>();
		foreach (string particle in new[] { "P1SparkParticle", "P2SparkParticle", "P1BulletParticle", "P1SmokeParticle", "P2BulletParticle", "P2SmokeParticle" })
			Make(particle, particle).AddComponent<ParticleSystem>();

		// Player 2 mirrors player 1: x 2 against -2, and 357, which is -3 read back in 0..360,
		// against 3.
		MakePlayer<Player1MovementScript, Player1BumperScript>("Player1", "P1", -2, 3);
		MakePlayer<Player2MovementScript, Player2BumperScript>("Player2", "P2", 2, 357);
		foreach (string smokeTrail in new[] { "P1SmokeTrail", "P2SmokeTrail" })
		{
			GameObject smoke = Make(smokeTrail, smokeTrail);
			smoke.AddComponent<SmokeTrailScript>();
			smoke.AddComponent<ParticleSystem>();
			smoke.AddComponent<ParticleSystemRenderer>();
		}

		GameObject bump = Make("BumpParticleSystem", "BumpParticleSystem");
		BumpParticleSystemScript bumpScript = bump.AddComponent<BumpParticleSystemScript>();
		bumpScript.bump1Clip = Asset<AudioClip>("bump1Clip");
		bumpScript.bump2Clip = Asset<AudioClip>("bump2Clip");
		bumpScript.bump3Clip = Asset<AudioClip>("bump3Clip");
		bump.AddComponent<ParticleSystem>();
		bump.AddComponent<ParticleSystemRenderer>();
		bump.AddComponent<AudioSource>();

		ScoreBoardScript scoreBoard = Make("ScoreBoardManager", "ScoreBoardManager").AddComponent<ScoreBoardScript>();
		GameObject score = Make("Score", "Score");
		scoreBoard.player1ScoreText = Label("Player1ScoreText", "0", score);
		scoreBoard.dash = Label("Dash", "-", score);
		scoreBoard.player2ScoreText = Label("Player2ScoreText", "0", score);

		GameObject music = Make("BGMPlayer", "BGMPlayer");
		BackgroundMusicPlayerScript musicScript = music.AddComponent<BackgroundMusicPlayerScript>();
		musicScript.mainMenuMusic = Asset<AudioClip>("mainMenuMusic");
		musicScript.gameMusic = Asset<AudioClip>("gameMusic");
		music.AddComponent<AudioSource>();

		// The nine screens are bare objects, so showing one changes only its activeSelf.
		MenuScript menu = Make("MenuManager", "MenuManager").AddComponent<MenuScript>();
		menu.mainMenu = Make("MainMenu");
		menu.helpMenu = Make("HelpMenu");
		menu.creditsMenu = Make("CreditsMenu");
		menu.readyMenu = Make("ReadyMenu");
		menu.goMenu = Make("GoMenu");
		menu.p1WinMenu = Make("P1WinMenu");
		menu.p1PerfectMenu = Make("P1PerfectMenu");
		menu.p2WinMenu = Make("P2WinMenu");
		menu.p2PerfectMenu = Make("P2PerfectMenu");
		return menu;
	}

	/// <summary>A player with its gun, pivot and spawn beneath it, each tagged by its name.</summary>
	static void MakePlayer<TMovement, TBumper>(string name, string side, float x, float gunAngle)
		where TMovement : Component, new() where TBumper : Component, new()
	{
		GameObject player = Make(name, name, x: x);
		player.AddComponent<TMovement>();
		player.AddComponent<TBumper>();
		player.AddComponent<Animator>();
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		GameObject pivot = Make(side + "GunPivot", side + "GunPivot", Make(side + "Gun", side + "Gun", player));
		pivot.transform.localRotation = Quaternion.Euler(0, 0, gunAngle);
		Make(side + "GunSpawn", side + "GunSpawn", pivot);
	}

	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float z = 0)
	{
		GameObject made = new GameObject(name) { tag = tag };
		// The parent is set before the position, so x is relative to the parent. Setting it also
		// adds the object to the parent's children, which MakePrefab and Clone walk.
		made.transform.parent = parent?.transform;
		made.transform.localPosition = new Vector3(x, 0, z);
		return made;
	}

	static Text Label(string name, string text, GameObject parent)
	{
		// The Text's RectTransform is its own and separate from the object's Transform.
		Text label = Make(name, parent: parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Assets carry only a name and are never placed in the scene. AudioSource.Play logs that name,
	/// so a sound prints as its field, such as "shoot2Clip".
	/// </summary>
	static T Asset<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };
}
