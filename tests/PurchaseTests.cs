/*
 * Checks the no-ads purchase through IAPManager, with UnityPurchasing.paidForApp setting each
 * outcome. Null declines the payment, the app's own identifier pays, and another identifier yields
 * a receipt that checkIsSubcripted rejects. Successful buys are counted in bought through
 * buySuccessCallBack.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using Xunit;

public class PurchaseTests : SceneTest
{
    IAPManager iap;
    int bought;

    public PurchaseTests()
    {
        UnityPurchasing.paidForApp = null;
        // A non-Apple platform, so RestorePurchases is expected to refuse until the test switches
        // to iPhone.
        Application.platform = RuntimePlatform.LinuxPlayer;
        iap = new GameObject("NoAdPanel").AddComponent<IAPManager>();
        iap.buySuccessCallBack = () => bought++;
        EngineHost.Step(0.02f);
    }

    [Fact]
    public void unpaidBuyUnlocksNothingAndThePanelCloses()
    {
        iap.myBuy();
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'no_ads', PurchaseFailureReason: PaymentDeclined", log.ToString());
        Assert.Equal(0, bought);
        Assert.Equal(0, PlayerPrefs.GetInt("BoughtNoAd"));
        // A declined buy leaves no subscription to find.
        Assert.False(iap.checkIsSubcripted());

        iap.closeNoAdPanel();
        Assert.False(iap.gameObject.activeSelf);
    }

    [Fact]
    public void paidBuySavesTheNoAdsFlagAndCallsBack()
    {
        UnityPurchasing.paidForApp = Application.identifier;
        iap.myBuy();
        Assert.Equal(1, bought);
        Assert.Equal(1, PlayerPrefs.GetInt("BoughtNoAd"));
        Assert.True(iap.checkIsSubcripted());
    }

    [Fact]
    public void anotherAppsReceiptUnlocksNothing()
    {
        UnityPurchasing.paidForApp = "com.other.app";
        iap.myBuy();
        Assert.Equal(0, bought);
        Assert.Equal(0, PlayerPrefs.GetInt("BoughtNoAd"));
        // A receipt for another app makes the check throw IAPSecurityException rather than return
        // false.
        Assert.Throws<IAPSecurityException>(() => iap.checkIsSubcripted());
    }

    [Fact]
    public void restoreRunsOnlyOnApplePlatforms()
    {
        UnityPurchasing.paidForApp = Application.identifier;
        iap.myBuy();
        iap.RestorePurchases();
        Assert.Contains("Not supported on this platform. Current = LinuxPlayer", log.ToString());
        Assert.Equal(1, bought);

        Application.platform = RuntimePlatform.IPhonePlayer;
        iap.RestorePurchases();
        // On iPhone the restore calls the success callback again, raising bought to 2.
        Assert.Equal(2, bought);
        Assert.Contains("Transactions restored True", log.ToString());
    }
}
