/*
 * Plays the GamePlay scene through Do, Enter, EnterUntil and Bonus, checking speed, lanes, turns,
 * jumps, coins, power-ups, obstacles, deaths, revivals, pausing, the cave, objectives and the
 * trailing ghost. Without Enter no new path is laid, and the run dies at about 20 s. Tests needing
 * a second fresh scene call Engine.Reset themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The run on the GamePlay scene.
public class RunTests : Play
{
	[Fact]
	public void RunnerRunsAtTwentyOneAndSpeedsUpWhileTheLabelsAndTrackRise ()
	{
		Do ("load GamePlay", "wait 1");
		Assert.Equal (21f, Runner.runSpeed);
		Assert.Equal ("1", Text ("DistanceValueGP"));
		Assert.Equal ("30", Text ("ScoreValueGP"));
		Assert.True (Sound (12).isPlaying && Sound (12).volume > 0 && Sound (12).pitch > 0.5f);
		Do ("hit Coin", "wait 0.02");
		Assert.Equal ("1", Text ("GemsValueGP"));
		// The waits add up to about 20 s for speed 24 and about 40 s for 28. Each Enter lays more
		// path, so the run survives past 20 s.
		Do ("wait 10");
		Enter ();
		Do ("wait 9.1");
		Assert.Equal (24f, Runner.defaultRunSpeed);
		Enter ();
		Do ("wait 10");
		Enter ();
		Do ("wait 10.1");
		Assert.Equal (28f, Runner.defaultRunSpeed);
	}

	[Fact]
	public void EnteringAPieceLaysOneAheadAndTheTurnPiecesTurnThePath ()
	{
		Do ("load GamePlay", "wait 0.1");
		// Six pieces stay active. Each Enter lays one 30 units past the last piece along its
		// facing, turned right or left when that piece holds a junction, and names it in
		// Runner.next.
		GameObject oldest = Pieces () [0];
		for (int i = 0; i < 30; i++)
		{
			GameObject last = Pieces ().Last ();
			// A left junction overrides a right one, and a piece with neither goes straight on.
			Vector3 side = last.GetComponentsInChildren<Transform> ().Any (t => t.tag == "RightJunction") ? Vector3.right : Vector3.forward;
			if (last.GetComponentsInChildren<Transform> ().Any (t => t.tag == "LeftJunction")) side = Vector3.left;
			Enter ();
			GameObject laid = Pieces ().Last ();
			Assert.Equal (6, Pieces ().Length);
			Assert.Equal (laid.name, Runner.next);
			Assert.Equal (0f, Vector3.Distance (laid.transform.position - last.transform.position, last.transform.rotation * side * 30), 3);
		}
		// After 30 entries the first piece has been destroyed, so it tests false.
		Assert.False (oldest);
		// This second scene checks that hitting a straight piece again lays no more path.
		Engine.Reset ();
		Do ("load GamePlay", "wait 1", "hit Stone_Straight_01");
		GameObject[] path = Pieces ();
		Do ("hit Stone_Straight_01");
		Assert.Equal (path, Pieces ());
	}

	[Fact]
	public void TiltOnTheBroomKeepsToTheLaneOfTheEnteredPieceAlsoAfterRunAgain ()
	{
		Do ("load GamePlay", "wait 0.5");
		// First reaches a right junction, then keeps entering until the oldest piece faces
		// sideways (|x| of its forward at least 0.5). The lane check then runs off the starting
		// axis.
		EnterUntil ("RightJunction");
		while (Mathf.Abs ((Pieces () [0].transform.rotation * Vector3.forward).x) < 0.5f) Enter ();
		// Die, decline, wait for the end screen and start over, so the lane rule is checked on a
		// second run.
		Do ("hit B", "click Cancel", "wait 2.1", "click RunAgain", "wait 0.02");
		Bonus ("BroomBonus");
		Do ("hit BroomBonus");
		Enter ();
		Do ("tilt 1", "wait 1");
		Assert.InRange (Runner.transform.position.x, 2f, 2.7f);
	}

	[Fact]
	public void LeftAndRightTurnAtAJunctionAndChangeLaneOutsideOne ()
	{
		Do ("load GamePlay", "wait 2.1", "land Stone_Straight_01");
		EnterUntil ("LeftJunction");
		// Away from a junction the key only shifts one 1.5-unit lane.
		Do ("key LeftArrow");
		Assert.Equal (-1.5f, Runner.transform.position.x, 3);
		Do ("wait 0.5", "hit LeftJunction");
		Assert.Equal (270, Runner.getRunDirection ());
		Do ("wait 1.5");
		Assert.True (Camera.position.x > Runner.transform.position.x + 5);
		EnterUntil ("RightJunction");
		// A right swipe half a second after reaching the right junction turns the heading from 270
		// to 360.
		Do ("hit RightJunction", "wait 0.5", "swipe 100 0", "wait 0.05");
		Assert.Equal (360, Runner.getRunDirection ());
	}

	[Fact]
	public void TurnsHonourInputUpToAFixedTimeAroundTheJunction ()
	{
		// Each case resets the engine, reaches a left junction fresh, applies the inputs and
		// returns the heading.
		int Heading (params string[] commands)
		{
			Engine.Reset ();
			Do ("load GamePlay", "wait 2.1");
			EnterUntil ("LeftJunction");
			Do (commands);
			Do ("wait 0.05");
			return Runner.getRunDirection ();
		}
		// A swipe counts 0.6 s before the junction but not 0.8 s, and 0.7 s after it but not 0.9
		// s; 0 means no turn.
		Assert.Equal (270, Heading ("swipe -100 0", "wait 0.6", "hit LeftJunction"));
		Assert.Equal (0, Heading ("swipe -100 0", "wait 0.8", "hit LeftJunction"));
		Assert.Equal (270, Heading ("hit LeftJunction", "wait 0.7", "swipe -100 0"));
		Assert.Equal (0, Heading ("hit LeftJunction", "wait 0.9", "swipe -100 0"));
	}

	[Fact]
	public void JumpSlideAndTiltMoveTheRunner ()
	{
		Animator anim = null;
		// Each land puts the runner back on a piece, which clears Jump so the down key sets Slide
		// alone.
		Do ("load GamePlay", "wait 1", "land Stone_Straight_01", "swipe 0 100", "wait 0.05");
		anim = Get<Animator> ("User");
		Assert.True (anim.GetBool ("Jump"));
		Do ("land Stone_Straight_01", "wait 0.05", "key DownArrow", "wait 0.05");
		Assert.False (anim.GetBool ("Jump"));
		Assert.True (anim.GetBool ("Slide"));
		Do ("wait 0.7", "key UpArrow", "wait 0.05");
		Assert.False (anim.GetBool ("Slide"));
		Assert.True (anim.GetBool ("Jump"));
		// Half tilt on the ground for a second ends exactly at x = 2, while full tilt on the broom
		// stays within 2 to 2.7.
		Do ("land Stone_Straight_01", "tilt 0.5", "wait 1");
		Assert.Equal (2f, Runner.transform.position.x, 3);
	}

	[Fact]
	public void CoinsCountFillThePowerBarAndFlyToTheBagWithTheMagnet ()
	{
		Do ("load GamePlay", "wait 0.5", "hit Coin", "wait 0.5");
		Assert.Equal (2, Runner.CointCollect);
		Assert.Equal (0.04f, Get<UIScrollBar> ("Power").barSize, 3);
		Bonus ("DoubleCoinBonus");
		Do ("hit DoubleCoinBonus", "hit Coin", "wait 0.5");
		Assert.Equal (5, Runner.CointCollect);
		Bonus ("MagnetBonus");
		Do ("hit MagnetBonus", "wait 4");
		Assert.True (Runner.CointCollect > 5);
	}

	[Fact]
	public void AFullPowerBarPaysOneThousandTimesARisingMultiplier ()
	{
		Do ("load GamePlay", "wait 0.5");
		// Each time, 25 coin hits fill the bar. The first full bar pays 1000 and the second 2000,
		// and the bar empties after each.
		foreach (int pay in new [] { 1000, 2000 })
		{
			float score = Runner.GameScore;
			for (int i = 0; i < 25; i++) Do ("hit Coin");
			Assert.Equal (score + pay, Runner.GameScore);
			Assert.Equal (pay.ToString (), Text ("PowerbarScoreValue"));
			Assert.Equal (0f, Get<UIScrollBar> ("Power").barSize);
		}
	}

	[Fact]
	public void PowerUpsTakeEffectAndRemoveTheOtherBonuses ()
	{
		Do ("load GamePlay", "wait 0.5");
		string[] bonuses = { "SheildBonus", "BroomBonus", "MagnetBonus", "DoubleCoinBonus" };
		foreach (string b in bonuses) Bonus (b);
		int Count (string name) { return Engine.objects.Count (o => o.name == name); }
		int[] before = bonuses.Select (Count).ToArray ();
		Do ("hit MagnetBonus", "wait 0.02");
		Assert.True (Runner.MagnetPower && Shown ("MagnetEffect"));
		// Taking the magnet removes exactly one of each other kind: the shield, broom and
		// double-coin counts all fall by one.
		Assert.Equal (before.Take (2).Append (before [3]).Select (n => n - 1), new [] { 0, 1, 3 }.Select (i => Count (bonuses [i])));
		// The magnet is over within 7 s, the level-0 duration in
		// UserDataPricesAndDurationsFollowTheLevel.
		Do ("wait 7");
		Assert.False (Runner.MagnetPower || Shown ("MagnetEffect"));
		Do ("key X");
		Assert.True (Runner.SheildActivity && Shown ("Sheild"));
		// A pumpkin adds one to the default 5, and its effect is gone within 1.5 s.
		Do ("hit Pumpkin", "wait 0.02");
		Assert.Equal (6, Pref ("Pumpkin"));
		Assert.True (Shown ("PumpkinMagic(Clone)"));
		Do ("wait 1.5");
		Assert.False (Shown ("PumpkinMagic(Clone)"));
		// 0.02 + 1.5 + 5.5 = 7.02 s after key X, the shield is off.
		Do ("wait 5.5");
		Assert.False (Runner.SheildActivity || Shown ("Sheild"));
	}

	[Fact]
	public void BroomFliesFastUntilATurnAfterItsTimeThenGivesTwoSecondsOfSafety ()
	{
		Do ("load GamePlay", "wait 0.5");
		EnterUntil ("LeftJunction");
		Bonus ("BroomBonus");
		Do ("hit BroomBonus", "wait 0.1");
		Assert.Equal (45f, Runner.runSpeed);
		Assert.Equal (1.5f, Runner.transform.position.y);
		// On the broom B does not kill. At 7.5 s the broom still holds, waiting for a turn, which
		// ends it and restores speed 21.
		Do ("hit B", "wait 7.5");
		Assert.False (Shown ("Dead"));
		Assert.True (Runner.Witchbroom && Shown ("Broom"));
		Do ("hit LeftJunction", "wait 0.05");
		Assert.Equal (270, Runner.getRunDirection ());
		Assert.False (Runner.Witchbroom || Shown ("Broom"));
		Assert.Equal (21f, Runner.runSpeed);
		// B right after the broom ends is survived, and two seconds later it kills.
		Do ("hit B");
		Assert.False (Shown ("Dead"));
		Do ("wait 2", "hit B");
		Assert.True (Shown ("Dead"));
	}

	[Fact]
	public void DeadlyObstaclesAreSurvivedOnlyByTheRightMoveOrAProtection ()
	{
		bool Dies (string obstacle, string move)
		{
			Engine.Reset ();
			Do ("load GamePlay", "wait 1", "land Stone_Straight_01", "key " + move, "hit " + obstacle);
			return Shown ("Dead");
		}
		// B is survived by jumping or sliding but not by A. S is survived only by sliding, and J
		// by jumping or the X shield.
		Assert.True (Dies ("B", "A"));
		Assert.False (Dies ("B", "UpArrow"));
		Assert.False (Dies ("B", "DownArrow"));
		Assert.True (Dies ("S", "UpArrow"));
		Assert.False (Dies ("S", "DownArrow"));
		Assert.True (Dies ("J", "DownArrow"));
		Assert.False (Dies ("J", "UpArrow"));
		Assert.False (Dies ("J", "X"));
	}

	[Fact]
	public void AHitShakesTheCameraBringsTheGhostAndASecondHitKills ()
	{
		Do ("load GamePlay", "wait 1.5");
		Assert.Equal (0f, Camera.position.x);
		float behind = Vector3.Distance (Find ("Ghost-Cyan").transform.position, Runner.transform.position);
		// A rock moves the camera off x = 0 and sets Stumble. After a second the camera is back
		// and the ghost is over 4 units closer, and the next hit, landing on Stone, kills.
		Do ("hit Rock", "wait 0.05");
		Assert.NotEqual (0f, Camera.position.x);
		Assert.True (Get<Animator> ("User").GetBool ("Stumble"));
		Do ("wait 1");
		Assert.Equal (0f, Camera.position.x);
		Assert.True (Vector3.Distance (Find ("Ghost-Cyan").transform.position, Runner.transform.position) < behind - 4);
		Assert.False (Shown ("Dead"));
		Do ("land Stone");
		Assert.True (Shown ("Dead"));
	}

	[Fact]
	public void DeathOffersARevivalForPumpkinsThenEndsTheRunAndStoresIt ()
	{
		PlayerPrefs.SetInt ("TotalDistance", 100);
		// Death freezes time, hides the GamePlay panel and asks 5 pumpkins, all of the default 5.
		Do ("load GamePlay", "wait 1", "hit B");
		Assert.Equal (0f, Time.timeScale);
		Assert.False (Shown ("GamePlay"));
		Assert.Equal ("X 5", Text ("RevivePumpkinValue"));
		Assert.Equal ("X 5", Text ("AvailablePumpkinValue"));
		Do ("click Revive", "wait 0.02");
		Assert.False (Shown ("Dead"));
		Assert.Equal (0, Pref ("Pumpkin"));
		Assert.Equal (7f, Runner.transform.position.y);
		// Neither Dead nor GameOver is shown 1.9 s after S. 0.2 s later the final labels are set
		// and the run is added to the preset TotalDistance of 100.
		Do ("wait 2.1", "hit S", "wait 1.9");
		Assert.False (Shown ("Dead") || Shown ("GameOver"));
		Do ("wait 0.2");
		Assert.Equal (new [] { "94", "0", "2" }, new [] { "Score", "GemsValue", "DistanceValue" }.Select (Text));
		Assert.Equal (new [] { 101, 1, 94, 1 }, new [] { "TotalDistance", "LongestRun", "HighestScore", "TotalGames" }.Select (Pref));
		Assert.Contains ("Interstitial ad shown", printed.ToString ());
	}

	[Fact]
	public void EachRevivalCostsTwiceThePumpkinsOfTheLast ()
	{
		// The first revival costs 5 of the 15 pumpkins, and the next death asks 10 of the
		// remaining 10.
		PlayerPrefs.SetInt ("Pumpkin", 15);
		Do ("load GamePlay", "wait 1", "hit B", "click Revive", "wait 2.1", "hit B");
		Assert.Equal ("X 10", Text ("RevivePumpkinValue"));
		Assert.Equal ("X 10", Text ("AvailablePumpkinValue"));
	}

	[Fact]
	public void PauseResumesAfterACountdownAndEscapeAsksBeforeLeaving ()
	{
		// Pause zeroes time scale and run speed. A second click counts 3, 2, 1 a second apart,
		// then speed 21 returns.
		Do ("load GamePlay", "wait 1", "click Pause", "wait 1");
		Assert.True (Time.timeScale == 0 && Runner.runSpeed == 0 && Runner.pause);
		Do ("click Pause", "wait 0.02");
		foreach (string count in new [] { "3", "2", "1" })
		{
			Assert.Equal (count, Text ("CountLabel"));
			Do ("wait 1");
		}
		Assert.False (Shown ("CountDown") || Runner.pause);
		Assert.Equal (21f, Runner.runSpeed);
		// Escape opens a prompt and freezes time. No closes it, restores time scale 1 and does not
		// quit.
		Do ("key Escape");
		Assert.True (Shown ("BackExitPrompt") && Time.timeScale == 0);
		Do ("click No");
		Assert.False (Shown ("BackExitPrompt") || Engine.quit);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void RunAgainStartsAFreshRunAndMainMenuOpensHome ()
	{
		Do ("load GamePlay", "wait 0.5");
		// After eight entries have moved the path on, Run Again must lay it afresh from z = 0 in
		// 30-unit steps, with the distance label back at 1.
		for (int i = 0; i < 8; i++) Enter ();
		Do ("hit B", "click Cancel", "wait 2.1", "click RunAgain", "wait 1");
		Assert.False (Shown ("GameOver") || Shown ("Dead"));
		Assert.Equal ("1", Text ("DistanceValueGP"));
		Assert.Equal (16f, Runner.transform.position.z, 0);
		Assert.Equal (new [] { 0f, 30, 60, 90, 120, 150 }, Pieces ().Select (p => p.transform.position.z));
		Do ("hit B", "click Cancel", "wait 2.1", "click MainMenu", "wait 0.02");
		Assert.Equal ("Home", Application.loadedLevelName);
	}

	[Fact]
	public void CaveLowersTheCameraForcesASlideAndLaysABonusOnLeaving ()
	{
		Do ("load GamePlay", "wait 0.5");
		EnterUntil ("CaveIn");
		// includeInactive lets this find the stone under paths[1] even when it is switched off.
		// The stone shown in the scene must sit elsewhere.
		Vector3 placed = Get<PathGen> ("GroundControl").paths [1].GetComponentsInChildren<CaveStone> (true) [0].transform.localPosition;
		Assert.NotEqual (placed.ToString (), Find ("CaveStone").transform.localPosition.ToString ());
		Assert.False (Sound (6).isPlaying);
		// Audio source 6 starts about a second into the cave and, once stopped, plays again within
		// 2 s.
		Do ("wait 1.05");
		Assert.True (Sound (6).isPlaying);
		Sound (6).Stop ();
		Do ("wait 2");
		Assert.True (Sound (6).isPlaying);
		float height = Camera.position.y - Runner.transform.position.y;
		// Inside the cave the camera drops over 2 units toward the runner and a slide is forced.
		// Leaving restores both within 1.5 s and lays an active bonus.
		Do ("hit CaveIn", "wait 1");
		Assert.True (Camera.position.y - Runner.transform.position.y < height - 2);
		Assert.True (Get<Animator> ("User").GetBool ("Slide"));
		Do ("hit CaveOut", "wait 1.5");
		Assert.Equal (height, Camera.position.y - Runner.transform.position.y, 0);
		Assert.False (Get<Animator> ("User").GetBool ("Slide"));
		Assert.Contains (Engine.objects, o => o.name.EndsWith ("Bonus") && o.activeInHierarchy);
	}

	[Fact]
	public void ObjectivesShowTheirPopupsAndAreStoredWhenReached ()
	{
		Do ("load GamePlay", "wait 0.1");
		// Distances 650, 1000 and 2000 reach O4, O1 and O6; each popup shows a frame later and its
		// flag is stored as 1.
		foreach (var (distance, objective) in new [] { (650f, "O4"), (1000f, "O1"), (2000f, "O6") })
		{
			Assert.False (Shown (objective));
			Runner.Distance = distance;
			Do ("wait 0.02");
			Assert.True (Shown (objective));
			Assert.Equal (1, Pref (objective));
		}
		// O5 comes only after a reload, once O2 and O3 are both stored.
		Assert.False (Shown ("O5"));
		PlayerPrefs.SetInt ("O2", 1);
		PlayerPrefs.SetInt ("O3", 1);
		Do ("load GamePlay", "wait 0.05");
		Assert.True (Shown ("O5"));
		Assert.Equal (1, Pref ("O5"));
	}

	[Fact]
	public void FallingRunningTooSlowlyOrFindingNoNewPathKills ()
	{
		// Speed 0 logs a slow death within 0.2 s, and falling to y = -13 reaches game over within
		// 2.1 s. Without Enter the path runs out between 19.9 and 20.1 s.
		Do ("load GamePlay", "wait 5.1");
		Runner.runSpeed = 0;
		Do ("wait 0.2");
		Assert.Contains ("Slow Death", printed.ToString ());
		Engine.Reset ();
		Do ("load GamePlay", "wait 5.1");
		Runner.transform.position = new Vector3 (0, -13, 0);
		Do ("wait 2.1");
		Assert.True (Shown ("GameOver"));
		Engine.Reset ();
		Do ("load GamePlay", "wait 19.9");
		Assert.False (Shown ("Dead"));
		Do ("wait 0.2");
		Assert.True (Shown ("Dead"));
		Assert.Contains ("No path Death", printed.ToString ());
	}

	[Fact]
	public void GhostSettlesClosesInGoesBackAndMovesToTheDeathPlace ()
	{
		// The ghost settles 8 behind and closes to 3 after a rock. About six seconds later it is
		// back at 8, and after death it is 1 unit away with x scale 3.5.
		Do ("load GamePlay", "wait 2.1");
		Transform ghost = Find ("Ghost-Cyan").transform;
		float Behind () { return Vector3.Distance (ghost.position, Runner.transform.position); }
		Assert.Equal (8f, Behind (), 1);
		EnterUntil ("LeftJunction");
		Do ("hit Rock", "wait 1");
		Assert.Equal (3f, Behind (), 1);
		Do ("wait 4.1", "key LeftArrow", "hit LeftJunction", "wait 2");
		Assert.Equal (8f, Behind (), 1);
		Do ("hit B", "click Cancel", "wait 1.5");
		Assert.Equal (1f, Behind (), 1);
		Assert.Equal (3.5f, ghost.localScale.x);
	}

	[Fact]
	public void JunctionTriggersRemoveThemselvesNineSecondsAfterTheyAppear ()
	{
		// EnterUntil stops as soon as the junction appears, so the 8.9 to 9.1 s window counts from
		// then. The kept reference tests false once the junction is destroyed.
		Do ("load GamePlay", "wait 0.5");
		EnterUntil ("LeftJunction");
		GameObject junction = Find ("LeftJunction");
		Do ("wait 8.9");
		Assert.True (junction);
		Do ("wait 0.2");
		Assert.False (junction);
	}
}
