// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security): part of the billing stand-in that
// answers unpaid - every receipt is rejected unless test code switched StandInStore.Paid on.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        string transactionID { get; }
    }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public class CrossPlatformValidator
    {
        private class Receipt : IPurchaseReceipt
        {
            public string productID { get; set; }
            public string transactionID { get; set; }
        }

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        /// <summary>
        /// No signature or bundle id is checked. With Paid on, any JSON that has Payload and
        /// TransactionID fields passes, unlike Unity IAP, which verifies the receipt against the
        /// keys given to the constructor.
        /// </summary>
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            if (!StandInStore.Paid)
                throw new IAPSecurityException("The stand-in store answers unpaid: receipt rejected.");
            var fields = JsonConvert.DeserializeObject<Dictionary<string, string>>(unityIAPReceipt);
            return new IPurchaseReceipt[] { new Receipt { productID = fields["Payload"], transactionID = fields["TransactionID"] } };
        }
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data() => new byte[0];
    }

    public static class AppleTangle
    {
        public static byte[] Data() => new byte[0];
    }
}
