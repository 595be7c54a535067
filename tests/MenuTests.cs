/*
 * Checks the main menu scene and its gun picker, starting each test from Play's Fresh and pressing
 * MainMenuManager and Guns messages: panel switches, links and quitting, which levels are unlocked
 * from PlayerPrefs, the saved level and gun choices, the lock rules, and loading the game scene.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void MenuButtonsSwitchPanelsOpenLinksAndQuit()
	{
		Fresh();
		Run("press MainMenuManager buttnAction play");
		Assert.True(Shown("levelslctionpanel"));
		Assert.False(Shown("mainmenu"));
		Run("press MainMenuManager Levelslect 1", "press MainMenuManager buttnAction backlevel");
		Assert.True(Shown("levelslctionpanel"));
		Assert.False(Shown("gunslectionpanel") || Shown("Guns"));
		Run("press MainMenuManager buttnAction backmain");
		Assert.True(Shown("mainmenu"));
		Assert.False(Shown("levelslctionpanel"));
		// The navigation above showed two interstitial ads.
		Assert.Equal(2, Ads);

		Run("press MainMenuManager buttnAction morefun", "press MainMenuManager buttnAction rateus");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample%20Games&hl=en", Output.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.huntinggame", Output.ToString());
		Assert.False(PlayerLoop.quit);
		Run("press MainMenuManager buttnAction exit");
		Assert.True(PlayerLoop.quit);

		Fresh();
		// Escape on the menu quits.
		Run("key Escape");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void UnlockedLevelsAreShownAtMenuStart()
	{
		Fresh();
		PlayerPrefs.SetInt("levelunlock2", 1);
		PlayerPrefs.SetInt("levelunlock3", 1);
		PlayerPrefs.SetInt("levelunlock10", 1);
		// Host.Start reloads scene 0, so the menu reads the unlock values again.
		Host.Start();
		Assert.True(Shown("LevelSlctinButn2") && Shown("LevelSlctinButn10"));
		Assert.False(Shown("LevelSlctinLockButn2") || Shown("LevelSlctinLockButn10"));
		// levelunlock3 set to 1 leaves level 3 locked; it opens only with the value 3, set below.
		Assert.False(Shown("LevelSlctinButn3") || Shown("LevelSlctinButn4"));

		PlayerPrefs.SetInt("levelunlock3", 3);
		Host.Start();
		Assert.True(Shown("LevelSlctinButn3"));
		Assert.False(Shown("LevelSlctinLockButn3"));
	}

	[Fact]
	public void LevelPickSavesTheLevelAndOpensGunOne()
	{
		Fresh();
		Run("press MainMenuManager buttnAction play", "press MainMenuManager Levelslect 4");
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.False(Shown("levelslctionpanel"));
		Assert.True(Shown("gunslectionpanel") && Shown("Guns") && Shown("Gun1") && Shown("playbtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gunslect"));
	}

	[Fact]
	public void GunChoiceFollowsTheLockRules()
	{
		Fresh();
		// GunPrevious on the first gun stays on gun 1.
		Run("press MainMenuManager Levelslect 1", "press Guns GunPrevious");
		Assert.True(Shown("Gun1"));
		string[] lockTexts = { "Complete First '2' Mission to Unlock", "Complete First '5' Mission to Unlock", "Complete First '8' Mission to Unlock" };
		for (int gun = 2; gun <= 4; gun++)
		{
			Run("press Guns GunNext");
			Assert.True(Shown("Gun" + gun) && Shown("GunLockImage") && Shown("LockPlayBtn"));
			Assert.False(Shown("playbtn"));
			Assert.Equal(lockTexts[gun - 2], Label("Guninfo"));
		}
		// GunNext on the last gun stays on gun 4, which is still saved as the choice.
		Run("press Guns GunNext");
		Assert.Equal(4, PlayerPrefs.GetInt("Gunslect"));

		// The hide button appears between 0.4 and 0.6 s after the lock panel opens.
		Run("press Guns ShowLockPanel", "wait 0.4");
		Assert.True(Shown("LockPanel"));
		Assert.False(Shown("HideBtnLockPnl"));
		Run("wait 0.2");
		Assert.True(Shown("HideBtnLockPnl"));
		Run("press Guns HideLockPanel");
		Assert.False(Shown("LockPanel") || Shown("HideBtnLockPnl"));

		// These values unlock guns 2, 3 and 4.
		PlayerPrefs.SetInt("levelunlock3", 3);
		PlayerPrefs.SetInt("levelunlock6", 1);
		PlayerPrefs.SetInt("levelunlock9", 1);
		for (int gun = 4; gun >= 2; gun--)
		{
			Run("press Guns gunlselections " + gun);
			Assert.True(Shown("playbtn"));
			Assert.False(Shown("GunLockImage") || Shown("LockPlayBtn"));
		}
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsTheGameScene()
	{
		Fresh();
		Run("press MainMenuManager Levelslect 1");
		// Sent directly with no frame, so the loading panel is visible before the scene changes;
		// the wait then runs the load.
		GameObject.Find("Guns").SendMessage("GamePlayScene");
		Assert.True(Shown("loadingpnl"));
		Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeRun"));
		Assert.Equal("GamePlay1", PlayerLoop.sceneName);
		Assert.Equal(1, Application.loadedLevel);
	}
}
