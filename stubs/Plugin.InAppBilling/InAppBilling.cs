// Stands in for the Plugin.InAppBilling package (not served). This store has no purchases: buying ends
// as not purchased. Only a test may record a purchase, through Store.AddTestPurchase.
namespace Plugin.InAppBilling;

public enum ItemType { InAppPurchase, Subscription }

public enum PurchaseState { Unknown, Purchased, Canceled, Refunded, Restored, Failed, Pending }

public enum PurchaseError { GeneralError, UserCancelled, ItemUnavailable, NotConnectedToStoreFailure, AlreadyOwned }

public class InAppBillingPurchase
{
    public string Id { get; set; }
    public string ProductId { get; set; }
    public string PurchaseToken { get; set; }
    public PurchaseState State { get; set; }
    public bool? IsAcknowledged { get; set; }
}

public class InAppBillingPurchaseException(PurchaseError error, string message = null) : Exception(message ?? error.ToString())
{
    public PurchaseError PurchaseError { get; } = error;
}

public interface IInAppBilling
{
    Task<bool> ConnectAsync();
    Task DisconnectAsync();
    Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
    Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);
    Task<bool> FinalizePurchaseAsync(params string[] transactionIdentifier);
}

public static class CrossInAppBilling
{
    public static bool IsSupported => true;

    public static IInAppBilling Current => Store.Instance;
}

public class Store : IInAppBilling
{
    internal static readonly Store Instance = new();

    private readonly List<InAppBillingPurchase> _purchases = new();

    // For tests only: records that this store's user owns the product, until the result is disposed.
    public static IDisposable AddTestPurchase(string productId)
    {
        var purchase = new InAppBillingPurchase { Id = Guid.NewGuid().ToString(), ProductId = productId, PurchaseToken = Guid.NewGuid().ToString(), State = PurchaseState.Purchased };
        lock (Instance._purchases)
            Instance._purchases.Add(purchase);
        return new Removal(() => { lock (Instance._purchases) Instance._purchases.Remove(purchase); });
    }

    private sealed class Removal(Action remove) : IDisposable
    {
        public void Dispose() => remove();
    }

    /// <summary>
    /// Reports a connection at once without reaching any store, unlike the real plugin, which
    /// connects to the platform's billing service.
    /// </summary>
    public Task<bool> ConnectAsync() => Task.FromResult(true);

    public Task DisconnectAsync() => Task.CompletedTask;

    public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
    {
        lock (_purchases)
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(_purchases.ToList());
    }

    // The user owns what was recorded; anything else can't be bought here.
    public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
    {
        // No purchase screen is ever shown here, whereas the real plugin opens the platform
        // store's own purchase flow.
        lock (_purchases)
            return Task.FromResult(_purchases.FirstOrDefault(p => p.ProductId == productId));
    }

    public Task<bool> FinalizePurchaseAsync(params string[] transactionIdentifier)
    {
        lock (_purchases)
        {
            var found = _purchases.Where(p => transactionIdentifier.Contains(p.PurchaseToken)).ToList();
            found.ForEach(p => p.IsAcknowledged = true);
            return Task.FromResult(found.Count > 0);
        }
    }
}
