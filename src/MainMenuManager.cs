/*
 * Drives the main menu. Start sets time back to normal speed, shows the level buttons whose unlock
 * preferences are set, and looks up an interstitial ad component by object name. UI buttons call
 * buttnAction with an action string to switch panels, open store pages or quit. Levelslect saves
 * the chosen level under "level", which LevelManger reads in its Start, and then opens gun
 * selection.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{

	public GameObject mainmenu;
	public GameObject levelslctionpanel;
	public GameObject gunslectionpanel;
	public GameObject Camera;
	public GameObject LockPanel;
	public GameObject HidPanelBtn;
	public GameObject[] LevelSlctinButn;
	public GameObject[] LevelSlctinLockButn;
	public GameObject playbtn;
	public GameObject Guns;

	public AdmobVNTIS_Interstitial admobInter;


	void Start()
	{
		// Sets timeScale to 1, since the game scene sets it to 0 during its first-run pause.
		Time.timeScale = 1;
		Unlocklevel();


		// The ad object is optional; when it is not found, admobInter keeps whatever the inspector
		// gave it, and the back actions skip the interstitial if that is null.
		if (GameObject.Find("AdmobVNTISInterstitialObject") != null)
		{
			admobInter = GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial>();
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// Actions are compared as exact strings, and an unknown action changes nothing.
	/// </summary>
	public void buttnAction(string action)
	{
		if (action == "play")
		{
			mainmenu.SetActive(false);
			levelslctionpanel.SetActive(true);
			gunslectionpanel.SetActive(false);
		}
		if (action == "morefun")
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Games&hl=en");
		}
		if (action == "rateus")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame");
		}
		if (action == "exit")
		{
			Application.Quit();
		}

		if (action == "backmain")
		{
			mainmenu.SetActive(true);
			levelslctionpanel.SetActive(false);
			gunslectionpanel.SetActive(false);

			if (admobInter != null) admobInter.showInterstitial();
		}

		if (action == "backlevel")
		{
			mainmenu.SetActive(false);
			levelslctionpanel.SetActive(true);
			gunslectionpanel.SetActive(false);
			Guns.SetActive(false);
			LockPanel.SetActive(false);
			HidPanelBtn.SetActive(false);

			if (admobInter != null) admobInter.showInterstitial();
		}
	}

	public void Levelslect(int level)
	{
		PlayerPrefs.SetInt("level", level);
		levelslctionpanel.SetActive(false);
		Guns.SetActive(true);
		// Gun selection is called with argument 1 before its panel is shown.
		Guns.GetComponent<GunSlection>().gunlselections(1);
		gunslectionpanel.SetActive(true);
	}

	void Unlocklevel()
	{

		// When a levelunlockN preference matches its value, lock button N−2 is hidden and level
		// button N−1 is shown; the first level's button is never changed here.
		if (PlayerPrefs.GetInt("levelunlock2") == 1)
		{

			LevelSlctinLockButn[0].SetActive(false);
			LevelSlctinButn[1].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelunlock3") == 3)
		{
			LevelSlctinLockButn[1].SetActive(false);
			LevelSlctinButn[2].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelunlock4") == 1)
		{
			LevelSlctinLockButn[2].SetActive(false);
			LevelSlctinButn[3].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelunlock5") == 1)
		{
			LevelSlctinLockButn[3].SetActive(false);
			LevelSlctinButn[4].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelunlock6") == 1)
		{
			LevelSlctinLockButn[4].SetActive(false);
			LevelSlctinButn[5].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelunlock7") == 1)
		{
			LevelSlctinLockButn[5].SetActive(false);
			LevelSlctinButn[6].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelunlock8") == 1)
		{
			LevelSlctinLockButn[6].SetActive(false);
			LevelSlctinButn[7].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelunlock9") == 1)
		{
			LevelSlctinLockButn[7].SetActive(false);
			LevelSlctinButn[8].SetActive(true);
		}

		if (PlayerPrefs.GetInt("levelunlock10") == 1)
		{
			LevelSlctinLockButn[8].SetActive(false);
			LevelSlctinButn[9].SetActive(true);
		}

	}
}
