/*
 * Runs one gameplay round. Start freezes the scene and hides the result panels. It then shows the
 * mission text for the current level, read from the PlayerPrefs key "level" (1–10), and a
 * gun-unlock note if nextbtn just moved to that level. Each frame, Update refreshes the labels and
 * rescans objects tagged "Enemy". When none remain and gameover is false, checklevelunlock writes
 * the next level's unlock key, and gamefinshdone then shows a result panel. The PlayerPrefs key
 * "guishow" is 1 while play is live and 2 while an overlay covers it. InputSlectionDevice reads it
 * to switch mobile input on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public GameObject Pausepnl;
	/// <summary>
	/// Panel for finishing levels 1–9; lvelcompletedpnl is shown instead after level 10.
	/// </summary>
	public GameObject lvelcmpltepnl;
	public GameObject gameoverpnl;
	public GameObject GameStartingBtn;
	public GameObject gunInfoImage;
	public GameObject lvelcompletedpnl;
	public AS_ActionCamera camScript;
	public float GameTime;
	public GameObject[] enemies;
	public Text LevelNumber;
	public Text helptext;
	public Text gunInfo;
	public Text killLabel;
	public bool gameover;
	public bool paused;
	private float time;
	public GameObject gameplay ,begain,player,camera,LevelMangerObj;
	public GameObject AnimalAtackRedImage;
	public GameObject PauseBtn;
	public GameObject RadarMap;
	private int levelNumber;
	/// <summary>
	/// Static, so it survives scene reloads; nextbtn sets it to the level it opens, and Start shows
	/// the gun-unlock note only when it equals the level (3, 6 or 9).
	/// </summary>
	private static int gunInfoShow = 1;
	public AdmobVNTIS_Interstitial admobInter;
	/// <summary>
	/// Starts at 1 and becomes 2 once an end-of-round interstitial has run, so GameOverPanelCall
	/// and gamefinshdone together show at most one per scene load.
	/// </summary>
	int endAdState = 1;
	private void Start()
	{

		PlayerPrefs.SetString ("ShakeCamera", "NotShakeCamera");

		AnimalAtackRedImage.SetActive(false);
		PauseBtn.SetActive(true);
		RadarMap.SetActive(true);
		PlayerPrefs.SetInt("guishow" , 1);
		// The round starts frozen with the camera script off; FirstStratingGame turns the camera
		// script back on.
		Time.timeScale = 0;
		camScript = GameObject.Find ("AS_ActionCamera").GetComponent <AS_ActionCamera>();
		camScript.enabled = false;
		gameover = false;
		paused = false;
		// The kill count is static, so it is reset here or it would carry over from the previous
		// round.
		DamageManager.kills = 0;
		StartingGame ();


		AudioListener.pause = false;

		// Level N asks for N+1 kills, e.g. level 3 asks for 4; a level outside 1–10 leaves
		// helptext unchanged.
		if (PlayerPrefs.GetInt ("level") == 1) {
			helptext.text = "Kill '2' Beast to complete Mission Before They Attack";
		}
		if (PlayerPrefs.GetInt ("level") == 2) {
			helptext.text = "Kill '3' Beast to complete Mission Before They Attack";
		}
		if (PlayerPrefs.GetInt ("level") == 3) {
			helptext.text = "Kill '4' Beast to complete Mission Before They Attack";
			// Replaying level 3 with Reply keeps gunInfoShow at 3, so the note appears again.
			if (gunInfoShow == 3) {
				gunInfoImage.SetActive(true);
				gunInfo.text = "M16 Gun is Unlocked";
			}
		}
		if (PlayerPrefs.GetInt ("level") == 4) {
			helptext.text = "Kill '5' Beast to complete Mission Before They Attack";
		}
		if (PlayerPrefs.GetInt ("level") == 5) {
			helptext.text = "Kill '6' Beast to complete Mission Before They Attack";
		}
		if (PlayerPrefs.GetInt ("level") == 6) {
			helptext.text = "Kill '7' Beast to complete Mission Before They Attack";
			if (gunInfoShow == 6) {
				gunInfoImage.SetActive(true);
				gunInfo.text = "HK-MP5 Gun is Unlocked";
			}
		}
		if (PlayerPrefs.GetInt ("level") == 7) {
			helptext.text = "Kill '8' Beast to complete Mission Before They Attack";
		}
		if (PlayerPrefs.GetInt ("level") == 8) {
			helptext.text = "Kill '9' Beast to complete Mission Before They Attack";
		}
		if (PlayerPrefs.GetInt ("level") == 9) {
			helptext.text = "Kill '10' Beast to complete Mission Before They Attack";
			if (gunInfoShow == 9) {
				gunInfoImage.SetActive(true);
				gunInfo.text = "MKH-11 Gun is Unlocked";
			}
		}
		if (PlayerPrefs.GetInt ("level") == 10) {
			helptext.text = "Kill '11' Beast to complete Mission Before They Attack";
		}
		// If no object has this name, admobInter stays null and every ad call below is skipped.
		if (GameObject.Find ("AdmobVNTISInterstitialObject") != null) {
			admobInter = GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial>();	
		}

      }
	void StartingGame()
	{
		Pausepnl.SetActive(false);
		lvelcmpltepnl.SetActive(false);
		gameoverpnl.SetActive(false);
	}
	void Update ()
	{

		levelNumber = PlayerPrefs.GetInt ("level");
		LevelNumber.text = "Level:" + levelNumber.ToString ();
		// The array is rebuilt every frame; checklevelunlock decides completion from its length,
		// not from the kill count.
		enemies =GameObject.FindGameObjectsWithTag("Enemy");
		Debug.Log (enemies.Length);

		// The label's target matches helptext (level + 1) but is display only.
		if (PlayerPrefs.GetInt ("level") == 1) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 2;
		}
		if (PlayerPrefs.GetInt ("level") == 2) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 3;
		}
		if (PlayerPrefs.GetInt ("level") == 3) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 4;
		}
		if (PlayerPrefs.GetInt ("level") == 4) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 5;
		}
		if (PlayerPrefs.GetInt ("level") == 5) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 6;
		}
		if (PlayerPrefs.GetInt ("level") == 6) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 7;
		}
		if (PlayerPrefs.GetInt ("level") == 7) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 8;
		}
		if (PlayerPrefs.GetInt ("level") == 8) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 9;
		}
		if (PlayerPrefs.GetInt ("level") == 9) {
			killLabel.text = "Kills : " + DamageManager.kills + " /" + 10;
		}
		if (PlayerPrefs.GetInt ("level") == 10) {
			killLabel.text = "Kills : " + DamageManager.kills + "/" + 11;
		}

        // Invoke runs on scaled time, so while Time.timeScale is 0 the scheduled checks do not
        // fire.
        Invoke ("checklevelunlock", 0.05f);
    }
    void checklevelunlock()
    {
    	// gameovercal sets gameover, so a player who was caught can't complete the mission.
    	if (enemies.Length == 0 && gameover != true) {
    		PlayerPrefs.SetInt("guishow" , 2);
    		// Unlocks the level after the current one; level 2 stores 3 rather than 1, and
    		// GunSlection tests levelunlock3 == 3. Level 10 stores nothing.
    		switch (PlayerPrefs.GetInt ("level")) {
 			case 1:
				PlayerPrefs.SetInt("levelunlock2" ,1);
    			break;
    		case 2:
				PlayerPrefs.SetInt("levelunlock3" ,3);
    			break;
    		case 3:
				PlayerPrefs.SetInt("levelunlock4" , 1);
    			break;
    		case 4:
				PlayerPrefs.SetInt("levelunlock5" , 1);
    			break;
    		case 5:
				PlayerPrefs.SetInt("levelunlock6" , 1);
    			break;
    		case 6:
				PlayerPrefs.SetInt("levelunlock7" , 1);
    			break;
   			case 7:
				PlayerPrefs.SetInt("levelunlock8" , 1);
    			break;
   			case 8:
				PlayerPrefs.SetInt("levelunlock9" , 1);
    			break;
   			case 9:
				PlayerPrefs.SetInt("levelunlock10" , 1);
    			break;
    		}

        // The result panel appears about one second after the last enemy is gone.
        Invoke ("gamefinshdone",1.05f);
    	}
    }
	/// <summary>
	/// Hides the radar and pause button, sets guishow to 2, and freezes time and audio; resume
	/// undoes each of these.
	/// </summary>
	public void pause()
	{
		RadarMap.SetActive(false);
		PauseBtn.SetActive(false);
		PlayerPrefs.SetInt("guishow" , 2);
		Time.timeScale = 0;
		camScript.enabled = false;
		Pausepnl.SetActive(true);
		AudioListener.pause = true;
		// An ad is shown on every pause, with no limit from endAdState.
		if (admobInter != null) {
			admobInter.showInterstitial();
		}
	}
	public void FirstStratingGame()
	{
		// With RequireReceiver, Unity logs an error if nothing on LevelMangerObj handles
		// StratFirst.
		LevelMangerObj.SendMessage("StratFirst",SendMessageOptions.RequireReceiver);
		GameStartingBtn.SetActive(false);
		camScript.enabled = true;
	}
	public void resume()
	{
		RadarMap.SetActive(true);
		PauseBtn.SetActive(true);
		PlayerPrefs.SetInt("guishow" , 1);
		Time.timeScale = 1;
		camScript.enabled = true;
		Pausepnl.SetActive(false);
		AudioListener.pause = false;
	}

	/// <summary>
	/// Setting gameover first stops checklevelunlock from completing the mission. The red flash
	/// stays for one second of unscaled-free play time before the panel.
	/// </summary>
	void gameovercal()
	{
		gameover = true;
		AnimalAtackRedImage.SetActive(true);
		PlayerPrefs.SetInt("guishow" , 2);
		Invoke("GameOverPanelCall",1f);
	}

	/// <summary>
	/// Puts the scene in its final lost state: controls hidden, camera off, audio paused, time
	/// frozen.
	/// </summary>
	void GameOverPanelCall()
	{
		AnimalAtackRedImage.SetActive(false);
		RadarMap.SetActive(false);
		AnimalAtackRedImage.SetActive(false);
		PauseBtn.SetActive(false);
		camScript.enabled = false;
		AnimalAtackRedImage.SetActive(false);
		gameoverpnl.SetActive(true);
		AnimalAtackRedImage.SetActive(false);
		AudioListener.pause = true;
		PlayerPrefs.GetInt("guishow" , 2);
		Time.timeScale = 0;
		if (admobInter != null && endAdState==1) {
			admobInter.showInterstitial();
			endAdState = 2;
		}
	}
	void Rediamgefalse()
	{
		AnimalAtackRedImage.SetActive(false);
	}
	/// <summary>
	/// Level 10 shows the final completion panel; any other level shows the per-level one.
	/// Otherwise both branches do the same steps.
	/// </summary>
	void gamefinshdone()
	{

		if (PlayerPrefs.GetInt ("level") != 10) {
			RadarMap.SetActive(false);
			PauseBtn.SetActive(false);
			camScript.enabled = false;
			AudioListener.pause = true;
			PlayerPrefs.SetInt("guishow" , 2);
			lvelcmpltepnl.SetActive(true);
			Time.timeScale = 0;
			if (admobInter != null && endAdState==1) {
				admobInter.showInterstitial();
				endAdState = 2;
			}

		} 
		else {
			RadarMap.SetActive(false);
			PauseBtn.SetActive(false);
			camScript.enabled = false;
			AudioListener.pause = true;
			PlayerPrefs.SetInt("guishow" , 2);
			lvelcompletedpnl.SetActive(true);
			Time.timeScale = 0;
			if (admobInter != null && endAdState==1) {
				admobInter.showInterstitial();
				endAdState = 2;
			}
		}


	}

    /// <summary>
    /// Reloads the current scene; the new instance's Start hides the panels and freezes time again.
    /// </summary>
    public void Reply()
	{
		Application.LoadLevel(Application.loadedLevel);
		Pausepnl.SetActive(false);
		lvelcmpltepnl.SetActive(false);
		gameoverpnl.SetActive(false);
		camScript.enabled = true;
		Time.timeScale = 1;
	}
	public void mainmenu()
	{
		Application.LoadLevel("MainMenu");
	}
	public void nextbtn()
	{
		// Advances the stored level before the reload, so the reloaded scene's Start and Update
		// read the new level.
		PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1;

		// Set after the reload call, but being static the new scene's Start sees the new value.
		gunInfoShow = PlayerPrefs.GetInt ("level");
		lvelcmpltepnl.SetActive(false);
		gameoverpnl.SetActive(false);
	}
}
