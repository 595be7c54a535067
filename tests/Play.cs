using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's menu afresh, with what it prints captured, and types the host's commands.
/// </summary>
static class Play
{
	public static StringWriter Output, Errors;

	public static void Fresh(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		PlayerPrefs.DeleteAll();
		Application.platform = platform;
		typeof(GameManager).GetField("gunInfoShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
		Console.SetOut(Output = new StringWriter());
		Console.SetError(Errors = new StringWriter());
		Host.Start();
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	/// <summary>
	/// Picks the level and gun 1 and opens the game scene, frozen on its intro.
	/// </summary>
	public static void Level(int level, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Fresh(platform);
		Run("press MainMenuManager Levelslect " + level, "press Guns GamePlayScene");
	}

	/// <summary>
	/// Shoots predators, the turn spawns among them, until none is left.
	/// </summary>
	public static void ShootAll()
	{
		for (int shot = 0; shot < 20 && GameObject.FindWithTag("Enemy"); shot++) Run("shoot");
	}

	public static GameObject[] Predators => GameObject.FindGameObjectsWithTag("Enemy");

	public static bool Shown(string name) => GameObject.Find(name);

	public static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

	public static int Ads => Output.ToString().Split("Interstitial ad shown").Length - 1;
}
