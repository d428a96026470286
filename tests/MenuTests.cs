using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void GameStartsOnTheMenuWithItsButtonsEasingIn()
	{
		Game.Start();
		var sliding = Game.Play("wait 0.5\nscreen");
		// At 0.5 s the buttons are still easing toward x 360, one from each side.
		Assert.InRange(Game.Drawn(sliding, "button texPlay")[0], 200, 359);
		Assert.InRange(Game.Drawn(sliding, "button texHelp")[0], 361, 540);
		// "hello" is no command, so the command list is printed.
		var menu = Game.Play("wait 1\nscreen\nhello");
		Assert.Contains("texture texMenuBG 0 0 800 480\ntexture gameTitle 0 0 320 168\nlabel Best 668 31 160 48\nlabel 0 688 67 160 48\n" +
			"button info 0 0 72 72\nbutton texPlay 360 120 120 48\nbutton texHelp 360 180 120 48\n" +
			"button texShare 360 240 120 48\nbutton texApp 360 300 120 48\ncommands: tap X Y", menu);
	}

	[Fact]
	public void PlayShowsTheLoadingScreenThenLoadsTheLevel()
	{
		Game.Start();
		var loading = Game.Play("wait 1.5\ntap 420 144\nwait 2.5\nscreen");
		Assert.Contains("Sound: buttonClick\nActivityIndicator: start InversedLarge\nActivityIndicator: stop\n", loading);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowAdmob"));
		Assert.Contains("texture loadingSplash 0 0 800 480\ntexture progressBarEmpty 196 357 446 104\ntexture progressBarFull 200 360 ", loading);
		var later = Game.Play("wait 1\nscreen");
		// The bar grows while the level loads.
		Assert.True(Game.Drawn(later, "texture progressBarFull")[2] > Game.Drawn(loading, "texture progressBarFull")[2]);
		Assert.DoesNotContain("LoadScene", later);
		// The level loads about 12.5 s after the tap on Play.
		var level = Game.Play("wait 9\nscreen");
		Assert.Contains("LoadScene: SoldierSniper\nbutton scopeIcon 48 240 120 72", level);
	}

	[Fact]
	public void HelpShowsTheHelpScreenAfterTheIndicatorAndEscapeGoesBack()
	{
		Game.Start();
		var waiting = Game.Play("wait 1.5\ntap 420 204\nwait 1\nscreen");
		Assert.Contains("ActivityIndicator: start", waiting);
		Assert.DoesNotContain("helpScreen", waiting);
		Assert.Contains("texture helpScreen 0 0 800 480", Game.Play("wait 1.5\nscreen"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShowUnityAd"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShowAdmob"));
		var back = Game.Play("key escape\nscreen");
		Assert.DoesNotContain("helpScreen", back);
		Assert.DoesNotContain("texQuit", back);
		Assert.Contains("button texPlay 360 120 120 48", back);
	}

	[Fact]
	public void EscapeOpensTheQuitScreenWhereNoGoesBackAndYesQuits()
	{
		Game.Start();
		var quit = Game.Play("wait 1.5\nkey escape\nscreen");
		Assert.EndsWith("texture texQuit 0 0 800 480\nbutton texNo 250 293 120 72\nbutton texYes 442 293 120 72\n", quit);
		var no = Game.Play("tap 300 320\nwait 0.1\nscreen");
		Assert.DoesNotContain("texQuit", no);
		Assert.Contains("button texPlay", no);
		// After Yes, "wait" runs no frames, since Player.Wait stops once quit is set.
		Assert.Equal("Quit\n", Game.Play("key escape\ntap 500 320\nscreen\nwait 1"));
		Assert.True(Player.quit);
	}

	[Fact]
	public void InfoAndMoreAppsOpenStorePagesShareOnlyClicksAndEmptyTapsDoNothing()
	{
		Game.Start();
		Game.Play("wait 1.5");
		var menu = Game.Play("screen");
		Assert.Equal("OpenURL: https://play.google.com/store/apps/details?id=com.cytalor.soldier.commando.sniper3d\n", Game.Play("tap 30 30"));
		Assert.Equal("Sound: buttonClick\nOpenURL: https://play.google.com/store/apps/developer?id=ExampleGameStudio\n", Game.Play("tap 420 324"));
		// Share only plays the click and opens nothing.
		Assert.Equal("Sound: buttonClick\n", Game.Play("tap 420 264\nwait 3"));
		// Taps off the buttons leave the screen as it was.
		Assert.Equal(menu, Game.Play("tap 600 450\ntap 420 100\nwait 3\nscreen"));
	}
}
