// Stand-in for the AS_ActionCamera asset, the game's action camera: the scripts only switch it on and off.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour { }
