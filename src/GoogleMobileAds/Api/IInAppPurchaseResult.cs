using UnityEngine;

namespace GoogleMobileAds.Api {
  /// <summary>
  /// The result of an in-app purchase. Your app *must* call FinishPurchase once the in-app
  /// purchase is processed.
  ///
  /// Although no checked exceptions are thrown wherever a non-null Unity object is
  /// expected, a NullReferenceException will be thrown if any function accepting a
  /// Unity object is passed a null object.
  /// </summary>
  public interface IInAppPurchaseResult {
    /// <summary>
    /// Call this when the result is processed and the purchase is finished.
    /// </summary>
    void FinishPurchase();

    /// <summary>
    /// Returns the product id for this transaction.
    /// </summary>
    string ProductId { get; }
  }
}
