/*
 * Declares the in-app purchase callbacks an app supplies: completion handling, purchase validation
 * by SKU, and the Android public key.
 */
using System;

namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(String sku);
        String AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        void FinishPurchase();
        String ProductId { get; }
    }
}
