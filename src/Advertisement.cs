/*
 * Drives an ad plugin on the same object. A banner is shown only while the saved game count is
 * zero, and an interstitial is requested after game over when the saved background value is 3.
 * Start creates the ads, then Ads polls every half second. gameover is set from outside, and the
 * loaded event shows the interstitial.
 */
using UnityEngine;

public class Advertisement
 : MonoBehaviour {

    private const string banner_id = 	"YOUR_ADMOB_BANNER_ID";
    private const string interstitial_id =	"YOUR_ADMOB_INTERSTITIAL_ID";//v2 screenad

    AdMobPlugin admob;
	public bool gameover;
	int bg;
	int closecount; bool flag=true;bool flag2=true;
	int playedgamecount;
	
	void  OnAwake () {
		
		DontDestroyOnLoad (this);
	
	}

	void Start () {
				
		admob = GetComponent<AdMobPlugin>();
		admob.CreateBanner(banner_id,AdMobPlugin.AdSize.SMART_BANNER, false, interstitial_id, false);

		bg=PlayerPrefs.GetInt("BG",0);	
		InvokeRepeating("Ads",0.0f,0.5f);
		playedgamecount =PlayerPrefs.GetInt("gamecount",0);
	}
	

	void Ads()
	{
		// flag2 and flag turn the banner and interstitial requests into one-shot actions despite
		// the repeating poll.
		if(!gameover && flag2 && playedgamecount==0)
		{flag2=false;
		  admob.RequestAd();
		  admob.ShowBanner();
		}

		if(playedgamecount != 0)
		{
			admob.HideBanner();
		}
		
		if(gameover && flag && bg==3){
			flag=false;
			admob.RequestInterstitial();
		}
	}


	void OnEnable() {
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
		
	}
	
	
	
	void OnDisable() {
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}

	void HandleInterstitialLoaded ()
	{
				admob.ShowInterstitial ();
	}


}
