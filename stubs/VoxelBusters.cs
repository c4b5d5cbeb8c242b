// Stand-in for the native plugin: the store's billing, which answers a moment later and unpaid,
// and the declarations its disabled demo components name.
using System.Collections;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public static class NPBinding
	{
		static Billing billing;

		public static Billing Billing => billing ? billing : billing = new GameObject ("NPBinding").AddComponent<Billing> ();
	}

	public class Billing : MonoBehaviour
	{
		public static event Action<BillingProduct[], string> DidFinishRequestForBillingProductsEvent;
		public static event Action<BillingTransaction> DidFinishProductPurchaseEvent;
		public static event Action<BillingTransaction[], string> DidFinishRestoringPurchasesEvent;

		// The store answers unpaid; only a test's own call sets this.
		public static bool AnswerPaid;

		void Awake () => DontDestroyOnLoad (gameObject);

		public void RequestForBillingProducts (BillingProduct[] products)
			=> StartCoroutine (Answer ("products listed", () => DidFinishRequestForBillingProductsEvent?.Invoke (products, null)));

		public void BuyProduct (BillingProduct product) => StartCoroutine (Answer (AnswerPaid ? "purchased" : "purchase failed", () => DidFinishProductPurchaseEvent?.Invoke (new BillingTransaction {
			TransactionState = AnswerPaid ? eBillingTransactionState.PURCHASED : eBillingTransactionState.FAILED,
			VerificationState = AnswerPaid ? eBillingTransactionVerificationState.SUCCESS : eBillingTransactionVerificationState.FAILED
		})));

		public void RestorePurchases () => StartCoroutine (Answer (AnswerPaid ? "restored" : "nothing to restore", () => DidFinishRestoringPurchasesEvent?.Invoke (AnswerPaid
			? new[] { new BillingTransaction { TransactionState = eBillingTransactionState.RESTORED, VerificationState = eBillingTransactionVerificationState.SUCCESS } }
			: new BillingTransaction [0], AnswerPaid ? null : "Nothing to restore")));

		// The store's dialog takes a second.
		IEnumerator Answer (string what, Action answer)
		{
			yield return new WaitForSeconds (1);
			Debug.Log ("Store: " + what);
			answer ();
		}
	}

	public static class NPSettings
	{
		public static BillingSettings Billing = new ();
	}

	public class BillingSettings
	{
		public BillingProduct[] Products = new BillingProduct [0];
	}

	public class BillingProduct
	{
		public string Name, ProductIdentifier;

		public override string ToString () => $"BillingProduct: {Name} ({ProductIdentifier})";
	}

	public class BillingTransaction
	{
		public eBillingTransactionState TransactionState;
		public eBillingTransactionVerificationState VerificationState;
	}

	public enum eBillingTransactionState { PURCHASED, RESTORED, FAILED }

	public enum eBillingTransactionVerificationState { SUCCESS, FAILED }

	public class AddressBookContact { }

	public class Leaderboard { }

	public enum eLeaderboardTimeScope { ALL_TIME }
}

namespace VoxelBusters.NativePlugins.Demo
{
	// The plugin's demos are disabled in this build: each says so.
	public class NPDisabledFeatureDemo : MonoBehaviour
	{
		void OnGUI () => GUI.Label (new Rect (0, 0, Screen.width, Screen.height), GetType ().Name + ": this feature is disabled");
	}
}

namespace VoxelBusters.Utility
{
	public class GUIScrollView { }

	public static class Debug { }
}
