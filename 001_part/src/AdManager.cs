using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;
using UnityEngine.Events;

[System.Serializable]
public class AdSequence{
	private bool isFirst = true;

	/// <summary>
	/// Reading this consumes it: it returns true only on the first read per instance. ShowSequence
	/// reads it only when skipFirst is true, because &amp;&amp; short-circuits.
	/// </summary>
	public bool IsFirst {
		get {
			var tmp = isFirst;
			isFirst = false;
			return tmp;
		}
		
	}

	private int count;
	public int Count {
		get {
			return count;
		}
		set {
			count = value;
		}
	}

	public AdNetwork[] adSequence;
	[Tooltip("Ad Network to use in case admob, charboost, or ad colony ads cannot be shown.")]
	public AdNetwork failOver = AdNetwork.EMPTY;
	public bool skipFirst = true;
	
}


/// <summary>
/// Persistent singleton that picks which ad network to show for each numbered slot and grants 50
/// coins for a finished rewarded video.
/// </summary>
public class AdManager : MonoBehaviour {
	
	private int currentSeqNum = 0;
	
	public BannerSize admobBannerSize = BannerSize.SmartBanner;
	
	public AdSequence[] adSequences;
	
	private AdMob adMob = new AdMob();
	
	public bool admobBanner = false;
	public GoogleMobileAds.Api.AdPosition admobBannerPosition;
	
	private bool initialized = false;
	

	[Header("Apple Store")]
	[Tooltip("Apple IOS: Admob Banner ID")]
	public string aSAdmobBannerID;
	[Tooltip("Apple IOS: Admob Interstitial ID")]
	public string aSAdmobInterstitialID;
	[Tooltip("Apple IOS: Chartboost ID")]
	public string aSChartboostID;
	[Tooltip("Apple IOS: Chartboost Signature")]
	public string aSChartboostSignature;
	[Tooltip("Apple IOS: Unity Ads ID")]
	public string aSUnityAdsID;
	
	
	string admobBannerID;
	string admobInterstitialID;
	string chartboostID;
	string chartboostSignature;
	string unityAdsID;
	string supersonicAppKey;

	/*
	 * Ad Network initialization flags
	 */
	bool initAdmobBanner = false;
	bool initAdmobInterstitial = false;
	bool initSuperSonic = false;	
	
	private static AdManager _instance;
	
	/// <summary>
	/// Start and Awake both call initialize. The initialized flag makes the second call do nothing.
	/// </summary>
	public void Start(){
		_instance = this;
		initialize();

		DontDestroyOnLoad (this.gameObject);
	}

		void OnEnable()
	{
		// Register for video callbacks if you would like to reward the user with in-game current.
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
	}
	

	void OnDisable()
	{
		// Remove event handlers
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
	}
	
	/// <summary>
	/// A second AdManager, for example from reloading the first scene, destroys itself so only one
	/// instance handles ads.
	/// </summary>
	void Awake(){
		if(_instance == null){
			_instance = this;
			initialize();
			DontDestroyOnLoad(this);
		} else {
			if(this != _instance){
				Destroy(this.gameObject);
				return;
			}
		}
	}
	
	
	/// <summary>
	/// Lazily finds a scene instance if Awake has not run yet. initialize is called on every
	/// access, but the flag makes that cheap.
	/// </summary>
	public static AdManager Instance{

		get{
			if(_instance == null){
				_instance = (AdManager)FindObjectOfType(typeof(AdManager));
				if( _instance && _instance.gameObject){
     					DontDestroyOnLoad (_instance.gameObject);
				}
			}	

			if(_instance != null){
				_instance.initialize();
			}
			
			
			return _instance;
		}
	}

	/**
	 * initializes each ad network
	 */
	void initialize(){
		Debug.Log ("initialize called..."); 
		// Only the Apple Store IDs are copied in. The banner is requested up front only when
		// admobBanner is ticked; interstitials load on first show.
		if(!initialized){
			
			admobBannerID = aSAdmobBannerID;
			
			admobInterstitialID = aSAdmobInterstitialID;

			chartboostID = aSChartboostID;

			chartboostSignature = aSChartboostSignature;

			unityAdsID = aSUnityAdsID;
			
			if(admobBanner){
				initializeAdmobBanner();
			}
			
			initialized = true;
		}
	}
	
	void initAdNetwork(AdNetwork adNetwork){
		switch(adNetwork){

		case AdNetwork.EMPTY:
			break;

		case AdNetwork.ADMOBINTERSTITIAL:
			initializeAdmobInterstitial();
			break;
			
		case AdNetwork.CHARTBOOST:
			initializeChartboost();
			cacheChartboost();
			break;
			
		case AdNetwork.UNITYADS:
			initializeUnityAds();
			break;

		case AdNetwork.UNITYADSREWARDEDVIDEO:
			initializeUnityAds();
			break;
		
		case AdNetwork.CHARTBOOSTREWARDEDVIDEO:
			initializeChartboost();
			cacheChartboost();
			break;

		}	
	}
	
	//call functions in script using AdManager.Instance.ShowSequence(<sequenceid>);
	//..can also call buttons in inspector under on click using AdManager.ShowSequence and typing
	
	/// <summary>
	/// shows an ad sequence 
	/// </summary>
	/// <param name="sequenceId">sequencing to show.</param>
	public void ShowSequence(int sequenceId){
		
		
		// Players with "NoAds" set to "true" see no sequence ads. ShowSequenceRewarded has no such
		// check, so rewarded videos still play for them.
		if(UnityEngine.PlayerPrefs.GetString ("NoAds") == "true")
		{
			return;
		}
		if(adSequences.Length - 1 >= sequenceId){
			
			//Sets whether the current sequence is the first in the sequence of networks
			
			currentSeqNum = sequenceId;
			
			AdSequence sequence = adSequences[sequenceId];
			
			//The current ad network to be shown (selected from the sequence array)
			AdNetwork current = sequence.adSequence[sequence.Count];
			
			//if we don't want to skip the first, don't step into the if statement,
			//otherwise, if skip first is true, go into the if statement and next
			//won't be incremented to the second in the sequence unless after the first player changes screens
			//or closes and reopens app, else no ad will be shown
			if(!(sequence.skipFirst && sequence.IsFirst)){
				
//				Next is the next one in the ad network array within the current ad sequence chosen
				sequence.Count = (sequence.Count + 1) % sequence.adSequence.Length;
				
				Debug.Log (sequence.Count);
				
				Debug.Log (current);
				
//				if an ad network fails, then the failover is shown
				if(!showAdNetwork(current ) ){
					ShowFailover(current, sequence.failOver);
				}
			}
			
		}
		
	}
	
	public void ShowSequenceRewarded(int sequenceId){
		

			if(adSequences.Length - 1 >= sequenceId){
				
				//Sets whether the current sequence is the first in the sequence of networks
				
				currentSeqNum = sequenceId;
				
				AdSequence sequence = adSequences[sequenceId];
				
				//The current ad network to be shown (selected from the sequence array)
				AdNetwork current = sequence.adSequence[sequence.Count];
				
				//if we don't want to skip the first, don't step into the if statement,
				//otherwise, if skip first is true, go into the if statement and next
				//won't be incremented to the second in the sequence unless after the first player changes screens
				//or closes and reopens app, else no ad will be shown
				if(!(sequence.skipFirst && sequence.IsFirst)){
					
					//					Next is the next one in the ad network array within the current ad sequence chosen
					sequence.Count = (sequence.Count + 1) % sequence.adSequence.Length;
					
					Debug.Log (sequence.Count);
					
					Debug.Log (current);
					
					//				if an ad network fails, then the failover is shown
					if(!showAdNetwork(current ) ){
						ShowFailover(current, sequence.failOver);
					}
				}
				
			}
		
	}
	
	/// <summary>
	/// Returns true for EMPTY and for any value with no case, so those never trigger a failover.
	/// </summary>
	public bool showAdNetwork(AdNetwork currNetwork){
		
		bool ret = true;
		
		switch(currNetwork){
			
		case AdNetwork.EMPTY:
			break;
			
		case AdNetwork.ADMOBINTERSTITIAL:
			ret =  ShowAdmobInterstitial();
			break;
			
		case AdNetwork.CHARTBOOST:
			ret =  ShowChartboostInterstitial();
			break;

		case AdNetwork.UNITYADS:
			ret = ShowUnityAds();
			break;

		case AdNetwork.CHARTBOOSTREWARDEDVIDEO:
			ret = ShowChartboostRewardedVideo();
			break;

		case AdNetwork.UNITYADSREWARDEDVIDEO:
			ret = ShowUnityRewardedVideo("rewardedVideo");
			break;
		
		}
		

		
		return ret;
	}
	
	/*
	 * Admob ads
	 */
	public void initializeAdmobBanner(){
		
		// The flag is set even if the size matched no case, so the banner is requested at most
		// once.
		if(!initAdmobBanner){
			switch(admobBannerSize){
				
			case BannerSize.Banner:
				adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.Banner, admobBannerPosition);
				break;
				
			case BannerSize.IABBanner:
				adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.IABBanner, admobBannerPosition);
				break;
				
			case BannerSize.Leaderboard:
				adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.Leaderboard, admobBannerPosition);
				break;

			case BannerSize.MediumRectangle:
				adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.MediumRectangle, admobBannerPosition);
				break;

			case BannerSize.SmartBanner:
				adMob.RequestBanner(admobBannerID, GoogleMobileAds.Api.AdSize.SmartBanner, admobBannerPosition);
				break;
			}
			initAdmobBanner = true;
		}
		
	}
	
	// Code for initializing interstitials
	void initializeAdmobInterstitial(){
		
		if(!initAdmobInterstitial){
			adMob.RequestInterstitial(admobInterstitialID);
			initAdmobInterstitial = true;
		}
	}
	
	// Code for showing admobs interestitials
	bool ShowAdmobInterstitial(){
		
		bool shown;
		
		// The first call only starts loading, and loading finishes later, so that call returns
		// false and the failover runs.
		initializeAdmobInterstitial();
		
		shown = adMob.ShowInterstitial();
		
		return shown;
	}
	/*
	 * Chartboost ads
	 */
	void initializeChartboost(){
		// Initializing also caches an interstitial and a rewarded video at the Default location,
		// so a later show call can find one ready.
		if (!CBExternal.isInitialized ()) {
			CBExternal.initWithAppId (chartboostID, aSChartboostSignature);
			CBExternal.cacheInterstitial (CBLocation.Default);
			CBExternal.cacheRewardedVideo(CBLocation.Default);
			Debug.Log("Chartboost initialized. key: " + chartboostID);
		}
	}
	
	void cacheChartboost(){
		if (!CBExternal.isInitialized ()) {
			CBExternal.initWithAppId (chartboostID, aSChartboostSignature);
			Debug.Log("Chartboost initialized. key: " + chartboostID);
		}
	}
	
	/// <summary>
	/// Returns true only on a cache hit. A miss starts a new cache so a later call may succeed.
	/// </summary>
	bool ShowChartboostInterstitial(){
		
		bool ret = true;
		initializeChartboost();
		if (CBExternal.hasInterstitial(CBLocation.Default)){
			CBExternal.showInterstitial(CBLocation.Default);
			Debug.Log("Chartboost show interstitial called.");
		}
		else{
			ret = false;
			CBExternal.cacheInterstitial(CBLocation.Default);
			Debug.Log("Chartboost interstitial not cached.");
		}

		return ret;
	}
	
	bool ShowChartboostRewardedVideo(){
		
		bool ret = true;
		initializeChartboost();
		if (CBExternal.hasRewardedVideo(CBLocation.Default)){
			CBExternal.showRewardedVideo(CBLocation.Default);
			Debug.Log("Chartboost show interstitial called.");
		}
		else{
			ret = false;
			CBExternal.cacheRewardedVideo(CBLocation.Default);
			Debug.Log("Chartboost interstitial not cached.");
		}
		
		return ret;
	}

	
	/// <summary>
	/// Grants a fixed 50 coins whatever the reward and location reported by Chartboost.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward){
		addCoins (50);
	}

	
	void initializeUnityAds(){
		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize (unityAdsID);
		}
	}
	
	bool ShowUnityAds(){
		
		bool ret = true;
		initializeUnityAds ();
		if (Advertisement.isSupported && Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			ret = false;
		}

		return ret;
	}
	
	bool ShowUnityRewardedVideo(string zone = "rewardedVideo"){
		initializeUnityAds();
		bool ret = true;
		// An empty zone becomes null, which asks Unity Ads for its default placement.
		if(string.Equals(zone, string.Empty))
		{
			zone = null;
		}
		var options = new ShowOptions();
		options.resultCallback =  AdCallbackhandler;
		
		if (Advertisement.IsReady (zone)) {
			Advertisement.Show(zone, options);
		} else {
			ret = false;
		}
		
		return ret;
	}
	public void addCoins(int id){
		int total = PlayerPrefs.GetInt ("totalCoins", 0);
		PlayerPrefs.SetInt ("totalCoins", total + id);
	}
	/// <summary>
	/// Only Finished pays out. Skipped and Failed grant nothing.
	/// </summary>
	private void AdCallbackhandler(ShowResult result){
		
		switch (result) {
		case ShowResult.Finished:
			Debug.Log("Ad Finished. Rewarding player...");
			addCoins(50);
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad skipped. Son, I am dissapointed in you");
			break;
		case ShowResult.Failed:
			Debug.Log("I swear this has never happened to me before");
			break;
		}
	}
	
	
	
	/*
	 * Handles ad failovers.
	
	 */
	public void HideBanner(){
		if (adMob != null && adMob.bannerView != null) {
			adMob.bannerView.Hide ();
		}
	}
	
	/// <summary>
	/// bannerView exists only after initializeAdmobBanner has run, so the inner call is then a
	/// no-op.
	/// </summary>
	public void ShowBanner(){
		if(adMob != null && adMob.bannerView!=null){
			initializeAdmobBanner();
			adMob.bannerView.Show();
		}
		
	}
	
	/// <summary>
	/// The failover is skipped when it is the network that just failed, and its own result is
	/// ignored. Each request gets at most one fallback attempt.
	/// </summary>
	void ShowFailover(AdNetwork current, AdNetwork failOver){
		
//		Shows failover for a segment in the sequence
		if(current != failOver){
			showAdNetwork(failOver);
		}
	}
	
//	uses the default failover for the sequence in case a network cannot be shown
	public void ShowDefaultFailover(AdNetwork current){
		// Uses whichever slot ShowSequence or ShowSequenceRewarded picked last.
		AdNetwork failover = adSequences[currentSeqNum].failOver;
      
//		Shows default failover when standard failover did not work
		
		if(current != failover){
			showAdNetwork(failover);
		}
	}
}
