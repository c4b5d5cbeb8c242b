// Stand-in for the ad and in-app services: each call logs what the service would show.
using UnityEngine;

// The ad manager: one kept across scenes. Started after the remove-ads purchase, it shows no interstitial.
public class AdsInappManager : MonoBehaviour
{
	static AdsInappManager instance;
	bool adsRemoved;

	void Awake ()
	{
		if (instance) {
			DestroyImmediate (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
		adsRemoved = PlayerPrefs.GetInt ("inAppPurchased") == 1;
	}

	void OnDestroy ()
	{
		if (instance == this)
			instance = null;
	}

	public void showInterstitialAd () => Debug.Log (adsRemoved ? "Ads: removed, no interstitial" : "Ads: interstitial shown");

	public void showMoreApps () => Debug.Log ("Ads: more games page shown");

	public void showRateUs () => Debug.Log ("Ads: rating page shown");

	public void ShowPrivacyPolicy () => Debug.Log ("Ads: privacy policy shown");
}

// The cross-promotion icon of the main menu.
public class CrossPromotion : MonoBehaviour
{
	public void showCPIcon () => Debug.Log ("CrossPromotion: icon shown");

	public void hideCPIcon () => Debug.Log ("CrossPromotion: icon hidden");
}
