using UnityEngine;

/// <summary>
/// Chooses editor or mobile input by platform once, then toggles mobile input from the "guishow"
/// flag.
/// </summary>
public class InputSlectionDevice : MonoBehaviour {
    FPSInputController editorInput;
    FPSInputControllerMobile mobileInput;
	// Use this for initialization
	void Start () {
        editorInput = gameObject.GetComponent<FPSInputController>();
        mobileInput = gameObject.GetComponent<FPSInputControllerMobile>();

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            editorInput.enabled = false;
            mobileInput.enabled = true;
        }
        else {

            editorInput.enabled = true;
            mobileInput.enabled = false;

        }
    }
	
	// Update is called once per frame
	void Update () {
		
        // Mobile input follows guishow only where Start chose it, i.e. turned editor input off.
        if(PlayerPrefs.GetInt("guishow")==1 && !editorInput.enabled)
        {
            mobileInput.enabled = true;
        }
        else
        {
            mobileInput.enabled = false;
        }

    }
}
