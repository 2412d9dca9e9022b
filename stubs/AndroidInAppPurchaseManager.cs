// Stand-in for the Android billing plugin: there is no store, so it answers on a later frame and never takes payment.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
	internal static T created;

	/// <summary>
	/// Made on first use, on an object of its own in the scene that outlives a level load.
	/// </summary>
	public static T instance {
		get {
			if (created == null) {
				created = new GameObject { name = typeof (T).Name }.AddComponent<T> ();
				DontDestroyOnLoad (created.gameObject);
			}
			return created;
		}
	}

	public static T Instance { get { return instance; } }
}

public class BillingPurchase {
	public string SKU;
}

public class BillingResult {
	public bool isSuccess;
	public BillingPurchase purchase;
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	public static event Action<BillingResult> ActionBillingSetupFinished = delegate { };
	public static event Action<BillingResult> ActionRetrieveProducsFinished = delegate { };
	public static event Action<BillingResult> ActionProductPurchased = delegate { };
	public static event Action<BillingResult> ActionProductConsumed = delegate { };
	// Only a test's own call sets this; otherwise every purchase is refused as unpaid.
	internal static bool pays;
	readonly List<string> products = new List<string> ();
	readonly List<string> owned = new List<string> ();

	public void AddProduct (string SKU) {
		products.Add (SKU);
	}

	public void loadStore () {
		Answer ("store connection", null, true, () => ActionBillingSetupFinished);
	}

	public void retrieveProducDetails () {
		Answer ("product details", null, true, () => ActionRetrieveProducsFinished);
	}

	public void Purchase (string SKU) {
		bool paid = pays && products.Contains (SKU);
		if (paid) {
			owned.Add (SKU);
		}
		Answer ("purchase of " + SKU, SKU, paid, () => ActionProductPurchased);
	}

	public void Consume (string SKU) {
		Answer ("consume of " + SKU, SKU, owned.Remove (SKU), () => ActionProductConsumed);
	}

	/// <summary>
	/// The callback is read when the answer comes, as a listener may subscribe after asking.
	/// </summary>
	static void Answer (string what, string SKU, bool ok, Func<Action<BillingResult>> callback) {
		PlayerLoop.Post (() => {
			Console.WriteLine ("Billing: " + what + (ok ? " succeeded" : " refused"));
			callback () (new BillingResult { isSuccess = ok, purchase = new BillingPurchase { SKU = SKU } });
		});
	}

	internal static void Reset () {
		created = null;
		pays = false;
		ActionBillingSetupFinished = ActionRetrieveProducsFinished = ActionProductPurchased = ActionProductConsumed = delegate { };
	}
}
