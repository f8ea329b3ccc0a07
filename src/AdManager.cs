/*
 * Runs interstitial and rewarded video ads from one persistent MonoBehaviour, with Unity Ads as
 * the second source when the SDK controls have nothing loaded. Loading works as a chain:
 * LoadInterstitial and LoadRewardedVideo build a fresh control, hook its events and request an ad
 * after a delay, and the close, finish and error handlers start the next load. Reward callbacks
 * live in static fields set by ShowRewardVideo, so only one pending reward exists at a time.
 * Interstitials show on one scene change and through ShowAdUnit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SDK.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;


public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Set by GetInstance or by the first Awake; static code reaches HandleShowResult through it,
    /// so it must exist before a Unity Ads reward shows.
    /// </summary>
    public static AdManager instance = null;
    /// <summary>
    /// Reward callback for the pending video; StartGetReward runs it once and then sets it to null.
    /// </summary>
    public static Action rewarded;
    // Kept with rewarded, so a video that is skipped or fails tells the caller.
    static Action rewardFailed;
    private bool isInterLoaded = false;
    /// <summary>
    /// True while a rewarded load is in flight; LoadRewardedVideo does nothing while it is set, and
    /// only the loaded or failed-to-load event clears it.
    /// </summary>
    bool requesting = false;
    public static RewaredAdControl rewardBasedVideo;
    public static InterstitialAdControl interstitial;
    private static string adPosition = "";
    /// <summary>
    /// Scene index seen last by OnLevelWasLoaded; starting at 2 makes the first load of scene 1
    /// count as coming from scene 2.
    /// </summary>
    int lastLevel = 2;
    /// <summary>
    /// Counts interstitial load errors over the object's life and is not reset on success, so at
    /// most three retries come from errors in total.
    /// </summary>
    int adsFailCount = 0;
    /// <summary>
    /// Creates the manager on a new persistent GameObject on first use; AddComponent runs Awake,
    /// which also finds instance null and sets it.
    /// </summary>
    public static AdManager GetInstance()
    {
        if (instance == null)

        {
            var ins = new GameObject("Admanager").AddComponent<AdManager>();

            DontDestroyOnLoad(ins.gameObject);

            instance = ins;

        }

        return instance;
    }
    /// <summary>
    /// Keeps the first instance and destroys the GameObject of any later copy, so scenes that carry
    /// their own AdManager don't make duplicates.
    /// </summary>
    private void Awake()

    {
        if (instance == null)

        {

            instance = this;

        }

        else if (instance != this)

        {

            Destroy(gameObject);

        }

        DontDestroyOnLoad(gameObject);

    }
    void OnLevelWasLoaded(int level)
    {
        // An interstitial shows only on the move from scene 2 to scene 1, and only once the saved
        // HighLevel reaches 7.
        if(lastLevel == 2 && level == 1){
            int highLevel = PlayerPrefs.GetInt("HighLevel", 0);
            if (highLevel >= 7) {
            ShowAdUnit();
              
            }
        }
       
        // Recorded after the check so the next scene load is compared against this one.
        lastLevel = level;
            
  
    }
   
   

    /// <summary>
    /// Starts both load chains with a 2 second delay; no SDK ad is requested until this is called.
    /// </summary>
    public void LoadAdmob()
    {
        LoadInterstitial(2f);
        LoadRewardedVideo(2f);
    }

   
    /// <summary>
    /// A shown interstitial is used up, so a new control is built and requested almost at once.
    /// </summary>
    void onInterAdClose(object sender, AdListenerEventAgr e) { LoadInterstitial(0.1f); }
    /// <summary>
    /// Retries after 2 seconds for the first three errors; the fourth error brings adsFailCount to
    /// 4 and ends the chain.
    /// </summary>
    void onInterAdError(object sender, AdListenerEventAgr e){ 
        adsFailCount++;
        if(adsFailCount<4)
            LoadInterstitial(2f);
    }
    void onInterAdLoaded(object sender, AdListenerEventAgr e){}
    /// <summary>
    /// Each call replaces the static interstitial with a new control and binds the handlers; the
    /// request runs through Invoke after time seconds, so until then the control exists but is not
    /// loading.
    /// </summary>
    private void LoadInterstitial(float time)
    {
        interstitial = new InterstitialAdControl();
        interstitial.setAdListener();
        interstitial.AdLoaded += onInterAdLoaded;
        interstitial.AdError += onInterAdError;
        interstitial.AdDismissed += onInterAdClose;
        Invoke("RequestInter", time);
    }
    void RequestInter()
    {
        interstitial.loadAds("start_app");
    }
    /// <summary>
    /// A new rewarded control is built only when no request is pending, so repeated close or finish
    /// events can't stack loads.
    /// </summary>
    void LoadRewardedVideo(float time){
        if (!requesting)
        {
            requesting = true;
            rewardBasedVideo = new RewaredAdControl();
            rewardBasedVideo.setRewardedVideoListener();
            rewardBasedVideo.AdRewardedVideoAdLoaded += OnAdRewardLoaded;
            rewardBasedVideo.AdRewardedVideoAdFailedToLoad += OnAdRewardLoadFail;
            rewardBasedVideo.AdRewardedFinish += OnAdRewardDone;
            rewardBasedVideo.AdRewardedVideoCloseWithoutRewarded += OnAdRewardClose;
            Invoke("RequestReward", time);
        }
    }
    void RequestReward(){
        rewardBasedVideo.loadRewarded(SDKManager.config.defaultAdsRewardID);
    }
    /// <summary>
    /// Closing without a reward reports failure to the caller, then loads the next video.
    /// </summary>
    void OnAdRewardClose(object sender, EventArgs e) { 
         rewardFailed?.Invoke();
         LoadRewardedVideo(0.1f); 
    }
    /// <summary>
    /// Finishing grants the reward, then loads the next video.
    /// </summary>
    void OnAdRewardDone(object sender, EventArgs e) { 
        GetRewarded();
        LoadRewardedVideo(0.1f); 
    }
    void OnAdRewardLoadFail(object sender, AdListenerEventAgr e) { requesting = false; }
    void OnAdRewardLoaded(object sender, EventArgs e) { requesting = false;}
    
    /// <summary>
    /// True when the SDK video is loaded or Unity Ads has its rewardedVideo placement ready;
    /// ShowRewardVideo tries them in the same order.
    /// </summary>
    public static bool IsReady()
    {
        if (rewardBasedVideo != null && rewardBasedVideo.isLoaded)
        {
            return true;
        }
        else if (Advertisement.IsReady("rewardedVideo"))
        {
            return true;
        }

        return false;

    }
    /// <summary>
    /// The same check for skippable ads: the SDK interstitial first, then the Unity Ads video
    /// placement.
    /// </summary>
    public static bool IsReadySkip()
    {
        if (interstitial != null && interstitial.isLoaded)
        {
            return true;
        }
        else if (Advertisement.IsReady("video"))
        {
            return true;
        }
        return false;

    }
    /// <summary>
    /// The Unity Ads fallback placements depend on this initialization with the configured id.
    /// </summary>
    void Start()
    {
        
        Advertisement.Initialize(SDKManager.config.unityAdsID);
    }
    /// <summary>
    /// Shows the SDK interstitial if it is loaded, otherwise the Unity Ads video placement, and
    /// only logs when neither is ready.
    /// </summary>
    public static void ShowAdUnit(string position = "")
    {
         if (AdManager.IsReadySkip())
        {
           
            if (interstitial != null && interstitial.isLoaded)
            {
                interstitial.showAds("start_app");
            }
            else if (Advertisement.IsReady("video"))
            {
                Advertisement.Show("video");
            }
        }
        else
            Debug.Log("Skip ads not ready");
    }
    void GetRewarded(){
        StartCoroutine(StartGetReward());
    }
    /// <summary>
    /// Runs the reward 0.2 seconds later; clearing it afterwards means a second finish event grants
    /// nothing.
    /// </summary>
    IEnumerator StartGetReward(){
        yield return new WaitForSeconds(0.2f);
        if (rewarded != null)
        {

            rewarded();
            rewarded = null;
        }
    }
    /// <summary>
    /// Result handler for the Unity Ads rewarded placement: Finished runs rewarded, while Skipped
    /// and Failed run rewardFailed.
    /// </summary>
    void HandleShowResult(ShowResult result)

    {
        switch (result)

        {

            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                rewarded();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                rewardFailed?.Invoke();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                rewardFailed?.Invoke();
                break;

        }
    }
    /// <summary>
    /// Records the position, then either shows an ad from whichever source is ready or reports
    /// failure at once through failed.
    /// </summary>
    public static void ShowRewardVideo(Action action, Action failed = null, string position = "")
    {
        adPosition = position;
        if (AdManager.IsReady())
        {
            // The callbacks are stored only when an ad is ready, so nothing is granted when no ad
            // shows.
            rewarded = action;
            rewardFailed = failed;
            if (rewardBasedVideo != null && rewardBasedVideo.isLoaded)
            {
                rewardBasedVideo.showRewarded();
            }
            else if (Advertisement.IsReady("rewardedVideo"))
            {
                // HandleShowResult is an instance method, so instance must be set before this
                // branch runs.
                var options = new ShowOptions { resultCallback = instance.HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
        }
        else
        {
            Debug.Log("reward not ready");
            failed?.Invoke();
        }

    }
    
}
