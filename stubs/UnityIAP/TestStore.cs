// Stand-in for Unity IAP (UnityEngine.Purchasing): the test's hand on the billing service (pay the next purchase, reset) and the receipts it issued.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class TestStore
    {
        private static bool nextPurchasePaid;
        private static readonly HashSet<string> paidReceipts = new HashSet<string>();

        public static void MarkNextPurchasePaid()
        {
            nextPurchasePaid = true;
        }

        public static void Reset()
        {
            nextPurchasePaid = false;
            paidReceipts.Clear();
        }

        internal static bool TakeNextPaid()
        {
            bool paid = nextPurchasePaid;
            nextPurchasePaid = false;
            return paid;
        }

        internal static string IssueReceipt(ProductDefinition definition)
        {
            string receipt = GooglePlay.Name + ":" + definition.storeSpecificId + ":" + Guid.NewGuid().ToString("N");
            paidReceipts.Add(receipt);
            return receipt;
        }

        internal static bool RedeemPaidReceipt(string receipt)
        {
            return receipt != null && paidReceipts.Remove(receipt);
        }
    }
}
