/*
 * Sets up Unity IAP with one consumable product, "no_ads", and acts as the store listener that
 * receives the results. Start calls InitializePurchasing, which hands a configuration to
 * UnityPurchasing.Initialize. The controller and extensions arrive later in OnInitialized, and
 * both must be set before BuyProductID, RestorePurchases or checkIsSubcripted do any work. A
 * purchase started by myBuy or BuyProductID comes back through ProcessPurchase. That method checks
 * the receipt with CrossPlatformValidator and, for a valid "no_ads" purchase, runs buySuccess,
 * which calls PrefManager.setBoughtNoAd and then buySuccessCallBack if one is set.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;


public class IAPManager : MonoBehaviour, IStoreListener
{
    // Unity IAP objects 
    private IStoreController controller;
    /// <summary>
    /// Both stay null until OnInitialized, and IsInitialized treats either being null as not ready.
    /// </summary>
    private IExtensionProvider extensions;

    /// <summary>
    /// Must match the "no_ads" case in ProcessPurchase; if one changes without the other, a
    /// verified purchase unlocks nothing.
    /// </summary>
    private const string INAPP_ID = "no_ads";
    private ConfigurationBuilder builder;
    public IAPManager() { }
    // Start is called before the first frame update
    void Start()
    {

        InitializePurchasing();
    }

 
    /// <summary>
    /// Returns early once both store objects are set, so repeated calls do not register again.
    /// Before that point, each call starts a new asynchronous initialization.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }
        // Create a builder, first passing in a suite of Unity provided stores.
        builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add product
        builder.AddProduct(INAPP_ID, ProductType.Consumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        return controller != null && extensions != null;
    }


    /// <summary>
    /// Called by Unity IAP after Initialize succeeds; only from here on do the purchase and restore
    /// methods stop returning early.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        D.d("IAP: Initialized successfully");
        // Overall Purchasing system, configured with products for this application.
        this.controller = controller;

        // Store specific subsystem, for accessing device-specific store features.
        this.extensions = extensions;
    }


    /// <summary>
    /// On failure the controller stays null, so later purchase and restore calls do nothing and
    /// checkIsSubcripted returns false.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        D.d("OnInitializeFailed InitializationFailureReason:" + error);
    }




    /// <summary>
    /// Looks the ID up among the products registered at initialization. An unknown ID gives null
    /// and a product the store marks unavailable is refused; in both cases nothing is bought. The
    /// outcome arrives later in ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    public void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = controller.products.WithID(productId);
            if (product != null && product.availableToPurchase )
            {
                D.d(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                controller.InitiatePurchase(product);
            }
            else
            {
                D.d("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            D.d("BuyProductID FAIL. Not initialized.");
        }
    }


    /// <summary>
    /// validPurchase starts true and is cleared when Validate throws IAPSecurityException or when a
    /// receipt names a different product than the one purchased. Only a valid "no_ads" purchase
    /// reaches buySuccess, and other IDs fall through the switch. Complete is returned in every
    /// case, valid or not.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        
        bool validPurchase = true;

        // The app identifier is passed with the Google Play and Apple tangle data so receipts are
        // checked against this app.
        var validator = new CrossPlatformValidator(UnityEngine.Purchasing.Security.GooglePlayTangle.Data(), UnityEngine.Purchasing.Security.AppleTangle.Data(), Application.identifier);
        try
        {
            var result = validator.Validate(e.purchasedProduct.receipt);
            D.d("Receipt is valid. Contents:");
            foreach (IPurchaseReceipt receipt in result)
            {
                // One mismatching receipt rejects the whole purchase; the loop keeps going, but a
                // later match never sets validPurchase back to true.
                if (receipt.productID != e.purchasedProduct.definition.id)
                {
                    D.d("Invalid receipt data");
                    validPurchase = false;
                }
                
            }
            
        }
        catch (UnityEngine.Purchasing.Security.IAPSecurityException)
        {
            D.d("Invalid receipt, not unlocking content");
            validPurchase = false;
        }

        if (validPurchase)
        {
            var productId = e.purchasedProduct.definition.id;
            switch (productId)
            {

                case "no_ads"   :
                    {
                        // remove ads
                        buySuccess();
                        break;
                    }
            }
        }
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product p, PurchaseFailureReason r)
    {
        D.d(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", p.definition.storeSpecificId, r));
    }

    /// <summary>
    /// Restoring is only tried on iPhone, macOS and tvOS players, through the Apple extension;
    /// other platforms return after the failure message. The outcome goes to
    /// OnTransactionsRestored.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            D.d("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS)
        {
            D.d("RestorePurchases started ...");

            IAppleExtensions apple = extensions.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions(OnTransactionsRestored);
        }
        else
        {
            D.d(string.Format("RestorePurchases FAIL. Not supported on this platform. Current = {0}", Application.platform));
        }
    }

    private void OnTransactionsRestored(bool success)
    {
        D.d("Transactions restored " + success.ToString());
    }




    /// <summary>
    /// Takes no argument, so it can be wired directly to a UI button to buy the single configured
    /// product.
    /// </summary>
    public void myBuy()
    {
        BuyProductID(INAPP_ID);
    }
    void buySuccess()
    {
        D.d("buy success---------------------");
        PrefManager.setBoughtNoAd();

        // The callback is optional, and with none assigned the purchase is still recorded through
        // PrefManager first.
        if (buySuccessCallBack != null)
        {
            buySuccessCallBack();
        }
        
        
    }

    public delegate void MyBuySuccessEventCallBack();

    /// <summary>
    /// Public so a caller can assign the action to run after a verified purchase.
    /// </summary>
    public MyBuySuccessEventCallBack buySuccessCallBack;


    //check subcription, if it fails return false
    public bool checkIsSubcripted()
    {
        // Returns false without a controller, when the product is not registered, or when it has
        // no stored receipt. Otherwise only the first validated receipt is checked, and it counts
        // only if it is a Google Play receipt.
        if (controller != null)
        {
            
            Product product = controller.products.WithID(INAPP_ID);
            if(product == null || string.IsNullOrEmpty(product.receipt))
            {
                return false;
            }
            
            var validator = new CrossPlatformValidator(UnityEngine.Purchasing.Security.GooglePlayTangle.Data(), UnityEngine.Purchasing.Security.AppleTangle.Data(), Application.identifier);

            var result = validator.Validate(product.receipt); 
            
            print("result==="+ result);
            print("result[0]==" + result[0]);
           
         

            return isSubscriptionActive(result[0] as UnityEngine.Purchasing.Security.GooglePlayReceipt);
        }
        return false;
    }

    /// <summary>
    /// A null argument, which the as cast in checkIsSubcripted yields for a non-Google receipt,
    /// returns false; otherwise the result is true only when the purchase state is Purchased.
    /// </summary>
    public bool isSubscriptionActive(UnityEngine.Purchasing.Security.GooglePlayReceipt googleReceipt) 
    {
        bool re = false;
        // Purchased and not cancelled
        var gReceipt = googleReceipt;
        if (gReceipt != null)
        {
            if (gReceipt.purchaseState == UnityEngine.Purchasing.Security.GooglePurchaseState.Purchased)
            {
                re = true;
            }
        }
        return re;
    }

    /// <summary>
    /// Hides the GameObject this component sits on, not a separate panel.
    /// </summary>
    public void closeNoAdPanel()
    {
        gameObject.SetActive(false);
    }
}
