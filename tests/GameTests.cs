/*
 * Drives the game scene from set-up to its outcomes: each test sets up a level through Play's
 * Level, feeds commands through Run, and checks what is shown, what the labels read, what
 * PlayerPrefs holds and how many predators and ads there are. Timing follows Host's frames, where
 * wait 1 is 30 frames of 1/30 s, so the attack timings below are in game seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	[Fact]
	public void LevelSetUpPlacesPlayerAndShuffledPredatorsFrozenOnTheIntro()
	{
		Level(4);
		var level = Host.Find<LevelManger>();
		Assert.Contains(level.GetPlayerClone.transform.position, level.PlayerEnviromentPostion1.Select(p => p.transform.position));
		// The predators stand on the first set of spawn points, in the same order.
		Assert.Equal(level.DainaEnviromentPostion1.Select(p => p.position), Predators.Select(p => p.transform.position));
		// Time is frozen on the intro until the start button is pressed.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Camera"));
		Assert.False(Shown("Player(Clone)") || Shown("GamePlayPanel"));

		// Select is lazy: the three Reply presses run only when Distinct enumerates the orders,
		// once each.
		var orders = Enumerable.Range(0, 3).Select(_ =>
		{
			Run("press GameManager Reply");
			return string.Join(",", Host.Find<LevelManger>().DainaEnviromentPostion1.Select(p => p.gameObject.name));
		});
		// The spawn order is shuffled, so three replays are expected to give more than one order.
		Assert.True(orders.Distinct().Count() > 1);
	}

	[Fact]
	public void StartButtonRunsTimeAndShowsPlayerHudAndActionCamera()
	{
		Level(1);
		Assert.False(Host.Find<AS_ActionCamera>().enabled);
		Run("press GameManager FirstStratingGame");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Player(Clone)") && Shown("GamePlayPanel") && Host.Find<AS_ActionCamera>().enabled);
		Assert.False(Shown("Camera") || Shown("GameStartingBtn"));
	}

	[Fact]
	public void HudShowsLevelKillsMissionAndTheGunNote()
	{
		Level(1);
		Assert.Equal("Level:1", Label("LevelNumber"));
		Assert.Equal("Kills : 0/2", Label("killLabel"));
		Assert.Equal("Kill '2' Beast to complete Mission Before They Attack", Label("helptext"));
		Assert.False(Shown("gunInfoImage"));
		// Two nextbtn presses take level 1 to level 3, where the target becomes 4 kills and the
		// M16 note is shown.
		Run("press GameManager nextbtn", "press GameManager nextbtn");
		Assert.Equal("Level:3", Label("LevelNumber"));
		Assert.Equal("Kills : 0/4", Label("killLabel"));
		Assert.True(Shown("gunInfoImage"));
		Assert.Equal("M16 Gun is Unlocked", Label("gunInfo"));
	}

	[Fact]
	public void ShotKillsAPredatorAndCountsIt()
	{
		Level(1);
		Run("press GameManager FirstStratingGame");
		// 50 damage leaves HP at 50, so both predators remain; the shot then brings one to 0 or
		// below, and it is removed at the end of that frame.
		Predators[0].SendMessage("ApplyDamage", 50);
		Run("wait 0.1");
		Assert.Equal(2, Predators.Length);
		Run("shoot");
		Assert.Single(Predators);
		Assert.Equal(1, DamageManager.kills);
		Assert.Equal("Kills : 1/2", Label("killLabel"));
	}

	[Fact]
	public void FewPredatorsLeftAttackOneByOne()
	{
		Level(2);
		// Level 2 starts with three predators, so two remain after the shot; the first attacks
		// between 1 and 2 s after the start, the second by 3.5 s.
		Run("press GameManager FirstStratingGame", "shoot", "wait 1");
		// An attacker has its AttackScript on and its calm Enemy script off.
		int Attacking() => Predators.Count(p => p.GetComponent<AttackScript>().enabled && !p.GetComponent<Enemy>().enabled);
		Assert.Equal(0, Attacking());
		Run("wait 1");
		Assert.Equal(1, Attacking());
		Run("wait 1.5");
		Assert.Equal(2, Attacking());
		Run("shoot", "wait 2");
		Assert.Equal(1, Attacking());
		// Script exceptions are only logged by the loop, so the test looks for them in the logged
		// errors.
		Assert.DoesNotContain("Exception", Errors.ToString());

		// The wave keeps its own list: the first attacker shot, the second still gets its turn.
		Level(2);
		Run("press GameManager FirstStratingGame", "shoot", "wait 2", "shoot", "wait 1.5");
		Assert.Equal(1, Attacking());

		// One wave at a time: the first shot before its turn, the second waits for its own.
		Level(2);
		// The first shot at 0.5 s falls before any attack; the remaining predator attacks only
		// after a further wait, between 2.7 and 3.2 s.
		Run("press GameManager FirstStratingGame", "shoot", "wait 0.5", "shoot", "wait 2.2");
		Assert.Equal(0, Attacking());
		Run("wait 0.5");
		Assert.Equal(1, Attacking());
	}

	[Fact]
	public void TurningWithTwoPredatorsLeftSpawnsMoreFromLevelFive()
	{
		Level(5);
		var level = Host.Find<LevelManger>();
		// Level 5, two kills and a turn to 299 spawn nothing.
		Run("press GameManager FirstStratingGame", "shoot", "shoot", "turn 299");
		Assert.Equal(2, Predators.Length);
		Enemy.NotAtack = true;
		// Turning to 316 with two predators left and NotAtack set spawns two more, on spawn points
		// 5 and 7 of the second set.
		Run("turn 316");
		Assert.Equal(4, Predators.Length);
		Assert.Contains(level.DainaEnviromentPostion2[5].position, Predators.Select(p => p.transform.position));
		Assert.Contains(level.DainaEnviromentPostion2[7].position, Predators.Select(p => p.transform.position));
		Run("wait 1");
		Assert.False(Enemy.NotAtack);
	}

	[Fact]
	public void CaughtPlayerGetsGameOverAndCannotCompleteTheMission()
	{
		Level(1);
		Run("press GameManager FirstStratingGame", "shoot");
		// Polls up to 150 times 0.1 s, 15 s of game time, for the attack warning.
		for (int i = 0; i < 150 && !Shown("AnimalAtackRedImage"); i++) Run("wait 0.1");
		Assert.True(Shown("AnimalAtackRedImage"));
		Assert.False(Shown("gameoverpnl"));
		Run("shoot", "wait 1");
		Assert.True(Shown("gameoverpnl"));
		Assert.False(Shown("lvelcmpltepnl") || Shown("AnimalAtackRedImage"));
		Assert.Equal(0, Time.timeScale);
		// A lost level stays locked: levelunlock2 keeps its default 0.
		Assert.Equal(0, PlayerPrefs.GetInt("levelunlock2"));
		Assert.Equal(1, Ads);
	}

	[Fact]
	public void NoPredatorLeftCompletesTheMission()
	{
		Level(1);
		Run("press GameManager FirstStratingGame", "shoot", "shoot", "wait 1.2");
		Assert.True(Shown("lvelcmpltepnl"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("levelunlock2"));
		Assert.Equal(1, Ads);

		Level(2);
		Run("press GameManager FirstStratingGame");
		ShootAll();
		Run("wait 1.2");
		// The unlock value for level 3 is 3, not 1.
		Assert.Equal(3, PlayerPrefs.GetInt("levelunlock3"));

		Level(10);
		Run("press GameManager FirstStratingGame");
		ShootAll();
		Run("wait 1.2");
		// The last level shows its own completion panel in place of the usual one.
		Assert.True(Shown("lvelcompletedpnl"));
		Assert.False(Shown("lvelcmpltepnl"));
	}

	[Fact]
	public void PauseFreezesWithAnAdAndResumeGoesOn()
	{
		Level(1);
		Run("press GameManager FirstStratingGame", "press GameManager pause");
		Assert.True(Shown("Pausepnl") && AudioListener.pause);
		Assert.False(Shown("RadarMap") || Shown("PauseBtn") || Host.Find<AS_ActionCamera>().enabled);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Ads);
		Run("press GameManager resume");
		Assert.True(Shown("RadarMap") && Shown("PauseBtn") && Host.Find<AS_ActionCamera>().enabled);
		Assert.False(Shown("Pausepnl") || AudioListener.pause);
		Assert.Equal(1, Time.timeScale);
		Run("press GameManager pause");
		// Each pause shows another ad.
		Assert.Equal(2, Ads);
	}

	[Fact]
	public void ReplayMainMenuAndNextLevel()
	{
		Level(1);
		Run("press GameManager FirstStratingGame", "shoot", "press GameManager Reply");
		Assert.Equal(0, DamageManager.kills);
		Assert.Equal(2, Predators.Length);
		Assert.True(Shown("GameStartingBtn"));
		Run("press GameManager nextbtn");
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(3, Predators.Length);
		Run("press GameManager mainmenu");
		Assert.Equal("MainMenu", PlayerLoop.sceneName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void InputFollowsThePlatform()
	{
		// On Android the mobile controller is used, and pausing switches it off.
		Level(1, RuntimePlatform.Android);
		Run("press GameManager FirstStratingGame");
		var player = GameObject.FindWithTag("Player");
		Assert.True(player.GetComponent<FPSInputControllerMobile>().enabled);
		Assert.False(player.GetComponent<FPSInputController>().enabled);
		Run("press GameManager pause");
		Assert.False(player.GetComponent<FPSInputControllerMobile>().enabled);

		Level(1);
		Run("press GameManager FirstStratingGame", "wait 0.1");
		player = GameObject.FindWithTag("Player");
		Assert.True(player.GetComponent<FPSInputController>().enabled);
		Assert.False(player.GetComponent<FPSInputControllerMobile>().enabled);
	}

	[Fact]
	public void MinimapRadiusIsHalfTheShorterSideAndTheArrowTurns()
	{
		Level(1);
		var map = Host.Find<InnerMap>();
		// 200 by 150 gives 75; 100 by 300 gives 50, half of the shorter side either way.
		Assert.Equal(75, map.getMapRadius());
		map.InnerMapRect.sizeDelta = new Vector2(100, 300);
		Assert.Equal(50, map.getMapRadius());
		Run("turn 45");
		Assert.Equal(45, Host.Find<MapArrow>().ArrowRect.rotation.eulerAngles.y);
	}
}
