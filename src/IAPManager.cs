/*
 * Sells two consumable packs of the XEN currency through Unity IAP and credits them to the player.
 * Awake calls InitializePurchasing, which registers both products with their Google Play IDs and
 * hands this listener to UnityPurchasing.Initialize; the store answers later through OnInitialized
 * or OnInitializeFailed. The controller and extension provider are static, so every IAPManager
 * shares them. BuyXENPouch and BuyXENBox go through BuyProductID, which only works once both are
 * set; the store then reports back through ProcessPurchase or OnPurchaseFailed.
 */
using UnityEngine;
using UnityEngine.Purchasing;

//https://docs.unity3d.com/Manual/UnityIAP.html
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Store-independent product IDs; the same fields feed both AddProduct and the ordinal match in
    /// ProcessPurchase, so those two places stay in step.
    /// </summary>
    private static string kProductXENPouch = "xen_pouch";
    private static string kProductXENBox = "xen_box";

    // Store Listener
    private static IStoreController m_StoreController;
    /// <summary>
    /// Both are set only in OnInitialized, and IsInitialized needs both to be non-null.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Google Play IDs, tied to the generic IDs above by the IDs tables in InitializePurchasing.
    /// </summary>
    private static string kProductGPSXENPouch = "iap.gps.xen_pouch";
    private static string kProductGPSXENBox = "iap.gps.xen_box";

    private static System.Action<bool> reloadUIListener;

    /// <summary>
    /// XEN credited per purchase: 5 for a pouch and 65 for a box; the same numbers appear in the
    /// success popup text and icon.
    /// </summary>
    int qXENPouch = 5;
    int qXENBox = 65;

    // Use this for initialization
    void Awake()
    {
        // Only the static controller is checked, so an IAPManager created after a successful
        // initialization skips setup.
        if (m_StoreController == null)
        {
            this.InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // Returns early once OnInitialized has stored the controller and the extensions.
        if (IsInitialized())
        {
            return;
        }

        StandardPurchasingModule builderMode = StandardPurchasingModule.Instance();
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(builderMode);

        builder.Configure<IMicrosoftConfiguration>().useMockBillingSystem = true;

        var googlePlay = builder.Configure<IGooglePlayConfiguration>();
        //Google Play Develop Console => License Key
        googlePlay.SetPublicKey("YOUR_GOOGLE_PLAY_LICENSE_KEY");

        // Declared Consumable, so the store allows repeated purchases of the same pack.
        builder.AddProduct(kProductXENPouch, ProductType.Consumable, new IDs
        {
            { kProductGPSXENPouch, GooglePlay.Name },
        });
        builder.AddProduct(kProductXENBox, ProductType.Consumable, new IDs
        {
            { kProductGPSXENBox, GooglePlay.Name },
        });

        // Builds the Amazon sandbox description from builder.products, so it must come after every
        // AddProduct call.
        builder.Configure<IAmazonConfiguration>().WriteSandboxJSON(builder.products);

        // Initialization is asynchronous; its result arrives later in OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    //My Method
    public void BuyXENPouch()
    {
        this.BuyProductID(kProductXENPouch);
    }

    //My Method
    public void BuyXENBox()
    {
        this.BuyProductID(kProductXENBox);
    }
	
    /// <summary>
    /// Starts a purchase only when the store is ready and the product exists and can be bought.
    /// Each failure path, including an exception, shows a popup and a log line instead of throwing.
    /// The purchase result arrives later through ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    private void BuyProductID(string productId)
    {
        try
        {
            if (this.IsInitialized())
            {
                // Looked up by the generic ID, such as xen_pouch, not by the store-specific one.
                Product product = m_StoreController.products.WithID(productId);

                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
					SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, "BuyProductID FAIL. Not initialized.");
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (System.Exception e)
        {
            SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, "BuyProductID: FAIL. Exception during purchase. " + e);
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }


    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore is only attempted on iOS and macOS players, through the Apple extension; other
        // platforms only log.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback receives only a success flag; the restored items themselves come back
            // through ProcessPurchase.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //This is called after IAPManager.InitializePurchasing()
    //This is called by Unity framework, DO NOT CALL
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        // Stored statically, so IsInitialized becomes true and later Awake calls skip
        // initialization.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // Register OnDeferred
        var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
        // Deferred purchases are only logged, by OnDeferred.
        apple.RegisterPurchaseDeferredListener(OnDeferred);
    }

    //This is called after IAPManager.InitializePurchasing()
    //This is called by Unity framework, DO NOT CALL
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        //Only trigger when IAPManager.InitializePurchasing() has error
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    //This is called after IAPManager.BuyProductID()
    //This is called by Unity framework, DO NOT CALL
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // {0} is filled with qXENPouch or qXENBox; the text uses Unity rich-text tags for italics
        // and red colour.
        string message = "Donation Successfull ! Thank you very much !\nYou also receive {0} XEN.\n\n<i><color=red>Please save your game from Settings menu.</color></i>";
        // A consumable product has been purchased by this user.
        if (string.Equals(args.purchasedProduct.definition.id, kProductXENPouch, System.StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Credit and save happen before any UI refresh, so the currency is stored even when
            // neither the shop nor the game UI exists; both refreshes are null-checked because
            // either screen may be absent.
            PlayerProgress.currentPlayerProgress.addCurrencyValue(CurrencyData.CURRENCY_TYPE.XEN, qXENPouch);
            SaveLoad.Save();

            if(ShopManager.instance != null)
            {
                ShopManager.instance.reloadUIFromProgress();
            }

            if(GameManager.getInstance() != null)
            {
                GameManager.getInstance().uiManager.reloadUIFromProgress();
            }

            SystemManager.ShowSingleBonusPopUp(false,
                string.Format(message, qXENPouch),
                new HStringString(CurrencyData.DATA[(int)CurrencyData.CURRENCY_TYPE.XEN].sSpritePrefab, "" + qXENPouch)
            );
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductXENBox, System.StringComparison.Ordinal))
        {
            // Same steps as the pouch branch, with qXENBox, so 65 XEN are added.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            PlayerProgress.currentPlayerProgress.addCurrencyValue(CurrencyData.CURRENCY_TYPE.XEN, qXENBox);
            SaveLoad.Save();

            if (ShopManager.instance != null)
            {
                ShopManager.instance.reloadUIFromProgress();
            }

            if (GameManager.getInstance() != null)
            {
                GameManager.getInstance().uiManager.reloadUIFromProgress();
            }

            SystemManager.ShowSingleBonusPopUp(false,
                string.Format(message, qXENBox),
                new HStringString(CurrencyData.DATA[(int)CurrencyData.CURRENCY_TYPE.XEN].sSpritePrefab, "" + qXENBox)
            );
        }
        else {
			// Nothing is credited here; the return below is the same for every branch.
			SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, string.Format("ProcessPurchase: FAIL. Unrecognized product"));
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    //This is called after IAPManager.BuyProductID()
    //This is called by Unity framework, DO NOT CALL
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
		SystemManager.ShowPopUp(PopUpMessage.TYPE.NORMAL, string.Format("OnPurchaseFailed: FAIL. PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        // Logs storeSpecificId, the store's own ID, rather than the generic definition id.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }
}
