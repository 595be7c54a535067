/*
 * Drives the gun selection menu. One of four gun models is shown at a time, chosen by curentgun
 * (1–4), which GunNext and GunPrevious step through and clamp. Each choice stores "Gunslect" even
 * when the gun is locked. It then shows either the play button or the lock widgets, depending on
 * level-unlock keys that the gameplay scene writes. GamePlayScene shows the loading panel and
 * loads "GamePlay1".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GunSlection : MonoBehaviour {

	public GameObject[] Guns;
	public GameObject GunLockImage;
	public GameObject playbtn,LockPanel,LockPlayBtn,HideBtnLockPnl,loadingpnl;
	public Text Guninfo;
	int totalgun = 4;
	/// <summary>
	/// Numbering starts at 1, and gun n is Guns[n-1], so Guns needs at least four entries.
	/// </summary>
	int curentgun = 1;
	void Start () 
	{
		loadingpnl.SetActive (false);
		LockPanel.SetActive(false);
		HideBtnLockPnl.SetActive(false);
	}
	/// <summary>
	/// A number outside 1–4 matches no case and changes nothing.
	/// </summary>
	public void gunlselections(int GunNum) 
	{
		switch (GunNum) {
		case 1:
			Guns [0].SetActive (true);
			Guns [1].SetActive (false);
			Guns [2].SetActive (false);
			Guns [3].SetActive (false);
			GunLockImage.SetActive (false);
			PlayerPrefs.SetInt ("Gunslect", 1);
			playbtn.SetActive(true);
			LockPlayBtn.SetActive(false);
			break;
		case 2:
			Guns [0].SetActive (false);
			Guns [1].SetActive (true);
			Guns [2].SetActive (false);
			Guns [3].SetActive (false);
			PlayerPrefs.SetInt ("Gunslect", 2);
			// Gun 2 opens after level 2 is finished, since GameManager then stores 3 under this
			// key.
			if (PlayerPrefs.GetInt ("levelunlock3") == 3) {

				playbtn.SetActive(true);
				LockPlayBtn.SetActive(false);
				GunLockImage.SetActive (false);

			}else{
				GunLockImage.SetActive (true);
				playbtn.SetActive(false);
				LockPlayBtn.SetActive(true);
				Guninfo.text = "Complete First '2' Mission to Unlock";
			}
			break;
		case 3:
			Guns [0].SetActive (false);
			Guns [1].SetActive (false);
			Guns [2].SetActive (true);
			Guns [3].SetActive (false);
			PlayerPrefs.SetInt ("Gunslect", 3);
			// Gun 3 opens once level 5 is finished, which sets levelunlock6.
			if (PlayerPrefs.GetInt ("levelunlock6") == 1) {

				playbtn.SetActive(true);
				LockPlayBtn.SetActive(false);
				GunLockImage.SetActive (false);

			}else{
				GunLockImage.SetActive (true);
				LockPlayBtn.SetActive(true);
				playbtn.SetActive(false);
				Guninfo.text = "Complete First '5' Mission to Unlock";
			}
			break;
		case 4:
			Guns [0].SetActive (false);
			Guns [1].SetActive (false);
			Guns [2].SetActive (false);
			Guns [3].SetActive (true);
			PlayerPrefs.SetInt ("Gunslect", 4);
			// Gun 4 opens once level 8 is finished, which sets levelunlock9.
			if (PlayerPrefs.GetInt ("levelunlock9") == 1) {

				playbtn.SetActive(true);
				LockPlayBtn.SetActive(false);
				GunLockImage.SetActive (false);

			}else{
				GunLockImage.SetActive (true);
				playbtn.SetActive(false);
				LockPlayBtn.SetActive(true);
				Guninfo.text = "Complete First '8' Mission to Unlock";
			}
			break;
		}
	}
	public void GunNext()
	{
		if (curentgun < totalgun) {
			curentgun++;
			gunlselections (curentgun);
		} else {
			// At the last gun the index stays at 4, but the selection is still applied again.
			curentgun = totalgun;
			gunlselections (curentgun);
		}
	}
	public void GunPrevious()
	{
		if (curentgun > 1) {
			curentgun--;
			Debug.Log (curentgun);
			gunlselections (curentgun);
		} else {
			curentgun = 1;
			gunlselections (curentgun);
		}
	}
    public void GamePlayScene(){
		loadingpnl.SetActive (true);
		PlayerPrefs.SetInt ("FirstTimeRun", 1);
        Application.LoadLevel("GamePlay1");
    }
    public void ShowLockPanel(){
        StartCoroutine(PlayBtnShowPanel());
    }
	IEnumerator PlayBtnShowPanel(){
		LockPanel.SetActive(true);
		// The button that hides the panel appears 0.5 s after the panel does.
		yield return new WaitForSeconds(0.5f);
		HideBtnLockPnl.SetActive(true);
	}
	public void HideLockPanel()
	{
		LockPanel.SetActive(false);
		HideBtnLockPnl.SetActive(false);
	}
}
