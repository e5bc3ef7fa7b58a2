// Stand-in for Unity IAP's enums (UnityEngine.Purchasing): product types, results and failure reasons.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable = 0,
        Subscription = 2
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable = 2,
        PaymentDeclined = 5
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable = 1
    }
}
