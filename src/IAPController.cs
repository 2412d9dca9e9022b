/*
 * Sells three consumable SKUs through the Android billing manager and adds their amounts to
 * Init.HATI. Start keeps one persistent instance, maps the SKUs to amounts, subscribes to billing
 * events and loads the store. Billing setup then requests product details, and each step repeats
 * its request on failure. A successful purchase of a known SKU is consumed, and only a successful
 * consume grants the reward and raises actionCallBackAddHati.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class IAPController : MonoBehaviour
{
    public static IAPController instance;
    /// <summary>
    /// Starts with an empty delegate, so raising it later needs no null check.
    /// </summary>
    public event System.Action actionCallBackAddHati = delegate { };

    /// <summary>
    /// Becomes true only once product details load; nothing in this class reads it.
    /// </summary>
    bool _isInited = false;
    /// <summary>
    /// Maps each SKU to the amount added to Init.HATI; for example, "1500_lope" adds 1500.
    /// </summary>
    Dictionary<string, int> dicSKU;

    void Start()
    {
        // A later copy destroys its own GameObject, so only the first instance subscribes to
        // billing events.
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
        }
        instance = this;

        _isInited = false;

        dicSKU = new Dictionary<string, int>();

        dicSKU.Add("500_lope", 500);
        dicSKU.Add("1500_lope", 1500);
        dicSKU.Add("3000_lope", 3000);

        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("500_lope");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("1500_lope");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct("3000_lope");

        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();
    }

    /// <summary>
    /// The reward does not come from this call; it arrives through OnProductPurchased and then
    /// OnProductConsumed.
    /// </summary>
    public void Beli(string sku)
    {
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(sku);
    }

    void OnBillingConnected(BillingResult result)
    {
        if (result.isSuccess)
        {
            AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
            //Store connection is Successful. Next we loading product and customer purchasing details
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();

            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
        }
        else
        {
            // The handler stays subscribed, so the result of this reload comes back here.
            SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();

        }
    }

    void OnRetriveProductsFinised(BillingResult result)
    {
        if (result.isSuccess)
        {
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
            _isInited = true;
        }
        else
        {
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
        }
    }
    
    void OnProductPurchased(BillingResult result)
    {
        if (result.isSuccess)
        {
            //let's flush purchase since for this sample its Consumable prodvuct
            //you should not do that for Non-Consumable products
            string sku = result.purchase.SKU;
            // An SKU missing from dicSKU is never consumed, so it earns no reward.
            if (dicSKU.Keys.Contains(sku))
                SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(sku);

        }

    }

    void OnProductConsumed(BillingResult result)
    {
        if (result.isSuccess)
        {
            //reward

            string sku = result.purchase.SKU;
            if (dicSKU.Keys.Contains(sku))
            {
                int hati_tambah = dicSKU[sku];

                //Add reward accordingly
                if (hati_tambah == 3000)
                {
                    PlayerPrefs.SetInt("removeAds", 1);
                }
                
                Init.HATI += hati_tambah;
                actionCallBackAddHati();
            }
        }
    }
}
