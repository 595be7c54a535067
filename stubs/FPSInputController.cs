// Stand-ins for the first-person input plug-in's desktop and mobile controllers: the scripts only switch
// them on and off.
using UnityEngine;

public class FPSInputController : MonoBehaviour { }

public class FPSInputControllerMobile : MonoBehaviour { }
