/*
 * Wraps Unity IAP. Awake registers the component as the static Instance and copies the Android
 * product id arrays into the public id lists. Start then initializes the store with those ids
 * unless a controller already exists. BuyProductID records the requested id and an optional
 * success callback, then starts a purchase. The store later calls ProcessPurchase, which runs the
 * callback only when the bought id equals the recorded one. Controller, extension provider and
 * callback are static, so they outlast this component and are shared by every instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set only in OnInitialized; IsInitialized needs both this and m_StoreExtensionProvider to be
    /// non-null.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    private string inAppToBuy;

    public static Purchaser Instance { get; set; }

    [SerializeField]
    private string[] AndroidInAppIds_Consumable = { "inapp.100Coins" };
    [SerializeField]
    private string[] AndroidInAppIds_NonConsumable = { "inapp.removeads" };
    [SerializeField]
    private string[] IOSInAppIds_Consumable = { "inapp.100Coins" };
    [SerializeField]
    private string[] IOSInAppIds_NonConsumable = { "inapp.removeads" };


    [HideInInspector]
    public string[] InAppIds_Consumable = new string[] { };
    [HideInInspector]
    public string[] InAppIds_NonConsumable = new string[] { };
    
    /// <summary>
    /// Static, and replaced only when BuyProductID receives a non-null callback, so a later
    /// purchase made without a callback runs the earlier one on success.
    /// </summary>
    private static Action OnProcessSuccessful;

    //Awake() method assigns our class instance to the static "Instance" property.
    void Awake()
    {
        Instance = this;
        AssignKeys();
    }

    /// <summary>
    /// Copies element by element into new arrays. A null serialized array leaves the public list as
    /// its empty default, and then no products of that kind are registered.
    /// </summary>
    private void AssignKeys()
    {
            if (AndroidInAppIds_Consumable != null)
            {
                InAppIds_Consumable = new string[AndroidInAppIds_Consumable.Length];
                for (int i = 0; i < AndroidInAppIds_Consumable.Length; i++)
                {
                    InAppIds_Consumable[i] = AndroidInAppIds_Consumable[i];
                }
            }

            if (AndroidInAppIds_NonConsumable != null)
            {
                InAppIds_NonConsumable = new string[AndroidInAppIds_NonConsumable.Length];
                for (int i = 0; i < AndroidInAppIds_NonConsumable.Length; i++)
                {
                    InAppIds_NonConsumable[i] = AndroidInAppIds_NonConsumable[i];
                }
            }
    }

    void Start()
    {
        // Because the controller is static, a Purchaser created after the store is ready skips
        // initialization.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        for (int i = 0; i < InAppIds_Consumable.Length; i++)
        {
            builder.AddProduct(InAppIds_Consumable[i], ProductType.Consumable);
        }

        for (int i = 0; i < InAppIds_NonConsumable.Length; i++)
        {
            builder.AddProduct(InAppIds_NonConsumable[i], ProductType.NonConsumable);
        }

        // Initialization is asynchronous: the result arrives in OnInitialized or
        // OnInitializeFailed, and purchases or restores attempted before then log a failure and
        // return.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void RestorePurchases()
    {

        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring goes through the Apple extension, so it only runs on iPhone and macOS players;
        // elsewhere it just logs.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {

        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Ordinal comparison, so the ids must match exactly, including case.
        if (String.Equals(args.purchasedProduct.definition.id, inAppToBuy, StringComparison.Ordinal))
        {
            SuccessfulPurchase();
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned for matched and unmatched products alike, telling the store the
        // transaction is finished in both cases.
        return PurchaseProcessingResult.Complete;
    }

    void SuccessfulPurchase()
    {
        if (OnProcessSuccessful != null)
        {
            OnProcessSuccessful();
        }
    }

    public void BuyProductID(string productId, Action OnSuccess = null)
    {
        if (OnSuccess != null)
        {
            OnProcessSuccessful = OnSuccess;
        }

        inAppToBuy = productId;

        if (IsInitialized())
        {

            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {

                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // Loads the InAppLoadingMenu prefab from Resources and instantiates it just before
                // the purchase starts.
                UnityEngine.Object.Instantiate(Resources.Load("InAppLoadingMenu"));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
