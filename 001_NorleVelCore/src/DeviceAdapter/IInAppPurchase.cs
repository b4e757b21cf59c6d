/*
 * Describes an in-app product (id, price, price locale) and the store contract. Status is
 * requested for a list of ids, and purchase and restore are started by calls. Results arrive
 * through the list-fetched, success and failure events. A separate storage interface keeps one
 * purchased flag per product id.
 */
using System;
using System.Collections.Generic;

using NorleVel.Core;
using NorleVel.Core.Data;
using Android.OS;
using Android.Content;

namespace NorleVel.Core.DeviceAdapter
{
    public class InAppPurchaseProduct
    {
        public string ProductId { get; set; }

        public decimal Price { get; set; }

        public string PriceLocale { get; set; }
    }

    /// <summary>
    /// Both purchase events use this shape, passing an error string with the sender.
    /// </summary>
    public delegate void PurchaseEventHandler(object sender, string error);

    public interface IInAppPurchase
    {
        void GetProductsPurchaseStatus(List<string> productIds);

        InAppPurchaseProduct GetProductInfo(string productId);

        void PurchaseProduct(string identifier);

        void RestorePurchase();

        bool HasPurchased(string productId);

        event EventHandler ProductListFetched;

        event PurchaseEventHandler PurchaseSuccess;

        event PurchaseEventHandler PurchaseFailed;
    }

    public interface IInAppPurchaseStorage
    {
        void SetProductPurchasedState(string productId, bool purchased);

        bool GetProductPurchasedState(string productId);
    }
}
