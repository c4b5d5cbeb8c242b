/*
 * Drives the main menu, where each button plays a click sound and calls the scene fader, the ad
 * manager or the cross-promotion object, all looked up by name, and Escape opens the quit popup.
 * It also handles buying and restoring the remove-ads product through the billing plugin. A button
 * sets showPurchaseMessage and starts the request, and OnGUI covers the screen with a wait message
 * while that flag is set. The billing callbacks clear the flag and, on success, store
 * inAppPurchased as 1 and show a success popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

public class Main_Menu_UI_Manager : MonoBehaviour {

	bool showPurchaseMessage;
	GUIStyle currentStyle = null;

	void Start ()
	{
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Unity reports the Android back key as Escape, so back also opens the quit prompt
		// together with an interstitial.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().displayApplicationQuitPopup ();
			GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
		}
	}

	public void Play_button_pressed()
	{	
		Initiate.Fade ("Select_Level", Color.black, 1.0f);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void MoreGamesPressed()
	{
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showMoreApps ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
	}

	public void RateUsPressed()
	{
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showRateUs ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
	}

	public void PrivacyPolicyPressed()
	{
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().ShowPrivacyPolicy ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
	}
	
	//=========StoreKit Codes Start========

	void OnEnable ()
	{
		// Each enable asks again for the product list and subscribes the three handlers, and
		// OnDisable removes the same three so that enabling again does not attach them twice.
		NPBinding.Billing.RequestForBillingProducts(NPSettings.Billing.Products);
		Billing.DidFinishRequestForBillingProductsEvent		+= OnDidFinishRequestForBillingProducts;
		Billing.DidFinishProductPurchaseEvent     			+= OnDidFinishTransaction;
		Billing.DidFinishRestoringPurchasesEvent         	+= OnDidFinishRestoringPurchases;
	}
	
	void OnDisable ()
	{
		Billing.DidFinishRequestForBillingProductsEvent		-= OnDidFinishRequestForBillingProducts;
		Billing.DidFinishProductPurchaseEvent         		-= OnDidFinishTransaction;
		Billing.DidFinishRestoringPurchasesEvent         	-= OnDidFinishRestoringPurchases;
	}
	
	/// <summary>
	/// This handler only logs the error text and, when an array arrived, its length and each
	/// product; the list is not stored.
	/// </summary>
	private void OnDidFinishRequestForBillingProducts (BillingProduct[] _products, string _error)
	{
		
		Debug.Log (string.Format ("Billing products request finished. Error = {0}.", _error));
		
		// print product information
		if (_products != null)
		{
			Debug.Log (string.Format ("Totally {0} billing products information were received.", _products.Length));
			
			foreach (BillingProduct _product in _products)
			{
				Debug.Log (_product.ToString ());
			}
		}
	}

	private void OnDidFinishTransaction (BillingTransaction _transaction)
	{
		// The wait overlay is dropped for every result, including failed or cancelled ones; only a
		// transaction that is both verified and PURCHASED sets inAppPurchased and shows the popup.
		showPurchaseMessage = false;
		if (_transaction.VerificationState == eBillingTransactionVerificationState.SUCCESS && _transaction.TransactionState == eBillingTransactionState.PURCHASED)
		{
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Success";
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "Removed Ads Successfully! Please restart this app to remove ads completely.";
			
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp();
			PlayerPrefs.SetInt ("inAppPurchased", 1);
			PlayerPrefs.Save ();
		}
		
	}

	private void OnDidFinishRestoringPurchases (BillingTransaction[] _transactions, string _error)
	{
		showPurchaseMessage = false;
		// Only the first transaction is checked; a null or empty array, or a first entry that is
		// not RESTORED, just clears the overlay.
		if (_transactions != null && _transactions.Length > 0 && _transactions[0].TransactionState == eBillingTransactionState.RESTORED)
		{
			PlayerPrefs.SetInt ("inAppPurchased", 1);
			PlayerPrefs.Save ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Success";
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "Removed Ads Successfully! Please restart this app to remove ads completely.";
			
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp();
		}
		
	}


	//=======StoreKit Functions start=========

	public void removeAdsClicked() {
		// This buys the first product listed in NPSettings.Billing.Products, and the overlay stays
		// up until a purchase callback clears the flag.
		showPurchaseMessage = true;
		NPBinding.Billing.BuyProduct (NPSettings.Billing.Products [0]);
	}

	public void restorePurchaseClicked() {
		showPurchaseMessage = true;
		NPBinding.Billing.RestorePurchases ();
	}

	//==========StoreKit Functions End=========

	void OnGUI () {

		if (showPurchaseMessage) {
			InitStyles();
			// A full-screen box using the cached 75%-opaque black background dims everything
			// behind the message.
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, currentStyle);
			string noteText = "Please wait while processing your purchase...";
			float height = 768;
			// The font scales from a 768-pixel reference height, so 768 gives 42, 1536 gives 84
			// and 512 gives 28. The size is written into GUI.skin.label, so other labels drawn
			// with this skin get it too.
			GUI.skin.label.fontSize = Mathf.RoundToInt((Screen.height/height)*42);
			GUI.Label(new Rect(10, 500, Screen.width, Screen.height), noteText);
		}

	}
	
	void InitStyles() {
		// The style is built once and cached, and it copies GUI.skin.box, which can only be used
		// inside OnGUI, so it is created lazily from there.
		if (currentStyle == null) {
			currentStyle = new GUIStyle(GUI.skin.box);
			currentStyle.normal.background = MakeTex(10, 10, new Color(0f, 0f, 0f, 0.75f));
		}
	}
	
	/// <summary>
	/// Fills a width×height array with one color and uploads it with Apply; 10×10 gives 100
	/// identical pixels.
	/// </summary>
	Texture2D MakeTex(int width, int height, Color col) {
		Color[] pix = new Color[width * height];
		for (int i = 0; i < pix.Length; i++)
			pix[i] = col;
		Texture2D result = new Texture2D(width, height);
		result.SetPixels(pix);
		result.Apply();
		return result;
	}
}
