// Stand-in for the app store's in-app purchasing (Unity IAP's place): product price texts and purchases, printed.
// Every purchase answers UNPAID; only a test's own call (PayNextPurchase, visible to the tests alone) makes one pay.
using System;
using System.Collections.Generic;

namespace Store
{
    public enum PurchaseResult
    {
        UNPAID,
        PAID
    }

    public static class StoreService
    {
        static readonly Dictionary<string, string> prices = new Dictionary<string, string>
        {
            { "gold_item_1", "$0.99" }, { "gold_item_2", "$2.99" }, { "gold_item_3", "$4.99" },
            { "gold_item_4", "$9.99" }, { "gold_item_5", "$19.99" }, { "gold_item_6", "$49.99" },
            { "gold_starter_1", "$1.99" }, { "gold_starter_3", "$2.99" }
        };
        static bool payNext;

        /// <summary>
        /// The store's localized price text; empty for a product the store does not sell.
        /// </summary>
        public static string GetPriceText(string productId)
        {
            string price;
            return productId != null && prices.TryGetValue(productId, out price) ? price : "";
        }

        public static PurchaseResult Purchase(string productId)
        {
            PurchaseResult result = payNext ? PurchaseResult.PAID : PurchaseResult.UNPAID;
            payNext = false;
            Console.WriteLine("[Store] purchase " + productId + ": " + result);
            return result;
        }

        internal static void PayNextPurchase() => payNext = true;
    }
}
