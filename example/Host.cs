// The host: plays the engine's part, building the two scenes in code (no scene files, art left blank), and
// the player's, turning typed commands into button presses, time, turning and shots.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Length of one frame: each frame moves game time by this times Time.timeScale, so at
	/// timeScale 0 (intro, pause, game over) invokes and coroutine waits stand still however many
	/// frames run.
	/// </summary>
	const float FrameSeconds = 1f / 30;

	/// <summary>
	/// Scenes are registered in build order, so MainMenu is level 0 and GamePlay1 is level 1;
	/// LoadLevel by index or by name depends on that order.
	/// </summary>
	static Host()
	{
		PlayerLoop.Register("MainMenu", MainMenu);
		PlayerLoop.Register("GamePlay1", GamePlay1);
	}

	public static void Main(string[] args)
	{
		// The word after --platform must name a RuntimePlatform value (for example "--platform
		// Android"), since Enum.Parse throws on any other word.
		int platform = Array.IndexOf(args, "--platform");
		if (platform >= 0) Application.platform = Enum.Parse<RuntimePlatform>(args[platform + 1]);
		Start();
		string line;
		// Input stops at end of stream, at a line reading quit, or once the game has called
		// Application.Quit.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	public static void Start()
	{
		PlayerLoop.quit = false;
		// Load builds the menu scene, and the frame after it runs every Start, before any command
		// arrives.
		PlayerLoop.Load(0);
		PlayerLoop.Frame(FrameSeconds);
	}

	/// <summary>
	/// One command, then one frame (wait runs its own frames). A scene that a command loads gets one more
	/// frame, so that it has started before the next command, as in Unity no button is pressed before Start.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Load clears and rebuilds the object list, so the first object after a scene change is a
		// new instance; comparing it afterwards detects a load. With no objects this is null.
		var scene = PlayerLoop.objects.FirstOrDefault();
		int frames = 1;
		switch (words.FirstOrDefault())
		{
			case "press":
				// Find sees active objects only, so a template or hidden panel reports no active
				// object.
				var target = GameObject.Find(words[1]);
				if (!target) Console.WriteLine("no active object " + words[1]);
				else if (words.Length > 3) target.SendMessage(words[2], int.TryParse(words[3], out int number) ? number : words[3]);
				else target.SendMessage(words[2]);
				break;
			case "wait":
				// Seconds become whole frames and replace the single default frame: wait 0.1 gives
				// round(0.1 * 30) = 3 frames, wait 1.5 gives 45, and wait 0 runs none.
				frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameSeconds);
				break;
			case "turn":
				// The angle is an absolute yaw, not added to the current one: turn 45 twice leaves
				// the view at 45.
				var look = Quaternion.Euler(0, float.Parse(words[1], CultureInfo.InvariantCulture), 0);
				var camera = GameObject.Find("FPSCamera");
				if (camera) camera.transform.rotation = look;
				// The minimap arrow exists only in the game scene; in the menu this does nothing.
				Find<MapArrow>()?.rotate(look);
				break;
			case "shoot":
				// One shot hits the first active Enemy-tagged object; 100 damage takes a full 100
				// HP to 0. The inactive predator templates are never hit, and with no active enemy
				// nothing happens.
				GameObject.FindWithTag("Enemy")?.SendMessage("ApplyDamage", 100);
				break;
			case "key":
				// The key counts as pressed for the next frame only, because each frame resets it
				// to None at its end.
				PlayerLoop.keyDown = Enum.Parse<KeyCode>(words[1]);
				break;
			case "show":
				Show();
				break;
		}
		for (int i = 0; i < frames; i++) PlayerLoop.Frame(FrameSeconds);
		// Checked after all frames, so a load during a long wait also gets its extra frame.
		if (PlayerLoop.objects.FirstOrDefault() != scene) PlayerLoop.Frame(FrameSeconds);
	}

	static void Show()
	{
		var map = Find<InnerMap>();
		// Map details appear only when an InnerMap exists, and MapArrow sits on the same RadarMap
		// object.
		Console.WriteLine("scene " + PlayerLoop.sceneName + ", timeScale " + Time.timeScale + ", kills " + DamageManager.kills
			+ (map ? ", map radius " + map.getMapRadius() + ", arrow yaw " + Find<MapArrow>().ArrowRect.rotation.eulerAngles.y : ""));
		// Hidden objects, templates and position points included, are left out.
		foreach (var gameObject in PlayerLoop.objects.Where(o => o.activeSelf))
		{
			var text = gameObject.GetComponent<Text>();
			Console.WriteLine("  " + gameObject.name + (text ? ": " + text.text : ""));
		}
	}

	/// <summary>
	/// The first such component in the scene, on an inactive object too.
	/// </summary>
	public static T Find<T>() where T : Component => PlayerLoop.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c);

	static GameObject Add(string name, bool active = true)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(active);
		return gameObject;
	}

	static Text Label(string name) => Add(name).AddComponent<Text>();

	/// <summary>
	/// Points 5 apart in x at the given distance ahead in z; kept inactive, out of show's list.
	/// </summary>
	static GameObject[] Points(string field, int count, float distance) => Enumerable.Range(0, count).Select(i =>
	{
		// Points are named after the field with their index: Points("X", 3, 0) gives X_0, X_1 and
		// X_2 at (0,0,0), (5,0,0) and (10,0,0).
		var point = Add(field + "_" + i, false);
		point.transform.position = new Vector3(5 * i, 0, distance);
		return point;
	}).ToArray();

	/// <summary>
	/// Predator spawn points sit 40 ahead of the player points, still 5 apart in x.
	/// </summary>
	static Transform[] PredatorPoints(string field, int count) => Points(field, count, 40).Select(p => p.transform).ToArray();

	static GameObject Predator(string name)
	{
		// An inactive template: its AttackScript starts disabled so it does not run at the player
		// until a wave enables it, and its Enemy tag lets shoot and tag searches find its active
		// copies.
		var predator = Add(name, false);
		predator.tag = "Enemy";
		predator.AddComponent<Enemy>();
		predator.AddComponent<AttackScript>().enabled = false;
		predator.AddComponent<DamageManager>();
		return predator;
	}

	static void MainMenu()
	{
		var menu = Add("MainMenuManager").AddComponent<MainMenuManager>();
		var guns = Add("Guns", false);
		var picker = guns.AddComponent<GunSlection>();
		Add("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		menu.mainmenu = Add("mainmenu");
		menu.levelslctionpanel = Add("levelslctionpanel", false);
		menu.gunslectionpanel = Add("gunslectionpanel", false);
		menu.Camera = Add("Camera");
		// The lock panel and its hide button are shared by the menu manager and the gun picker, so
		// either one can show or hide them.
		menu.LockPanel = picker.LockPanel = Add("LockPanel", false);
		menu.HidPanelBtn = picker.HideBtnLockPnl = Add("HideBtnLockPnl", false);
		// Only the first of the ten level buttons starts shown; Range(2, 9) makes lock buttons for
		// levels 2 to 10, all shown until unlocked.
		menu.LevelSlctinButn = Enumerable.Range(1, 10).Select(n => Add("LevelSlctinButn" + n, n == 1)).ToArray();
		menu.LevelSlctinLockButn = Enumerable.Range(2, 9).Select(n => Add("LevelSlctinLockButn" + n)).ToArray();
		menu.playbtn = picker.playbtn = Add("playbtn", false);
		menu.Guns = guns;
		// Four guns, all hidden until a pick shows one.
		picker.Guns = Enumerable.Range(1, 4).Select(n => Add("Gun" + n, false)).ToArray();
		picker.GunLockImage = Add("GunLockImage", false);
		picker.LockPlayBtn = Add("LockPlayBtn", false);
		picker.loadingpnl = Add("loadingpnl", false);
		picker.Guninfo = Label("Guninfo");
	}

	static void GamePlay1()
	{
		var game = Add("GameManager").AddComponent<GameManager>();
		var level = Add("LevelManger").AddComponent<LevelManger>();
		Add("AS_ActionCamera").AddComponent<AS_ActionCamera>();
		Add("FPSCamera");
		Add("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		var radar = Add("RadarMap");
		var rect = radar.AddComponent<RectTransform>();
		// 200 by 150 with a centred pivot; the tests expect a map radius of 75, half of the
		// shorter side.
		rect.sizeDelta = new Vector2(200, 150);
		rect.pivot = new Vector2(0.5f, 0.5f);
		radar.AddComponent<Image>();
		radar.AddComponent<InnerMap>();
		radar.AddComponent<MapArrow>();

		// The player is an inactive template shared by both managers; the running game works on
		// its clone.
		var player = Add("Player", false);
		player.tag = "Player";
		player.AddComponent<FPSInputController>();
		player.AddComponent<FPSInputControllerMobile>();
		player.AddComponent<InputSlectionDevice>();
		level.player = game.player = player;
		// Two predator templates, Lion and Tiger.
		level.Dania = new[] { Predator("Lion"), Predator("Tiger") };
		level.PlayerEnviromentPostion1 = Points("PlayerEnviromentPostion1", 3, 0);
		level.PlayerEnviromentPostion2 = Points("PlayerEnviromentPostion2", 3, 0);
		level.PlayerEnviromentPostion3 = Points("PlayerEnviromentPostion3", 3, 0);
		// Three sets of predator spawn points with 5, 11 and 4 points.
		level.DainaEnviromentPostion1 = PredatorPoints("DainaEnviromentPostion1", 5);
		level.DainaEnviromentPostion2 = PredatorPoints("DainaEnviromentPostion2", 11);
		level.DainaEnviromentPostion3 = PredatorPoints("DainaEnviromentPostion3", 4);
		level.GamePlayPanel = game.gameplay = Add("GamePlayPanel");
		level.Camera = game.camera = Add("Camera", false);
		// No extra level objects, and one blank skybox material.
		level.clonelevel = new GameObject[0];
		level.otherskybox = new[] { new Material() };

		game.Pausepnl = Add("Pausepnl");
		game.lvelcmpltepnl = Add("lvelcmpltepnl");
		game.gameoverpnl = Add("gameoverpnl");
		game.GameStartingBtn = game.begain = Add("GameStartingBtn");
		game.gunInfoImage = Add("gunInfoImage", false);
		game.lvelcompletedpnl = Add("lvelcompletedpnl", false);
		game.LevelNumber = Label("LevelNumber");
		game.helptext = Label("helptext");
		game.gunInfo = Label("gunInfo");
		game.killLabel = Label("killLabel");
		game.LevelMangerObj = level.gameObject;
		game.AnimalAtackRedImage = Add("AnimalAtackRedImage");
		game.PauseBtn = Add("PauseBtn");
		game.RadarMap = radar;
	}
}
