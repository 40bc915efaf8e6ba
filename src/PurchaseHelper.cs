/*
 * Wraps the in-app billing plugin for the single premium product and returns outcomes as
 * Result<bool> instead of throwing. Purchase buys the product, and RestorePurchases checks the
 * store for an existing purchase; both connect through Connect and disconnect in a finally block
 * on every path. A successful purchase is recorded under the "purchased" preference, which
 * HasPurchasedCached reads offline and HasPurchased updates after asking the store.
 */
using Plugin.InAppBilling;
using Microsoft.Maui.Devices;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.Helpers;
using Dradavex.MyBoardGameCollection.Maui;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;

namespace Dradavex.MyBoardGameCollection
{
    public static class PurchaseHelper
    {
        /// <summary>
        /// ResultValue carries the outcome and Message carries a reason when it is false. IsFailed
        /// is set only when RestorePurchases catches an exception.
        /// </summary>
        public class Result<T>
        {
            public bool IsFailed { get; set; }
            public string Message { get; set; }
            public T ResultValue { get; set; }
        }

        private static string ProductId = "dradavex.myboardgamecollection.premium";

        /// <summary>
        /// Returns null on success, so callers treat any non-null value as the error result to
        /// return. Failures leave IsFailed false.
        /// </summary>
        private static async Task<Result<bool>> Connect()
        {
            //check purchases
            if (!CrossInAppBilling.IsSupported) return new Result<bool>() { Message = "In App Purchase is not support on the current platform.", ResultValue = false };
            //try to connect
            var connected = await CrossInAppBilling.Current.ConnectAsync();
            if (!connected) return new Result<bool>() { Message = "Could not connect to the Store", ResultValue = false };
            return null;
        }

        public static async Task<Result<bool>> RestorePurchases()
        {
            try
            {
                var error = await Connect();
                if (error != null)
                {
                    return error;
                }

                var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);

                //check for existing purchase
                var hasPurchase = purchases?.FirstOrDefault(x => x.ProductId == ProductId);
                // Only the Purchased state counts here, while Purchase also accepts Restored.
                if (hasPurchase != null && hasPurchase.State == PurchaseState.Purchased)
                {
                    // The check "!= true" covers both false and a null IsAcknowledged, so an
                    // unknown acknowledgement state is also finalized.
                    if(hasPurchase.IsAcknowledged != true)
                        await CrossInAppBilling.Current.FinalizePurchaseAsync(new[] { hasPurchase.PurchaseToken });

                    return new Result<bool>() { Message = null, ResultValue =  true };
                }

                return new Result<bool>() { Message = "No purchases found.", ResultValue = false };
            }
            catch (Exception purchaseEx)
            {
                AnalyticsHelper.SendCrash(purchaseEx);
                // Marking IsFailed lets HasPurchased tell an exception apart from a plain "no
                // purchase" answer.
                return new Result<bool>() { IsFailed = true, Message = "An error occured: " + purchaseEx.Message, ResultValue = false };
            }
            finally
            {
                //disconnect from store
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }

        /// <summary>
        /// Buys the premium product. On success it records the purchase in preferences and
        /// finalizes it if it is not yet acknowledged. No path sets IsFailed; outcomes are told
        /// apart only by ResultValue and Message.
        /// </summary>
        public static async Task<Result<bool>> Purchase()
        {
            if (!CrossInAppBilling.IsSupported)
            {
                return new Result<bool>()
                {
                    Message = "Not supported",
                    ResultValue = false
                };
            }

            try
            {
                var error = await Connect();
                if (error != null)
                {
                    return error;
                }


                //try to purchase item
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(ProductId, ItemType.InAppPurchase);
                
                // A null purchase result is reported as not purchased, without an exception.
                if (purchase == null)
                {
                    return new Result<bool>()
                    {
                        Message = "Not purchased.",
                        ResultValue = false
                    };
                }

                if (purchase.State == PurchaseState.Purchased || purchase.State == PurchaseState.Restored)
                {
                    // Any non-whitespace value under this key makes HasPurchasedCached return
                    // true; the id, token and state are joined with "___".
                    Preferences.Set("purchased", $"{purchase.Id}___{purchase.PurchaseToken}___{purchase.State}");
                    if (purchase.IsAcknowledged != true)
                        await CrossInAppBilling.Current.FinalizePurchaseAsync(new[] { purchase.PurchaseToken });

                    return new Result<bool>() { Message = null, ResultValue = true };
                }

                return new Result<bool>()
                {
                    Message = "Not purchased:" + purchase.State.ToString(),
                    ResultValue = false
                };
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                // This billing-specific catch reports the PurchaseError value. It must stay before
                // the general Exception catch to be reached.
                AnalyticsHelper.SendCrash(purchaseEx);
                return new Result<bool>()
                {
                    Message = "An error occured: " + purchaseEx.PurchaseError.ToString(),
                    ResultValue = false
                };
            }
            catch (Exception ex)
            {
                AnalyticsHelper.SendCrash(ex);
                return new Result<bool>()
                {
                    Message = "An error occured: " + ex.Message,
                    ResultValue = false
                };
            }
            finally
            {
                //disconnect from store
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }
        
        /// <summary>
        /// Reads only the local preference, so it works offline and never contacts the store.
        /// </summary>
        public static bool HasPurchasedCached()
        {
            return !String.IsNullOrWhiteSpace(Preferences.Get("purchased", null));
        }

        /// <summary>
        /// Offline, or when RestorePurchases threw, the current App.HasBoughtPremium value is
        /// returned. Otherwise the store's answer is returned, and the preference is touched only
        /// when that answer differs from App.HasBoughtPremium. A failed Connect does not set
        /// IsFailed, so it counts as "not purchased".
        /// </summary>
        public static async Task<bool> HasPurchased()
        {
            if (!Helper.HasInternet())
            {
                return App.HasBoughtPremium;
            }

            var restoreResult = await RestorePurchases();
            if (restoreResult.IsFailed)
            {
                return App.HasBoughtPremium;
            }

            var result = restoreResult.ResultValue;
            if (App.HasBoughtPremium != result)
            {
                if (result == true)
                {
                    Preferences.Set("purchased", "purchase_restored");
                }
                else
                {
                    Preferences.Clear("purchased");
                }
            }
            return result;
        }
    }

}
