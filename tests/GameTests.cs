/*
 * Plays the scene that Program.BuildScene makes, one Engine.Step per frame, and checks menus,
 * movement, shots, hits, lightning, screen shake and scoring by exact numbers. xUnit makes a new
 * instance for each test, so the field initializer rebuilds the scene and resets Engine's static
 * state every time; because that state is static, parallel runs are turned off. Helpers hold keys
 * for some frames, wait on a condition, or read scripts through tags. A key counts as pressed only
 * after a frame in which it was not held, so repeated presses need a free frame between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the start program's scene and plays it with held keys, one frame at a time.
/// </summary>
public class GameTests
{
	readonly MenuScript menu = Program.BuildScene();
	/// <summary>
	/// These look objects up by tag on each read, and FindWithTag sees only active objects.
	/// </summary>
	GunScript gun => GameObject.FindWithTag("MainCamera").GetComponent<GunScript>();
	HealthManagerScript health => menu.healthManager.GetComponent<HealthManagerScript>();
	ScoreBoardScript scoreBoard => GameObject.FindWithTag("ScoreBoardManager").GetComponent<ScoreBoardScript>();
	Transform camera => GameObject.FindWithTag("MainCamera").transform;
	/// <summary>
	/// eulerAngles reads the local z angle back in 0..360, so player 2's -3 shows as 357.
	/// </summary>
	float p1GunAngle => gun.p1gunPivot.transform.localRotation.eulerAngles.z;
	float p2GunAngle => gun.p2gunPivot.transform.localRotation.eulerAngles.z;

	/// <summary>
	/// Each frame holds the same keys, so a key is pressed only in the first frame: Play(5,
	/// KeyCode.S) fires once.
	/// </summary>
	static void Play(int frames, params KeyCode[] held)
	{
		for (int frame = 0; frame < frames; frame++) Engine.Step(held);
	}

	static void PlayUntil(Func<bool> done)
	{
		// done is checked before each frame, so nothing plays if it already holds. Past 600
		// frames, ten seconds at 60 per second, the test fails.
		for (int frame = 0; !done(); frame++)
		{
			Assert.True(frame < 600, "waited too long");
			Play(1);
		}
	}

	/// <summary>Space on the main menu, then READY and GO, until the guns sweep.</summary>
	void StartMatch()
	{
		Play(1, KeyCode.Space);
		// Space lands in the first frame, where Start runs before Update. READY then lasts 30
		// frames and GO 30, so after these 60 the gun is enabled.
		Play(60);
	}

	/// <summary>Waits until player 1's gun stands at angle, then presses keys; both guns move 2 degrees in that frame.</summary>
	void PressAt(float angle, params KeyCode[] keys)
	{
		// The comparison is exact, and the guns sweep in steps of 2 between 1 and 89. Only odd
		// angles in that range are reached; any other runs into the 600-frame limit.
		PlayUntil(() => p1GunAngle == angle);
		Play(1, keys);
	}

	/// <summary>Fires at 45 degrees, where a shot comes down on the other player, until the victim falls.</summary>
	void KnockOut(Func<int> victimHealth, KeyCode fire)
	{
		while (victimHealth() > 0)
		{
			// Waiting for 43 makes each shot a 45-degree one. The wait also ends when a shot
			// already in flight takes the last pip, and the loop then stops.
			PlayUntil(() => p1GunAngle == 43 || victimHealth() == 0);
			Play(1, fire);
		}
	}

	/// <summary>Both players' shots at index, fired in one frame: mirrored angles, the same height and speed.</summary>
	(BulletScript, BulletScript) AssertShots(int index, float p1Angle, float height, float speed)
	{
		BulletScript p1Shot = gun.p1BulletList[index].GetComponent<BulletScript>();
		BulletScript p2Shot = gun.p2BulletList[index].GetComponent<BulletScript>();
		// Index follows firing order. A shot records the gun's angle after its 2-degree move in
		// the firing frame, and player 2's angle mirrors player 1's: a press at 43 gives 45 and
		// 315.
		Assert.Equal((p1Angle, 360 - p1Angle), (p1Shot.p1gunAngle, p2Shot.p2gunAngle));
		foreach (BulletScript shot in new[] { p1Shot, p2Shot })
		{
			Assert.Equal(height, shot.ampModifier, 4);
			Assert.Equal(speed, shot.xModifier, 4);
		}
		return (p1Shot, p2Shot);
	}

	static T Find<T>(string tag) => GameObject.FindWithTag(tag).GetComponent<T>();
	/// <summary>
	/// A destroyed shot leaves Engine.objects at the end of its frame, but its transform can still
	/// be read.
	/// </summary>
	static bool IsLive(GameObject shot) => UnityEngine.Object.FindObjectsOfType<BulletScript>().Any(b => b.gameObject == shot);

	[Fact]
	public void SpaceStartsAMatchWithReadyThenGoThenGuns()
	{
		Play(1, KeyCode.Space);
		Assert.False(menu.mainMenu.activeSelf);
		Assert.True(menu.player1.activeSelf && menu.player2.activeSelf);
		Assert.Equal(10, health.p1HealthList.Concat(health.p2HealthList).Count(pip => pip.activeInHierarchy));
		Assert.Contains("gameMusic", Engine.TakeSounds());
		Assert.True(scoreBoard.scoreObject.activeSelf);
		Assert.Equal("0 - 0", $"{scoreBoard.player1ScoreText.text} {scoreBoard.dash.text} {scoreBoard.player2ScoreText.text}");
		Assert.True(menu.readyMenu.activeSelf);

		// The players already move during READY: 29 frames of D take player 1 right of -2.
		Play(29, KeyCode.D);
		Assert.True(menu.readyMenu.activeSelf);
		Assert.True(menu.player1.transform.position.x > -2);
		Play(1);
		Assert.False(menu.readyMenu.activeSelf);
		Assert.True(menu.goMenu.activeSelf);
		Play(29);
		Assert.False(gun.enabled);
		// GO ends 60 frames after Space and enables the gun; one press of S then fires a single
		// shot.
		Play(1);
		Assert.False(menu.goMenu.activeSelf);
		Assert.True(gun.enabled);
		Play(1, KeyCode.S);
		Assert.Single(gun.p1BulletList);
	}

	[Fact]
	public void F1ShowsHelpAndEscapeGivesTheMainMenuItsKeysBack()
	{
		Play(1, KeyCode.F1);
		Assert.True(menu.helpMenu.activeSelf);
		Play(1);
		// Escape with help shown hides it without quitting, and the Space that follows starts a
		// match.
		Play(1, KeyCode.Escape);
		Assert.False(menu.helpMenu.activeSelf);
		Assert.False(Engine.quitRequested);
		Play(1, KeyCode.Space);
		Assert.True(menu.readyMenu.activeSelf);
	}

	[Fact]
	public void ReturnOrKeypadEnterShowsCreditsAndEscapeHidesThem()
	{
		Play(1, KeyCode.Return);
		Assert.True(menu.creditsMenu.activeSelf);
		Play(1, KeyCode.Escape);
		Assert.False(menu.creditsMenu.activeSelf);
		Play(1, KeyCode.KeypadEnter);
		Assert.True(menu.creditsMenu.activeSelf);
	}

	[Fact]
	public void EscapeOnTheMainMenuQuits()
	{
		// One empty frame first, so the main menu is up before Escape.
		Play(1);
		Assert.False(Engine.quitRequested);
		Play(1, KeyCode.Escape);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void PlayersSpeedUpSlowDownAndTheirTrailsFollow()
	{
		StartMatch();
		Player1MovementScript p1 = menu.player1.GetComponent<Player1MovementScript>();
		Player2MovementScript p2 = menu.player2.GetComponent<Player2MovementScript>();
		// 20 frames at 0.004 per frame give 0.08; player 2 goes left, so its velocity is negative.
		Play(20, KeyCode.D, KeyCode.LeftArrow);
		Assert.Equal(0.08f, p1.velocity, 4);
		Assert.Equal(-0.08f, p2.velocity, 4);
		Assert.Equal("Player1RightAnimation", menu.player1.GetComponent<Animator>().currentState);
		Assert.Equal("Player2LeftAnimation", menu.player2.GetComponent<Animator>().currentState);
		Assert.Equal(menu.player1.transform.position.x, GameObject.FindWithTag("P1SmokeTrail").transform.position.x);
		Assert.Equal(menu.player2.transform.position.x, GameObject.FindWithTag("P2SmokeTrail").transform.position.x);

		// Once released, speed falls by the same 0.004 per frame: 0.04 after 10 frames, 0 after
		// 20.
		Play(10);
		Assert.Equal(0.04f, p1.velocity, 4);
		Play(10);
		Assert.Equal(0, p1.velocity);
		Assert.Equal(0, p2.velocity);
		Assert.Equal("Player1IdleAnimation", menu.player1.GetComponent<Animator>().currentState);
		Assert.Equal("Player2IdleAnimation", menu.player2.GetComponent<Animator>().currentState);
		Play(1, KeyCode.A, KeyCode.RightArrow);
		Assert.Equal("Player1LeftAnimation", menu.player1.GetComponent<Animator>().currentState);
		Assert.Equal("Player2RightAnimation", menu.player2.GetComponent<Animator>().currentState);
	}

	[Fact]
	public void MovementStopsAtTopSpeedTheEdgesAndTheCentreLine()
	{
		StartMatch();
		// At 0.004 per frame up to 0.1, thirty frames carry player 2 well past 2.88, so it ends
		// pinned at that edge.
		Play(30, KeyCode.D, KeyCode.RightArrow);
		Assert.Equal(0.1f, menu.player1.GetComponent<Player1MovementScript>().velocity, 4);
		Assert.Equal(2.88f, menu.player2.transform.position.x);
		Play(20, KeyCode.D);
		Assert.Equal(0, menu.player1.transform.position.x);
		// Holding left, player 1 reaches the edge at -2.88 and player 2 stops at the centre line.
		Play(60, KeyCode.A, KeyCode.LeftArrow);
		Assert.Equal(-2.88f, menu.player1.transform.position.x);
		Assert.Equal(0, menu.player2.transform.position.x);
	}

	[Fact]
	public void TouchingPlayersPushEachOtherAwayWithParticlesAndSound()
	{
		StartMatch();
		Player1MovementScript p1 = menu.player1.GetComponent<Player1MovementScript>();
		Player2MovementScript p2 = menu.player2.GetComponent<Player2MovementScript>();
		Engine.TakeSounds();
		bool p1Pushed = false, p2Pushed = false;
		for (int frame = 0; frame < 40; frame++)
		{
			Play(1, KeyCode.D, KeyCode.LeftArrow);
			// A push shows as a velocity turning away from the other player at some frame.
			p1Pushed |= p1.velocity < 0;
			p2Pushed |= p2.velocity > 0;
		}
		Assert.True(p1Pushed && p2Pushed);
		// A gap of at least 0.5, one box width, means the boxes no longer overlap.
		Assert.True(menu.player2.transform.position.x - menu.player1.transform.position.x >= 0.5f);

		List<string> bumps = Engine.TakeSounds();
		Assert.NotEmpty(bumps);
		Assert.All(bumps, clip => Assert.Matches("^bump[123]Clip$", clip));
		// Each bump sound comes with 2 particles.
		Assert.Equal(2 * bumps.Count, Find<ParticleSystem>("BumpParticleSystem").particleCount);
		Assert.InRange(Find<BumpParticleSystemScript>("BumpParticleSystem").pitchRand, 0.5f, 1.5f);
	}

	[Fact]
	public void GunsSweepAndFireAtMostThreeLiveShotsEach()
	{
		StartMatch();
		List<float> p1Angles = new List<float>(), p2Angles = new List<float>();
		// 100 frames span more than one 44-step sweep from 1 to 89, so both ends show up.
		for (int frame = 0; frame < 100; frame++)
		{
			Play(1);
			p1Angles.Add(p1GunAngle);
			p2Angles.Add(p2GunAngle);
		}
		Assert.Equal((1f, 89f), (p1Angles.Min(), p1Angles.Max()));
		Assert.Equal((271f, 359f), (p2Angles.Min(), p2Angles.Max()));

		Engine.TakeSounds();
		Play(5, KeyCode.S);
		GameObject oldest = Assert.Single(gun.p1BulletList);
		Assert.Matches("^shoot[123]Clip$", Assert.Single(Engine.TakeSounds()));
		Assert.InRange(gun.randPitch, 0.8f, 1.2f);
		// A free frame before each press makes three more presses, four shots in all. The list
		// keeps three, and the oldest is destroyed in that same frame.
		foreach (KeyCode key in new[] { KeyCode.W, KeyCode.S, KeyCode.W })
		{
			Play(1);
			Play(1, key);
		}
		Assert.Equal(3, gun.p1BulletList.Count);
		Assert.DoesNotContain(oldest, gun.p1BulletList);
		Assert.False(IsLive(oldest));

		Play(1, KeyCode.UpArrow);
		Play(1);
		Play(1, KeyCode.DownArrow);
		Assert.Equal(2, gun.p2BulletList.Count);
		Assert.False(gun.p2BulletList[0].GetComponent<BulletScript>().isP1Bullet);
	}

	[Fact]
	public void AShotAtFortyFiveDegreesFollowsASineOfHeightOneAndAHalf()
	{
		StartMatch();
		PressAt(43, KeyCode.S, KeyCode.UpArrow);
		// In its firing frame the shot sits at the spawn, x -2, since position ignores the pivot's
		// rotation. Its script first runs the next frame.
		Assert.Equal(gun.p1Spawn.transform.position.x, gun.p1BulletList[0].transform.position.x);
		Play(1);
		(BulletScript p1Shot, BulletScript p2Shot) = AssertShots(0, 45, 1.5f, 0.06f);

		// The shot's box is off through the 13th frame after firing and on in the 14th.
		Play(12);
		Assert.False(p1Shot.GetComponentInChildren<BoxCollider2D>().enabled);
		Play(1);
		Assert.True(p1Shot.GetComponentInChildren<BoxCollider2D>().enabled);
		// After 31 frames each shot has moved 31 × 0.06 = 1.86 from x ±2 and stands at its top
		// height of 1.5.
		Play(17);
		Assert.Equal(-2 + 31 * 0.06f, p1Shot.transform.position.x, 3);
		Assert.Equal(2 - 31 * 0.06f, p2Shot.transform.position.x, 3);
		Assert.Equal(1.5f, p1Shot.transform.position.y, 2);
		Assert.Equal(1.5f, p2Shot.transform.position.y, 2);
	}

	[Fact]
	public void TheHeightAndSpeedBucketsReachBothEndsOfTheSweepForBothPlayers()
	{
		StartMatch();
		// A press at 87 while rising records 89, the high, slow end. Waiting next for 3 catches
		// the falling sweep, which records 1, the low, fast end.
		PressAt(87, KeyCode.S, KeyCode.UpArrow);
		Play(1);
		AssertShots(0, 89, 2f, 0.01f);
		PressAt(3, KeyCode.S, KeyCode.UpArrow);
		Play(1);
		AssertShots(1, 1, 1.1f, 0.1f);
	}

	[Fact]
	public void AShotThatComesDownOnAPlayerCostsAPip()
	{
		StartMatch();
		PressAt(43, KeyCode.S);
		GameObject shot = gun.p1BulletList[0];
		Engine.TakeSounds();
		PlayUntil(() => health.p2Health < 5);
		Assert.Equal(4, health.p2Health);
		// The fifth pip, index 4, goes first.
		Assert.False(health.p2HealthList[4].activeInHierarchy);
		Assert.True(health.p2HealthList[3].activeInHierarchy);
		Assert.Matches("^hurt[123]Clip$", Assert.Single(Engine.TakeSounds()));
		Assert.InRange(health.randPitch, 0.8f, 1.2f);
		// Seven sparks appear in the shooter's colour and none in the victim's.
		Assert.Equal(7, Find<ParticleSystem>("P1SparkParticle").particleCount);
		// The spark is placed at the hit, before the shot's last move of 0.06.
		Assert.Equal(shot.transform.position.x - 0.06f, GameObject.FindWithTag("P1SparkParticle").transform.position.x, 4);
		Assert.Equal(0, Find<ParticleSystem>("P2SparkParticle").particleCount);
		// The hit takes the shot off the list, but its object goes only one frame later.
		Assert.Empty(gun.p1BulletList);
		Play(1);
		Assert.False(IsLive(shot));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AShotPastTheEdgeWrapsAroundAndHurtsItsShooter(bool isPlayer1)
	{
		StartMatch();
		PressAt(3, isPlayer1 ? KeyCode.S : KeyCode.UpArrow);
		GameObject shot = (isPlayer1 ? gun.p1BulletList : gun.p2BulletList)[0];
		// side turns x into forward distance for either shooter, so the loop runs until the shot
		// stops moving forward.
		float side = isPlayer1 ? 1 : -1, before;
		do
		{
			before = shot.transform.position.x * side;
			Play(1);
		}
		while (shot.transform.position.x * side > before);
		Assert.InRange(before, 3.42f, 3.52f);
		// The next frame puts the shot at the mirror point one 0.1 step on: 3.45 becomes -3.55.
		Assert.Equal(-(before + 0.1f), shot.transform.position.x * side, 3);

		// Once wrapped, the shot comes down on its own shooter while the other keeps 5 pips.
		PlayUntil(() => !IsLive(shot));
		Assert.Equal(4, isPlayer1 ? health.p1Health : health.p2Health);
		Assert.Equal(5, isPlayer1 ? health.p2Health : health.p1Health);
		Assert.Equal(7, Find<ParticleSystem>(isPlayer1 ? "P1SparkParticle" : "P2SparkParticle").particleCount);
	}

	[Fact]
	public void ClashingShotsCallDownLightningThatHurtsWhoItTouches()
	{
		// These are the same 61 frames as StartMatch, but 20 of them bring the players toward each
		// other.
		Play(1, KeyCode.Space);
		Play(20, KeyCode.D, KeyCode.LeftArrow);
		Play(40);
		PressAt(75, KeyCode.S, KeyCode.UpArrow);
		GameObject p1Shot = gun.p1BulletList[0], p2Shot = gun.p2BulletList[0];
		Engine.TakeSounds();
		// The wait runs until the two shots meet. Both are then gone, each colour shows 7 sparks,
		// and the camera shakes.
		PlayUntil(() => UnityEngine.Object.FindObjectsOfType<LightningScript>().Any());
		Assert.Empty(gun.p1BulletList);
		Assert.Empty(gun.p2BulletList);
		Assert.False(IsLive(p1Shot) || IsLive(p2Shot));
		Assert.Equal(7, Find<ParticleSystem>("P1SparkParticle").particleCount);
		Assert.Equal(7, Find<ParticleSystem>("P2SparkParticle").particleCount);
		Assert.True(camera.GetComponent<ScreenShakeScript>().isShaking);

		LightningScript strike = UnityEngine.Object.FindObjectsOfType<LightningScript>().Single();
		Assert.Equal((p1Shot.transform.position.x + p2Shot.transform.position.x) / 2, strike.transform.position.x, 4);
		Assert.Equal(0, strike.transform.position.y);
		// In the strike's first running frame, its 10-tall box touches both players: one explosion
		// clip and one pip each.
		Play(1);
		Assert.Matches("^explosion[123]Clip$", Engine.TakeSounds().Single(clip => clip.StartsWith("explosion")));
		Assert.Equal((4, 4), (health.p1Health, health.p2Health));
		// The strike is still there 29 frames after it appeared and gone within two more, having
		// hurt each player once.
		Play(28);
		Assert.Contains(strike, UnityEngine.Object.FindObjectsOfType<LightningScript>());
		Play(2);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<LightningScript>());
		Assert.Equal((4, 4), (health.p1Health, health.p2Health));
	}

	[Fact]
	public void AShakeJittersTheCameraSidewaysThenRestsIt()
	{
		StartMatch();
		PressAt(43, KeyCode.S, KeyCode.UpArrow);
		PlayUntil(() => camera.GetComponent<ScreenShakeScript>().isShaking);
		List<float> xs = new List<float>();
		// The loop stops early if the shake ends, so the count of 29 shows its length from the
		// first frame it is seen.
		for (int frame = 0; frame < 29 && camera.GetComponent<ScreenShakeScript>().isShaking; frame++)
		{
			xs.Add(camera.position.x);
			Assert.Equal(0, camera.position.y);
			Play(1);
		}
		Assert.Equal(29, xs.Count);
		Assert.All(xs, x => Assert.InRange(x, -0.4f, 0.4f));
		Assert.Contains(xs, x => x != 0);
		Assert.False(camera.GetComponent<ScreenShakeScript>().isShaking);
		Assert.Equal((0f, 0f, -10f), (camera.position.x, camera.position.y, camera.position.z));
	}

	[Fact]
	public void ALastPipGoneScoresForTheOtherAndShowsThePerfectScreen()
	{
		StartMatch();
		// Player 1 keeps every pip, so the win is perfect.
		KnockOut(() => health.p2Health, KeyCode.S);
		Assert.Equal("1", scoreBoard.player1ScoreText.text);
		Assert.Equal("0", scoreBoard.player2ScoreText.text);
		Assert.True(camera.GetComponent<ScreenShakeScript>().isShaking);
		Assert.False(menu.player2.activeSelf);
		foreach (string burst in new[] { "P2BulletParticle", "P2SmokeParticle" })
		{
			Assert.Equal(7, Find<ParticleSystem>(burst).particleCount);
			// The bursts sit where player 2 was knocked out.
			Assert.Equal(menu.player2.transform.position.x, GameObject.FindWithTag(burst).transform.position.x);
		}
		Assert.Empty(gun.p1BulletList);
		Assert.False(gun.enabled);
		Play(1);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<BulletScript>());

		// The result screen is not up 27 frames after the knockout frame but is by 29.
		Play(26);
		Assert.False(menu.p1PerfectMenu.activeSelf);
		Play(2);
		Assert.True(menu.p1PerfectMenu.activeSelf);
		Assert.False(menu.p1WinMenu.activeSelf);
	}

	[Fact]
	public void AWinnerWhoLostAPipGetsTheWinScreen()
	{
		StartMatch();
		// Player 2's hit costs player 1 a pip first, so player 1's win is not perfect.
		PressAt(43, KeyCode.UpArrow);
		PlayUntil(() => health.p1Health == 4);
		KnockOut(() => health.p2Health, KeyCode.S);
		Play(30);
		Assert.True(menu.p1WinMenu.activeSelf);
		Assert.False(menu.p1PerfectMenu.activeSelf);
	}

	[Fact]
	public void AfterAMatchSpaceKeepsTheScoresAndEscapeClearsThem()
	{
		Play(1, KeyCode.Space);
		// This is again 61 frames, with player 1 nudged left by three frames of A.
		Play(3, KeyCode.A);
		Play(57);
		KnockOut(() => health.p1Health, KeyCode.UpArrow);
		Play(30);
		Assert.True(menu.p2PerfectMenu.activeSelf);

		// Space on the result screen starts another round: scores kept, players and pips back,
		// start positions and angles restored, and guns working 60 frames later.
		Play(1, KeyCode.Space);
		Assert.False(menu.p2PerfectMenu.activeSelf);
		Assert.True(menu.readyMenu.activeSelf);
		Assert.Equal(("0", "1"), (scoreBoard.player1ScoreText.text, scoreBoard.player2ScoreText.text));
		Assert.True(menu.player1.activeSelf && menu.player2.activeSelf);
		Assert.Equal(10, health.p1HealthList.Concat(health.p2HealthList).Count(pip => pip.activeInHierarchy));
		Assert.Equal((-2f, 2f), (menu.player1.transform.position.x, menu.player2.transform.position.x));
		Assert.Equal((3f, 357f), (p1GunAngle, p2GunAngle));
		Play(60);
		Assert.True(gun.enabled);

		KnockOut(() => health.p2Health, KeyCode.S);
		Play(30);
		Assert.Equal(("1", "1"), (scoreBoard.player1ScoreText.text, scoreBoard.player2ScoreText.text));
		Engine.TakeSounds();
		// Escape on the result screen goes to the main menu with its music, clears and hides the
		// scores, hides players and health, refills health, and does not quit.
		Play(1, KeyCode.Escape);
		Assert.True(menu.mainMenu.activeSelf);
		Assert.False(menu.p1PerfectMenu.activeSelf);
		Assert.Equal(MENU.MAIN, menu.menuState);
		Assert.Contains("mainMenuMusic", Engine.TakeSounds());
		Assert.Equal(("0", "0"), (scoreBoard.player1ScoreText.text, scoreBoard.player2ScoreText.text));
		Assert.False(scoreBoard.scoreObject.activeSelf);
		Assert.False(menu.player1.activeSelf || menu.player2.activeSelf || menu.healthManager.activeSelf);
		Assert.Equal(5, health.p1Health);
		Assert.False(Engine.quitRequested);
	}

	[Fact]
	public void TheScoreSitsAboveTheBottomEdgeAndIsHiddenUntilAMatch()
	{
		// After one frame the labels stand at y -490, 50 above -540, which is half of
		// Screen.height 1080.
		Play(1);
		Assert.Equal((-80f, -490f), (scoreBoard.player1ScoreText.rectTransform.anchoredPosition.x, scoreBoard.player1ScoreText.rectTransform.anchoredPosition.y));
		Assert.Equal((0f, -490f), (scoreBoard.dash.rectTransform.anchoredPosition.x, scoreBoard.dash.rectTransform.anchoredPosition.y));
		Assert.Equal((80f, -490f), (scoreBoard.player2ScoreText.rectTransform.anchoredPosition.x, scoreBoard.player2ScoreText.rectTransform.anchoredPosition.y));
		Assert.False(scoreBoard.scoreObject.activeSelf);
	}
}
