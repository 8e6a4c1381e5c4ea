/*
 * Survives scene loads and shows a cached Chartboost interstitial after every fifth death, caching
 * one instead when none is ready.
 */
using UnityEngine;
using ChartboostSDK;

public class ShowAds : MonoBehaviour {

	bool showing;
	// Use this for initialization
	void Awake () {
		
		DontDestroyOnLoad(this.gameObject);
		Chartboost.cacheInterstitial( CBLocation.Default );	}
	// Update is called once per frame
	void Update ()
	{if (PlayerScript.Died >= 5) 
		{
			// Cleared either way, so when no ad is ready the next one waits for five more deaths.
			PlayerScript.Died=0;
			if(Chartboost.hasInterstitial(CBLocation.Default) && !showing)
			{

				Chartboost.showInterstitial(CBLocation.Default);
				showing=true;
			}
			else
			{
				Chartboost.cacheInterstitial( CBLocation.Default );}
		} 		
		else if (showing) {
			showing=false;
			
		}   
	}
}
