using System;
using System.IO;
using System.Reflection;
using UnityEngine;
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

	public static bool Shown(string name) => GameObject.Find(name);

	public static int Ads => Output.ToString().Split("Interstitial ad shown").Length - 1;
}
