/*
 * Drives the main menu. Start sets up AdMob and an interstitial, shows each pack's solved share as
 * a whole percentage, and hides the loading bar when returning from a game. LoadLevel stores the
 * chosen pack and loads the level chooser asynchronously, while Update stretches the loading bar
 * with the load's progress. The AdMob handlers are attached in initAdmob and detached in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using admob;

public class MenuScript : MonoBehaviour {

	public GameObject SettingsMenu;
	private GameObject CurrentMenuItem;
	private Admob ad;
	
	public string ContentURL;
	public string PrivacyPolicyURL;

	public GameObject Practice;
	public GameObject Entrance;
	public GameObject Easy;
	public GameObject Medium;
	public GameObject Hard;
	public GameObject Extreme;
	public ScrollRect scrollView;

	public GameObject StoreButton;

	public Text Practiseprogress;
	public Text Entranceprogress;
	public Text Easyprogress;
	public Text Mediumprogress;
	public Text Hardprogress;	
	public Text Extremeprogress;	

	// sound
	public AudioSource ClickSound;
	public AudioSource Backgroundsound;

	public void PlayClickSound()
	{
		if ( Settings.control.IsSoundEnable ) {
			ClickSound.Play();
		}
	}
	
	// 웹 상에서 로딩진행 바 활성화 
	public GameObject StatusBar;
	public GameObject StatusPrecess;
	private AsyncOperation async;

	void Start () {
		initAdmob();
        loadGoogleAd();

		int temp = 0;
		int unlock = 0; 
		if ( Settings.control.LevelDataPractice != null ) {
			// Counts entries equal to 1 (solved) over Length − 1 entries, which is 300 for
			// Settings' 301-slot arrays. The percentage uses integer division, so 7 solved levels
			// give 7·100 / 300 = 2%. A pack whose array is null keeps its label unchanged.
			for (int i = 0; i < Settings.control.LevelDataPractice.Length - 1; i++ )  {
				if (Settings.control.LevelDataPractice[i] == 1) {
					temp++;
				}
				if (Settings.control.LevelDataPractice[i] > -1) {
					unlock++;
				}
			}
			Practiseprogress.GetComponent<Text>().text = (temp*100 / (Settings.control.LevelDataPractice.Length - 1)) + "%";
		}
		
		
		if(Settings.control.LevelDataEntrance != null) {
			temp = 0;
			unlock = 0;
			for (int i = 0; i < Settings.control.LevelDataEntrance.Length - 1; i++ )  {
				if (Settings.control.LevelDataEntrance[i] == 1) {
					temp++;
				}
				if (Settings.control.LevelDataEntrance[i] > -1) {
					unlock++;
				}
			}
			Entranceprogress.GetComponent<Text>().text = (temp*100 / (Settings.control.LevelDataEntrance.Length - 1)) + "%";
		}
		
		if(Settings.control.LevelDataEasy != null) {
			temp = 0;
			unlock = 0;
			for (int i = 0; i < Settings.control.LevelDataEasy.Length - 1; i++ )  {
				if (Settings.control.LevelDataEasy[i] == 1) {
					temp++;
				}
				if (Settings.control.LevelDataEasy[i] > -1) {
					unlock++;
				}
			}
			Easyprogress.GetComponent<Text>().text = (temp*100 / (Settings.control.LevelDataEasy.Length - 1)) + "%";
		}
		
		if(Settings.control.LevelDataMedium != null) {
			temp = 0;
			unlock = 0;
			for (int i = 0; i < Settings.control.LevelDataMedium.Length - 1; i++ )  {
				if (Settings.control.LevelDataMedium[i] == 1) {
					temp++;
				}
				if (Settings.control.LevelDataMedium[i] > -1) {
					unlock++;
				}
			}
			Mediumprogress.GetComponent<Text>().text = (temp*100 / (Settings.control.LevelDataMedium.Length - 1)) + "%";
		}
		
		if(Settings.control.LevelDataHard != null) {
			temp = 0;
			unlock = 0;
			for (int i = 0; i < Settings.control.LevelDataHard.Length - 1; i++ )  {
				if (Settings.control.LevelDataHard[i] == 1) {
					temp++;
				}
				if (Settings.control.LevelDataHard[i] > -1) {
					unlock++;
				}
			}
			Hardprogress.GetComponent<Text>().text = (temp*100 / (Settings.control.LevelDataHard.Length - 1)) + "%";
		}
		
		if(Settings.control.LevelDataExtreme != null) {
			temp = 0;
			unlock = 0;
			for (int i = 0; i < Settings.control.LevelDataExtreme.Length - 1; i++ )  {
				if (Settings.control.LevelDataExtreme[i] == 1) {
					temp++;
				}
				if (Settings.control.LevelDataExtreme[i] > -1) {
					unlock++;
				}
			}
			Extremeprogress.GetComponent<Text>().text = (temp*100 / (Settings.control.LevelDataExtreme.Length - 1)) + "%";
		}

		// isFromGame is set by GameControl.Back, and clearing it here hides the bar only on the
		// first Start after a game; the cleared flag is not saved here.
		if ( Settings.control.isFromGame ) {
			StatusBar.SetActive(false);
			Settings.control.isFromGame = false;
		}
	}

	public void OpenSettings()
	{
		CurrentMenuItem = SettingsMenu;
		CurrentMenuItem.SetActive(true);
	}
	
	// Start a level
	public void LoadLevel (int PackNo) 
	{	
		// Only the pack is set; the level number is left as it was.
		Settings.control.SelectedPack = PackNo;
		StatusBar.SetActive(true);
		StartCoroutine(LoadALevel());
    }

	public void StoreClose() {
		StoreButton.SetActive(false);
	}

	public void StoreOpen() {
		StoreButton.SetActive(true);
	}

	IEnumerator LoadALevel()
    {
		async = SceneManager.LoadSceneAsync("LevelChooser");
		yield return async;
	}
	
	// Update is called once per frame
	void Update () {
		// 로딩 진행 바
		if (async != null) {
			// The bar's width is progress times 845, and its height stays the same.
			RectTransform tmpProcess = StatusPrecess.GetComponent<RectTransform>();
			tmpProcess.sizeDelta = new Vector2(async.progress * 845, tmpProcess.sizeDelta.y);
		}
	}

	    // admob 초기화
        void initAdmob()
        {
            // Unlike GameControl, the banner is shown here as part of initialisation.
            ad = Admob.Instance();
            ad.bannerEventHandler += onBannerEvent;
            ad.interstitialEventHandler += onInterstitialEvent;
            ad.initAdmob("YOUR_ADMOB_MENU_BANNER_UNIT_ID", "YOUR_ADMOB_MENU_INTERSTITIAL_UNIT_ID");
            ad.showBannerRelative(AdSize.SmartBanner, AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
			Debug.Log ("admob inited -------------");
        }

		// 전면광고 showad
	    public void showGoogleAd()
	    {
	        if (ad != null && ad.isInterstitialReady())
	        {
	            ad.showInterstitial();
	        }
	    }

        // 전면 광고 load
	    public void loadGoogleAd()
	    {
	        // Start calls initAdmob first, which sets ad before this runs.
	        if (!ad.isInterstitialReady())
	        {
	            ad.loadInterstitial();
	        }
	    }

	    void onInterstitialEvent(string eventName, string msg)
	    {
	        // Requests a new interstitial after each one is closed.
	        if (eventName == AdmobEvent.onAdClosed)
	        {
	            Admob.Instance().loadInterstitial();
	        }

	    }

	    void onBannerEvent(string eventName, string msg)
	    {
	        Debug.Log("handler onAdmobBannerEvent---" + eventName + "   " + msg);
	    }

	    void OnDestroy()
	    {
	        // Detaches both handlers so the AdMob object stops calling into this menu once the
	        // scene is gone.
	        Admob.Instance().bannerEventHandler -= onBannerEvent;
	        Admob.Instance().interstitialEventHandler -= onInterstitialEvent;
	    }
}
