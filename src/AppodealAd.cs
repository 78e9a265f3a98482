/*
 * Starts the Appodeal ad SDK at launch and receives its events. Awake first asks for the Android
 * runtime permissions, passing this object to get the answers, then initializes the SDK for
 * interstitial and banner ads only. It then registers this object for banner and interstitial
 * events. The video handlers exist to satisfy the listener interfaces, but no video callbacks are
 * registered here. Every handler only writes to the Unity log.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;


public class AppodealAd : MonoBehaviour,
	IBannerAdListener,
	IInterstitialAdListener,
	INonSkippableVideoAdListener,
	IPermissionGrantedListener,
	IRewardedVideoAdListener,
    ISkippableVideoAdListener
{
	private string appKey = "YOUR_APPODEAL_APP_KEY";
	
	void Awake()
	{
		
		// The answers arrive through writeExternalStorageResponse and accessCoarseLocationResponse
		// below, where a result of 0 means granted.
		Appodeal.requestAndroidMPermissions (this);
        Init();
	}
	
	private void Init()
	{

		// Logging and test mode are switched off before initialize, so these settings are in place
		// when the SDK starts.
		Appodeal.setLogging(false);
		Appodeal.setTesting(false);
		
		// The type flags are combined with bitwise OR, so this one call sets up both banners and
		// interstitials, the two types the other scripts show.
		Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.BANNER);

		// Registered after initialize, so banner and interstitial events reach the handlers in the
		// regions below.
		Appodeal.setBannerCallbacks(this);
		Appodeal.setInterstitialCallbacks(this);
	}
	
	#region BannerAd callback handlers
	public void onBannerLoaded()
	{
		Debug.Log("Banner loaded");
	}
	
	public void onBannerFailedToLoad()
	{
		Debug.Log("Banner failed");
	}
	
	public void onBannerShown()
	{
		Debug.Log("Banner opened");
	}
	
	public void onBannerClicked()
	{
		Debug.Log("banner clicked");
	}
	#endregion
	
	#region InterstitialAd callback handlers
	public void onInterstitialLoaded()
	{
		Debug.Log("Interstitial loaded");
	}
	
	public void onInterstitialFailedToLoad()
	{
		Debug.Log("Interstitial failed");
	}
	
	public void onInterstitialShown()
	{
		Debug.Log("Interstitial opened");
	}
	
	public void onInterstitialClicked()
	{
		Debug.Log("Interstitial clicked");
	}
	
	public void onInterstitialClosed()
	{
		Debug.Log("Interstitial closed");
	}
	#endregion
	
	#region SkippableVideoAd callback handlers
	public void onSkippableVideoLoaded()
	{
		Debug.Log("Skippable Video loaded");
	}
	
	public void onSkippableVideoFailedToLoad()
	{
		Debug.Log("Skippable Video failed");
	}
	
	public void onSkippableVideoShown()
	{
		Debug.Log("Skippable Video opened");
	}
	
	public void onSkippableVideoClosed()
	{
		Debug.Log("Skippable Video closed");
	}
	
	public void onSkippableVideoFinished()
	{
		Debug.Log("Skippable Video finished");
	}
	#endregion
	
	#region NonSkippableVideoAd callback handlers
	public void onNonSkippableVideoLoaded() {
		Debug.Log("NonSkippable Video loaded");
	}
	
	public void onNonSkippableVideoFailedToLoad() {
		Debug.Log("NonSkippable Video failed");
	}
	
	public void onNonSkippableVideoShown() {
		Debug.Log("NonSkippable Video opened");
	}
	
	public void onNonSkippableVideoClosed() {
		Debug.Log("NonSkippable Video closed");
	}
	
	public void onNonSkippableVideoFinished() {
		Debug.Log("NonSkippable Video finished");
	}
	#endregion
	
	#region RewardedVideoAd callback handlers
	public void onRewardedVideoLoaded()
	{
		Debug.Log("Rewarded Video loaded");
	}
	
	public void onRewardedVideoFailedToLoad()
	{
		Debug.Log("Rewarded Video failed");
	}
	
	public void onRewardedVideoShown()
	{
		Debug.Log("Rewarded Video opened");
	}
	
	public void onRewardedVideoClosed()
	{
		Debug.Log("Rewarded Video closed");
	}
	
	/// <summary>
	/// The amount and name come from the SDK and are only logged, and no reward is granted here.
	/// </summary>
	public void onRewardedVideoFinished(int amount, string name)
	{
		Debug.Log("Rewarded Video Reward: " + amount + " " + name);
	}
	#endregion
	
	#region IPermissionGrantedListener implementation
	public void writeExternalStorageResponse (int result)
	{
		if (result == 0) {
			Debug.Log ("WRITE_EXTERNAL_STORAGE permission granted");
		} else {
			Debug.Log ("WRITE_EXTERNAL_STORAGE permission grant refused");
		}
	}
	
	public void accessCoarseLocationResponse (int result)
	{
		if (result == 0) {
			Debug.Log ("ACCESS_COARSE_LOCATION permission granted");
		} else {
			Debug.Log ("ACCESS_COARSE_LOCATION permission grant refused");
		}
	}	
	#endregion
}
