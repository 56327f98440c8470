/*
 * Wraps one Google Mobile Ads banner and one interstitial. RequestBanner builds and loads a banner
 * that callers show or hide through the public field. RequestInterstitial creates an interstitial,
 * hooks its events and starts loading it; ShowInterstitial then shows that loaded ad at most once.
 * When the ad closes, or fails to load (up to a limit), it is destroyed and requested again with
 * the stored ID. Every request carries an "npa" extra taken from the "AdmobGdpr" preference.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMob{

	public BannerView bannerView;
	/// <summary>
	/// Null until RequestInterstitial runs, so ShowInterstitial and ReinitializeIterstitial must
	/// not be called before it.
	/// </summary>
	private InterstitialAd interstitial;

	/// <summary>
	/// Set after a successful Show and cleared on every new request, so each loaded interstitial is
	/// shown at most once.
	/// </summary>
	private bool interstitialShowed = false;
	/// <summary>
	/// Set once load failures pass the retry limit; nothing in this class clears it, so
	/// ShowInterstitial returns false from then on.
	/// </summary>
	private bool interstitialStopped = false;
	/// <summary>
	/// Counts failed loads across every reload and is never reset here, so the retry limit covers
	/// the whole lifetime of this object.
	/// </summary>
	private int interstitialFailedCounter = 0;
	private string interstitialID;


	/*
	 * Create and Request a banner to be displayed at the given position.
	 */
	public void RequestBanner(string adID, AdSize adSize,
	                          AdPosition adPosition){

		// Each call replaces bannerView with a new banner, and Show and Hide act on whichever
		// banner was created last.
		bannerView = new BannerView (adID, adSize, adPosition);


		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosing;
		// OnAdClosed has two handlers, and both run on every close.
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
		
		// Load the banner with the request.
		bannerView.LoadAd(createAdRequest());
	}
	
	/*
	 * Create and request an interstitial ad.
	 */
	public void RequestInterstitial(string adID){

		// Kept so ReinitializeIterstitial can request again with the same ID.
		interstitialID = adID;

		interstitial = new InterstitialAd (adID);

		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosing;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		
		// Load the intersitial with the request.
		interstitial.LoadAd(createAdRequest());

		interstitialShowed = false;
	}


	/// <summary>
	/// Called after an ad closes and after each retried load failure. The new InterstitialAd gets
	/// its handlers registered again inside RequestInterstitial.
	/// </summary>
	public void ReinitializeIterstitial(){
		
		//        Destroys the current interstitial
		interstitial.Destroy ();
		
		//        recreates a new interstitial ad for the next time the user wants to see one
		RequestInterstitial (interstitialID);
		interstitialShowed = false;
	}
	/*
	 * Creates an ad request...
	 * ..attaches gdpr to ad request for legality in europe
	 */
	private AdRequest createAdRequest(){
		
		// GetInt returns 0 for a missing key, so only a stored 1 sends "npa" as "1"
		// (non-personalized ads); any other value, including unset, sends "0".
		if(PlayerPrefs.GetInt("AdmobGdpr") == 1){
			
			return new AdRequest.Builder()
				.AddExtra("npa", "1") 
					.Build();
		}
		else {
			return new AdRequest.Builder()
				.AddExtra("npa", "0")
					.Build();
		}
	}
	
	public bool ShowInterstitial(){
		
		// A false result lets a caller fall back to another network, which is what showAdNetwork's
		// callers do.
		if (!interstitialShowed && !interstitialStopped) {
			// If the ad is not loaded, the shown flag stays false, so a later call can still show
			// it once loading finishes.
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				interstitialShowed = true;
				return true;
			} else {
				Debug.Log ("Interstitial is not ready yet.");
				return false;
			}
		} else {
			
			Debug.Log ("Interstitial already showed");
			
			return false;
		}
	}
	#region Banner callback handlers

	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	
	#endregion

	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		MonoBehaviour.print(args.ToString());
		// The post-increment compares the old value: counter values 0 to 19 retry, so failures 1
		// through 20 reload and the 21st sets interstitialStopped.
		if(interstitialFailedCounter++ < 20){
			ReinitializeIterstitial();
		} else {
			interstitialStopped = true;
		}
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
		// Loading a fresh ad here clears interstitialShowed, so the next ShowInterstitial has a
		// new ad to show.
		ReinitializeIterstitial();    
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
}
