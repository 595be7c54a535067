// Stand-in for the ad plug-in's interstitial: no ad service here, it only says that an ad was shown.
using System;
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitial()
	{
		Console.WriteLine("Interstitial ad shown");
	}
}
