using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class LevelTests
{
	const string Fire = "tap 738 380\n";

	// Turns the view with a drag so that the shot, along the camera's ray at (0.48, 0.5), goes at the enemy.
	static void Aim(GameObject enemy)
	{
		var shot = Camera.main.ViewportPointToRay(new Vector3(0.48f, 0.5f, 0)).direction;
		// Takes the view to turn half a degree per unit of drag: an enemy at 10° with the shot at
		// 4° gives a drag of 12.
		float turn = 2 * (Angle(enemy.transform.position) - Angle(shot));
		// Invariant culture keeps '.' as the decimal point, whatever the machine's locale.
		Game.Play("drag 300 240 " + turn.ToString(CultureInfo.InvariantCulture) + " 0");
	}

	/// <summary>
	/// Degrees from +z toward +x: (1, 0, 1) gives 45, (-1, 0, 0) gives -90.
	/// </summary>
	static float Angle(Vector3 direction) => MathF.Atan2(direction.x, direction.z) * 180 / MathF.PI;

	// Aims and fires, a second apart, until the enemy is down.
	static void Kill(GameObject enemy)
	{
		// At most four shots. An enemy is down once destroyed or hidden; the 1.1 s waits keep the
		// shots over a second apart.
		for (int shot = 0; shot < 4 && enemy && enemy.activeSelf; shot++)
		{
			Game.Play("wait 1.1");
			Aim(enemy);
			Game.Play(Fire);
		}
		Assert.False(enemy && enemy.activeSelf);
	}

	[Fact]
	public void EnemiesWalkUpAndFireAndEachClearedWaveBringsTheNextWithWaveFiveComingBack()
	{
		var play = Game.Level();
		var first = play.wayPoint1[0];
		float far = first.transform.position.z;
		Game.Play("wait 4");
		Assert.True(first.transform.position.z < far);
		Assert.False(first.GetComponent<AudioSource>().enabled);
		Game.Play("wait 5");
		Assert.True(first.GetComponent<Animation>().IsPlaying("Fire"));
		Assert.True(first.GetComponent<AudioSource>().enabled);
		var waves = new[] { play.wayPoint1, play.wayPoint2, play.wayPoint3, play.wayPoint4, play.wayPoint5 };
		for (int wave = 0; wave < 5; wave++)
		{
			// One frame or more lets a wave that the last kill brings in become active.
			Game.Play("wait 0.1");
			Assert.All(waves[wave], enemy => Assert.True(enemy.activeSelf));
			// The next wave stays hidden until this one is cleared.
			Assert.True(wave == 4 || !waves[wave + 1][0].activeSelf);
			foreach (var enemy in waves[wave])
				Kill(enemy);
		}
		// Wave five goes back to its start places once cleared.
		for (int i = 0; i < 5; i++)
			Assert.Equal(play.wayPoint5Pos[i].transform.position, play.wayPoint5[i].transform.position);
		Assert.Contains("reseted", Game.Play("wait 0.6"));
		Assert.All(play.wayPoint5, enemy => Assert.True(enemy.activeSelf));
		// Wave five's enemies take the last five entries, 10 to 14, each back at a power of 1.
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, play.enemyPower[10..]);
		// One point per kill, as the single kill in the sniper test scores 1, so fifteen kills
		// give 15.
		Assert.Equal(15, play.score);
	}

	[Fact]
	public void SniperShotsHitOnceASecondAndTheKillScoresAndLeavesADeathForFourSeconds()
	{
		var play = Game.Level();
		var enemy = play.wayPoint1[0];
		Aim(enemy);
		var shots = Game.Play(Fire + "wait 0.9\n" + Fire);
		// The second tap, 0.9 s after the first, makes no sound, so it doesn't fire.
		Assert.Equal("Sound: sniperShot\n", shots);
		// Enemies start at a power of 2; the one hit takes it to 1.
		Assert.Equal(1, play.enemyPower[0]);
		Assert.True(play.sniperGun.GetComponent<Animation>().IsPlaying("SniperFire"));
		// 0.9 + 0.2 = 1.1 s after the first shot, so this tap fires again.
		var kill = Game.Play("wait 0.2\n" + Fire + "wait 0.1\nscreen");
		Assert.Equal(0, play.enemyPower[0]);
		Assert.False(enemy);
		Assert.Contains("label 1 384 5 120 38", kill);
		Assert.Equal(-1, GameObject.Find("EnemyDie(Clone)").transform.position.y);
		Game.Play("wait 4");
		Assert.False(GameObject.Find("EnemyDie(Clone)"));
		Assert.True(play.wayPoint2[0].activeSelf);
	}

	[Fact]
	public void SeventhSniperShotReloadsAndClosesTheScopeForTwoSecondsAndMissesChangeNothing()
	{
		var play = Game.Level();
		// The 120 drag turns the view away so every shot misses; the tap at (100, 270) opens the
		// scope.
		Game.Play("drag 300 240 120 0\ntap 100 270");
		for (int shot = 1; shot < 7; shot++)
			Assert.DoesNotContain("reload", Game.Play(Fire + "wait 1.1"));
		Assert.True(play.showSniperAim);
		// The seventh shot brings the reload and closes the scope.
		var reload = Game.Play(Fire + "wait 0.1\nscreen");
		Assert.Contains("Sound: reload", reload);
		Assert.True(play.sniperGun.GetComponent<Animation>().IsPlaying("SniperReload"));
		Assert.DoesNotContain("aimSniper", reload);
		Assert.Contains("aimSniper", Game.Play("wait 2\nscreen"));
		Assert.Equal(2, play.enemyPower[0]);
		Assert.Equal(0, play.score);
	}

	[Fact]
	public void ScopeButtonTogglesTheSniperAim()
	{
		var play = Game.Level();
		Assert.Contains("texture aimSniper 0 0 800 480", Game.Play("tap 100 270\nwait 0.1\nscreen"));
		Assert.Equal(25, Camera.main.fieldOfView);
		Assert.False(play.sniperGun.activeSelf);
		var off = Game.Play("tap 100 270\nwait 0.1\nscreen");
		Assert.Contains("texture aimGun 352 211 60 48", off);
		Assert.DoesNotContain("aimSniper", off);
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.True(play.sniperGun.activeSelf);
	}

	[Fact]
	public void HandGunReachesTwentyUnitsShowsItsFireAndReloadsOnTheSeventhShot()
	{
		var play = Game.Level();
		Aim(play.wayPoint1[0]);
		// The tap at (120, 380) switches to the hand gun in the same call as the shot.
		Assert.Equal("Sound: gunShot\n", Game.Play("tap 120 380\n" + Fire));
		Assert.True(play.handGun.activeSelf);
		Assert.False(play.sniperGun.activeSelf);
		Assert.True(play.handGunFireEffect.activeSelf);
		// Still 2: the enemy is past the hand gun's reach at first.
		Assert.Equal(2, play.enemyPower[0]);
		Game.Play("wait 0.2");
		Assert.False(play.handGunFireEffect.activeSelf);
		// After 5.5 s of walking the enemy is in reach, so the shot hits.
		Game.Play("wait 5.5\n" + Fire);
		Assert.Equal(1, play.enemyPower[0]);
		for (int shot = 3; shot < 7; shot++)
			Game.Play("wait 1.1\n" + Fire);
		Assert.False(play.handGun.GetComponent<Animation>().IsPlaying("TTReload"));
		Assert.Contains("Sound: reload", Game.Play("wait 1.1\n" + Fire));
		Assert.True(play.handGun.GetComponent<Animation>().IsPlaying("TTReload"));
		Assert.Contains("button weaponGun 40 336 160 96", Game.Play("tap 120 380\nwait 0.1\nscreen"));
		Assert.True(play.sniperGun.activeSelf);
	}

	[Fact]
	public void FiringEnemiesHurtThePlayerEveryFrameWithBloodEveryTwoSeconds()
	{
		var play = Game.Level();
		// Polls for up to 200 × 0.1 = 20 s until the first hurt; 1000 is full power.
		for (int wait = 0; play.playerPower == 1000 && wait < 200; wait++)
			Game.Play("wait 0.1");
		var before = Game.Play("screen");
		int power = play.playerPower;
		var hurt = Game.Play("wait 1\nscreen");
		// One second is 30 frames at 1/30 s each, with 1 lost per frame.
		Assert.Equal(power - 30, play.playerPower);
		Assert.True(Game.Drawn(hurt, "texture clockFG")[2] < Game.Drawn(before, "texture clockFG")[2]);
		Assert.DoesNotContain("manHit", hurt + Game.Play("wait 0.5"));
		var blood = Game.Play("wait 1\nscreen");
		Assert.Contains("Sound: manHit", blood);
		var place = Game.Drawn(blood, "button blood");
		// The blood mark lands at one of six fixed places.
		Assert.Contains((place[0], place[1]), new[] { (80, 144), (320, 96), (560, 144), (120, 336), (280, 288), (480, 336) });
		Assert.DoesNotContain("manHit", Game.Play("wait 1.2"));
		Assert.Contains("manHit", Game.Play("wait 0.6"));
	}

	[Fact]
	public void AtPowerZeroTheGameEndsAndABetterScoreIsKeptAsBest()
	{
		var play = Game.Level();
		Kill(play.wayPoint1[0]);
		var over = Game.Play("wait 40\nscreen");
		Assert.True(play.playerPower <= 0);
		Assert.False(play.enemies.activeSelf);
		Assert.EndsWith("texture texBGGameOver 0 0 800 480\nbutton texRestart 280 211 107 53\nbutton texMenu 424 211 107 53\n", over);
		Assert.Equal("LoadScene: Menu\n", Game.Play("tap 450 230"));
		// Keeps the prefs file so the best score saved by this run is read back.
		Game.Start(keepPrefs: true);
		Assert.Contains("label Best 668 31 160 48\nlabel 1 688 67 160 48", Game.Play("wait 1\nscreen"));
	}

	[Fact]
	public void PauseStopsTheLevelUntilResumeAndRestartOrMenuLoadAScene()
	{
		var play = Game.Level();
		// Set to 0 so the check below shows that pausing sets it to 1.
		PlayerPrefs.SetInt("ShowAdmob", 0);
		Game.Play("wait 9");
		var paused = Game.Play("tap 768 35\nwait 1\nscreen");
		int power = play.playerPower;
		Assert.False(play.enemies.activeSelf);
		Assert.EndsWith("texture pauseScreen 0 0 800 480\nbutton texResume 360 168 107 53\nbutton texRestart 360 240 107 53\nbutton texMenu 360 312 107 53\n", paused);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAdmob"));
		Game.Play("wait 2\ntap 400 190\nwait 0.1");
		Assert.True(play.enemies.activeSelf);
		Assert.True(play.playerPower < power && play.playerPower > power - 10);
		Assert.Contains("escape", Game.Play("key escape"));
		// Escape pauses and prints "escape"; the tap at (400, 260) is Restart.
		Assert.Contains("LoadScene: SoldierSniper", Game.Play("wait 0.1\ntap 400 260"));
		play = Camera.main.GetComponent<GamePlay>();
		Game.Play("wait 0.1");
		Assert.Equal((0, 1000), (play.score, play.playerPower));
		Assert.Equal("escape\nLoadScene: Menu\n", Game.Play("key escape\ntap 400 335"));
	}

	[Fact]
	public void DragInTheLookAreaTurnsTheViewAndTheShotsWithinTwentyDegreesUpOrDown()
	{
		var play = Game.Level();
		var look = Camera.main.GetComponent<MouseLock>();
		Game.Play("drag 700 240 40 0");
		// A drag at x 700 is outside the look area and doesn't turn.
		Assert.Equal(0, look.rotationX);
		Game.Play("drag 300 240 40 100\n" + Fire);
		// 40 × 0.5 = 20°; 100 × 0.5 = 50° up is held at the 20° limit.
		Assert.Equal((20f, 20f), (look.rotationX, look.rotationY));
		Assert.Equal(2, play.enemyPower[0]);
		Game.Play("drag 300 240 0 -40\nwait 1.1");
		Aim(play.wayPoint1[0]);
		Game.Play(Fire);
		Assert.Equal(1, play.enemyPower[0]);
		float turned = look.rotationX;
		// While paused a drag doesn't turn the view.
		Game.Play("tap 768 35\ndrag 300 240 40 0");
		Assert.Equal(turned, look.rotationX);
	}
}
