// Stand-in for Unity IAP (UnityEngine.Purchasing and .Security), not a store: it answers unpaid,
// so every purchase fails as declined. Only a test's own call may set UnityPurchasing.paidForApp;
// then a purchase succeeds with the stand-in's receipt naming the product, that app id and the
// state Purchased.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product p, PurchaseFailureReason r);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // The test's own switch: null (the default) answers unpaid; an app id pays, with receipts
        // naming that app.
        public static string paidForApp;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = builder.products };
            // Calls back at once, inside Initialize, while Unity IAP reports initialization
            // asynchronously later.
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        internal IStoreListener listener;
        public ProductCollection products { get; internal set; }

        public void InitiatePurchase(Product product)
        {
            if (UnityPurchasing.paidForApp == null)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.receipt = string.Join("|", product.definition.id, UnityPurchasing.paidForApp, Security.GooglePurchaseState.Purchased);
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>()
        {
            // Returns the store itself for any T, so a type it does not implement throws an
            // InvalidCastException.
            return (T)(object)this;
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            // Replays only the products that received a receipt in this process.
            foreach (Product product in products.all.Where(p => !string.IsNullOrEmpty(p.receipt)))
            {
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            callback(true);
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public enum GooglePurchaseState
    {
        Purchased
    }

    public interface IPurchaseReceipt
    {
        string productID { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; internal set; }
        public GooglePurchaseState purchaseState { get; internal set; }
    }

    public class IAPSecurityException : Exception
    {
    }

    // Blank placeholders for the generated key classes: no key, no decoding.
    public static class GooglePlayTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    public static class AppleTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    // Reads the stand-in's receipts ("product|app id|state") and checks the app id.
    public class CrossPlatformValidator
    {
        string appId;

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
            // Both keys are ignored: validation only parses the receipt and compares the app id,
            // with no signature check as Unity IAP does.
            appId = appBundleId;
        }

        public IPurchaseReceipt[] Validate(string receipt)
        {
            string[] parts = receipt.Split('|');
            if (parts.Length != 3 || parts[1] != appId || !Enum.TryParse(parts[2], out GooglePurchaseState state))
            {
                throw new IAPSecurityException();
            }
            return new IPurchaseReceipt[] { new GooglePlayReceipt { productID = parts[0], purchaseState = state } };
        }
    }
}
