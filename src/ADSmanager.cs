/*
 * Runs Google Mobile Ads for the game: it initializes the SDK, checks for a connection, preloads
 * an interstitial and a rewarded video, and shows them behind an overlay panel that pauses the
 * menu. ShowADS falls back to AdsMy's in-game panels when no interstitial is ready or the device
 * is offline. Every show opens the overlay through AdsclousePanelOpen. The close or leave-app
 * callbacks, or AdsMy when its panel ends, then hide the overlay and start _netChecker again to
 * reload the ad that was used. ShowTrue marks a showing in progress, and one close path acts per
 * showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using GoogleMobileAds.Api;
public class ADSmanager : MonoBehaviour
{
    /// <summary>
    /// True after the last connection check succeeded, false after it failed.
    /// </summary>
    public bool NetCheck=false;
    public Text textOnOff;
    public Text _textWhatRec;
    private AdsMy _adsMy;
    public GameObject _adsPanelclouse;
    public int TESTIntenet;
    public int TESTIntenetVideo;
    public int ChoseIntenetAds;
    private string adAndroidID = "YOUR_ADMOB_APP_ID";
    private string InstatialAndroidID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private string banerAndroidID = "YOUR_BANNER_AD_UNIT_ID";
    private string revordVideoAndroidID = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

    private BannerView bannerView;
    private InterstitialAd _interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    

    private MenuGlav _galvmenu;

    /// <summary>
    /// Limits the reward handler to one health point per rewarded showing; ShowRewardBasedVideo
    /// clears it just before the video is shown.
    /// </summary>
    private bool helthadd = false;
    public int Testipe;
    public bool _showInter = false;

    /// <summary>
    /// Set by the load handlers and cleared when a new request starts (the video flag also when it
    /// is shown); the show methods read them to decide whether an ad is ready.
    /// </summary>
    public bool _revVideoLoad;
    public bool _interselAdsLoad;

    public Text _timezaglushka;
    public bool ShowTrue = false;

    

    /// <summary>
    /// _waiteClosePanel holds the running overlay countdown so the close methods can stop it;
    /// _NetCH holds the connection check started last.
    /// </summary>
    IEnumerator _waiteClosePanel;
    IEnumerator _NetCH;
    void Start()
    {
        _adsMy = FindObjectOfType<AdsMy>();
        _adsPanelclouse.SetActive(false);
        _galvmenu = FindObjectOfType<MenuGlav>();
       
        _waiteClosePanel = Wateclosepanel();
        string appId = adAndroidID;
        MobileAds.Initialize(appId);
        // The rewarded video object is an SDK singleton, so its handlers are attached once here,
        // while interstitial handlers are attached to each new InterstitialAd in
        // RequestInterstetial.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        // With ads removed no check runs, so nothing is preloaded and both load flags stay false.
        if (AllScore._removeAds == false)
        {
            _NetCH = _netChecker(0);
            StartCoroutine(_NetCH);
        }
        ShowTrue = false;

    }
    #region Start show parametrs
    public void ShowADS()
    {
        if (AllScore._removeAds == false)
        {
            // TESTIntenet is 0 while a check runs, 1 after success and 2 after failure; any value
            // other than 1 sends the player to the in-game panels.
            if (TESTIntenet == 1)
            {
                if (_interselAdsLoad)
                {
                    // ShowTrue is set before the panel opens so the close handlers' guard lets the
                    // later close through.
                    ShowTrue = true;
                    AdsclousePanelOpen();
                    _interstitial.Show();
                }
                else
                {
                       AdsclousePanelOpen();
                    // AdsMy sets ShowTrue itself and calls AdsInsatialClousePanelclose when its
                    // countdown ends.
                    _adsMy.RandomChoiceADS();
                    

                }
            }
            else
            {
               
                    AdsclousePanelOpen();
                _adsMy.RandomChoiceADS();
                


            }
        }
    }
    public void ShowRewardBasedVideo()
    {

        if (AllScore._removeAds == false)
        {
            // A rewarded video is offered only while health is below the starting value; otherwise
            // the menu is informed through ShowInformPanel instead.
            if (AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth)
            {
                if (_revVideoLoad)
                {
                    ShowTrue = true;
                    helthadd = false;
                    // Cleared on show so another call cannot show the same video again; the next
                    // successful load sets it.
                    _revVideoLoad = false;
                    AdsclousePanelOpen();
                    rewardBasedVideo.Show();
                }
                else
                {
                    // No video is ready, so a check with entry 2 either requests one when online
                    // or informs the menu when offline.
                    _NetCH = _netChecker(2);
                    StartCoroutine(_NetCH);
                }

            }
            else
            {
                _galvmenu.ShowInformPanel(41);
                _galvmenu.GetLifeAptechkaOfMenu();
            }
        }
        else
        {
           
            // With ads removed the health point is granted at once, without a video: health 2 of 3
            // becomes 3.
            helthadd = false;
            if (AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth)
            {
                helthadd = true;
                _galvmenu.GetLifeAptechkaOfMenu();
                AllScore.CurentPlayerHelth++;
            }
            else
            {
                _galvmenu.ShowInformPanel(41);
                _galvmenu.GetLifeAptechkaOfMenu();
            }
        }

    }
    #endregion
    #region IENumerator Choise Rec
    /// <summary>
    /// Runs one connection check and then acts on Entr: 0 loads both ad types, 1 reloads the
    /// interstitial, and 2 reloads the rewarded video or reports being offline.
    /// </summary>
    IEnumerator _netChecker(int Entr)
    {
        // Resetting to 0 marks the check as in progress; both branches below set 1 or 2, so the
        // loop body runs once per call.
        TESTIntenet = 0;

        print("проверка интернета");
        
        while (TESTIntenet<=0)
        {
            WWW www = new WWW("https://www.google.com/");
            // Yielding the WWW suspends the coroutine until the request completes; any error text
            // counts as offline.
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                TESTIntenet = 2;
                NetCheck = false;
                if (textOnOff != null)
                {
                    textOnOff.text = "INTERNET OFF";
                }
            }
            else
            {
                TESTIntenet = 1;
                if (textOnOff!=null)
                {
                    textOnOff.text = "INTERNET ON";
                }

                NetCheck = true;
            }

        }
        switch (Entr)
        {
            case 0: // ADS REK check
                if (TESTIntenet == 1 && AllScore._removeAds == false)
                {
                   
                    RequestInterstetial();
                    RequestRewardBasedVideo();
                    print(" Пошла проверка");
                }
                break;
            case 1: // INERSTETIAL
                if (TESTIntenet == 1)
                {
                    RequestInterstetial();
                }
                break;
            case 2: // Videorecord
                // Entr 2 does nothing with ads removed, because ShowRewardBasedVideo grants health
                // directly in that case.
                if (AllScore._removeAds == false)
                {
                    if (TESTIntenet == 2)
                    {

                        _galvmenu.ShowInformPanel(42);
                        _galvmenu.GetLifeAptechkaOfMenu();
                    
                    }
                    if (TESTIntenet == 1)
                    {

                        RequestRewardBasedVideo();
                        print("Интернет Для Видео есть");
                    }
                }
                break;
        }
        StopCoroutine(_NetCH);
    }
    #endregion
    # region wateclouse panel
    /// <summary>
    /// Called before every show; each call creates a fresh countdown enumerator, so the stored
    /// reference is the running one and the close methods can stop it.
    /// </summary>
    public void AdsclousePanelOpen()
    {
        _adsPanelclouse.SetActive(true);
        _galvmenu.GetLifeAptechkaOfMenu();
        // PauseoAdsOnOff is called once here and once in each close method, so every opening is
        // paired with a closing call.
        _galvmenu.PauseoAdsOnOff();
        _waiteClosePanel = Wateclosepanel();
        StartCoroutine(_waiteClosePanel);
    }
    public void AdsInsatialClousePanelclose()
    {
        // Runs once per shown ad: leaving the app through the ad closes it first, its close event
        // comes later.
        if (!ShowTrue)
        {
            return;
        }
        StopCoroutine(_waiteClosePanel);
        _adsPanelclouse.SetActive(false);
        _galvmenu.PauseoAdsOnOff();
        print("Stop Caratune interseler");
        // The shown interstitial is used up, so a check with entry 1 loads the next one; this also
        // runs when an AdsMy panel finishes.
        _NetCH = _netChecker(1);
        StartCoroutine(_NetCH);
        ShowTrue = false;
    }

    void RevVideoClose()
    {
        if (!ShowTrue)
        {
            return;
        }

        StopCoroutine(_waiteClosePanel);
        _adsPanelclouse.SetActive(false);
        _galvmenu.PauseoAdsOnOff();
        print("Stop Caratune Video");
        // ShowTrue is cleared before the reload starts, so RequestRewardBasedVideo does not reopen
        // the panel and the load handler does not immediately show the new video.
        ShowTrue = false;
        _NetCH = _netChecker(2);
        StartCoroutine(_NetCH);

    }


    /// <summary>
    /// Acts as a fallback when no close event arrives: starting from 25 it displays 24 down to 0,
    /// one per real second, and hides the panel after about 25 seconds. WaitForSecondsRealtime
    /// keeps it counting while the game is paused.
    /// </summary>
    IEnumerator Wateclosepanel()
    {
        float _zagl = 25;
        while (_zagl >= 1)
        {
            _zagl--;
            if (_timezaglushka!=null)
            {
                _timezaglushka.text = "" + (int)(_zagl); 

            }

            yield return new WaitForSecondsRealtime(1);

        }
        _adsPanelclouse.SetActive(false);
        StopCoroutine(_waiteClosePanel);
    }
    #endregion Wateclouse panel
    #region ADS INTSTETIAL
    private void RequestInterstetial()
   {
        // Cleared first so ShowADS uses AdsMy until HandleOnAdLoaded reports the new ad.
        _interselAdsLoad = false;
        string Instatial = InstatialAndroidID;
        // The previous ad is released before it is replaced.
        if (_interstitial != null)
        {
            _interstitial.Destroy();
        }
        _interstitial = new InterstitialAd(Instatial);

        AdRequest request = new AdRequest.Builder().Build();
        _interstitial.LoadAd(request);
        

        print("Загружается Реклама Interstetial");
        // Handlers are attached to each new InterstitialAd, because the destroyed object's
        // subscriptions are not carried over.
        _interstitial.OnAdLoaded += HandleOnAdLoaded;
        _interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        _interstitial.OnAdOpening += HandleOnAdOpened;
        _interstitial.OnAdClosed += HandleOnAdClosed;
        _interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;
    }

    

    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received");
        _interselAdsLoad = true;
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleOnAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        print("HandleAdClosed event received");
        AdsInsatialClousePanelclose();
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeavingApplication event received");
        AdsInsatialClousePanelclose();
    }
    #endregion ADS insatial
    #region ADS_RECORD
    private void RequestRewardBasedVideo()
    {
        string recordVideoad = revordVideoAndroidID;
        _revVideoLoad = false;
        
        print("Загружается Реклама RewVideo");
        AdRequest request = new AdRequest.Builder().Build();
        // The rewarded video singleton is reused; only the request is new.
        rewardBasedVideo.LoadAd(request, recordVideoad);
        if (_textWhatRec!=null)
        {
            _textWhatRec.text = "Video Chouse";
        }
        
        
        // If a showing is pending, the overlay opens now and HandleRewardBasedVideoLoaded shows
        // the video once it has loaded.
        if (ShowTrue)
        {
            AdsclousePanelOpen();
        }
      
    }
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
        _revVideoLoad = true;
        if (ShowTrue)
        {
            rewardBasedVideo.Show();
        }
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: "
                            + args.Message);
        
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
        RevVideoClose();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
                            "HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);

        // Only the first reward event after a show adds health, and the cap keeps health at
        // StartPlayerHelth: 2 of 3 becomes 3, and 3 of 3 stays 3.
        if (helthadd==false)
        {
            helthadd = true;
            if (AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth)
            {
                AllScore.CurentPlayerHelth++;
            }

        }
        
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
        // Closing and leaving the app both lead to RevVideoClose, and its ShowTrue guard lets only
        // the first of them act.
        RevVideoClose();
    }
    #endregion ADS_RECORD


}
