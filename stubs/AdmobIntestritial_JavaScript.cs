// A stand-in for the ad plug-in's interstitial: it shows no ad, writes a line for each request
// and counts them, so that a run can read what was asked for.
using UnityEngine;

public class AdmobIntestritial_JavaScript {
	public static int requests;

	public static void showInterstitial() {
		requests++;
		Debug.Log("ad stand-in: interstitial asked for");
	}
}
