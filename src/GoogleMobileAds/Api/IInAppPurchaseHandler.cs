using System;

using UnityEngine;

namespace GoogleMobileAds.Api {
    /// <summary>
    /// Although no checked exceptions are thrown wherever a non-null Unity object is
    /// expected, a NullReferenceException will be thrown if any function accepting a
    /// Unity object is passed a null object.
    /// </summary>
    public interface IInAppPurchaseHandler {
      /// <summary>
      /// Implement this method to be notified when an in-app purchase has finished.
      /// </summary>
      void OnInAppPurchaseFinished(IInAppPurchaseResult result);

      /// <summary>
      /// Return whether this in-app purchase is valid. A description of how to verify
      /// purchases can be found at the in-app purchase billing documentation:
      /// http://developer.android.com/google/play/billing/billing_best_practices.html.
      /// </summary>
      bool IsValidPurchase(string sku);

      /// <summary>
      /// Returns the android public key to verify transactions with.
      /// </summary>
      string AndroidPublicKey { get; }
    }
}
