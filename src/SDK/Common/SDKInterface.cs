/*
 * Declares the internal contracts between the game and an ads and analytics SDK. Listener
 * interfaces receive callbacks such as ad loaded, error, dismissed, reward and finish. Client
 * interfaces issue commands for banners, interstitials, rewarded video, exit ads and SDK setup.
 * Only signatures appear here, so implementers decide when callbacks fire.
 */
using Assets.SimpleAndroidNotifications.Enums;
using UnityEngine;

namespace SDK.Common
{ 
    internal interface IAdListener {
		void onLoaded(string param);
		void onError(string param, string error);
		void onDismissed(string param);
	}
	internal interface ISDKListener {
		void onFinish(int intfinish, string str);
	}

	internal interface BannerAdClient
	{
		void showBanner(int position);
		void hideBanner();
	}
	internal interface IntertitialAdClient
	{
		void setAdListener();
		void loadAds(string param);
		void loadAds();
		void loadAndShowAds(string param);
		void showAds(string param);
		void showAds();
        void showTest(string str);
        void addDeviceTest(string str);
    }

    /// <summary>
    /// Closing a video without a reward has its own callback, onVideoCloseWithOutRewarded, apart
    /// from onRewarded.
    /// </summary>
    internal interface RAdListener
	{
		void onRewarded();
		void onRewardedVideoAdFailedToLoad(string paramString);
		void onRewardedVideoAdLoaded();
		void onVideoCloseWithOutRewarded();
	}

	internal interface RewardedAdClient
	{
		void setRewardedVideoListener();
		string getRewardedAdsInfo();
		/// <summary>
		/// Does in one call what loadRewarded followed by showRewarded does in two.
		/// </summary>
		void loadAndShowRewarded(string video_ads_id);
		void showRewarded();
		void loadRewarded(string video_ads_id);
	}
	internal interface SDKClient {
		void startSDK();
		void initSDK(string flurryId, string firebaseAppId, string firebaseKey);
		void initializeAppX(string s1, string s2, string s3, string s4, string s5);
        void logEvent(string s1, string s2);
        void exitApp();
        void showTest(string str);
        void showExitAds();
        void loadExitAds();
        bool isExitAdLoaded();
        string getMoreApp();
        string getRatingDialog();
        /// <summary>
        /// Takes the same settings as setDefaultAdsAllParam, plus a leading param string.
        /// </summary>
        void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
        void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
        void startReceiver();
    }
}
