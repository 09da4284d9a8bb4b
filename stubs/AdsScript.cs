// Stand-in for the game's ad service: no ad is shown, each call logs which ad would show.
using UnityEngine;

public class AdsScript
{
	public static readonly AdsScript AdsScriptIns = new AdsScript();

	public void _ADInterstitialShow()
	{
		Debug.Log("Ad: interstitial");
	}

	public void _ADUnityShow()
	{
		Debug.Log("Ad: video");
	}
}
