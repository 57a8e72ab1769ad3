// Stand-in for Unity IAP's product data (UnityEngine.Purchasing.ProductMetadata) and Google Play receipt
// (UnityEngine.Purchasing.Security.GooglePlayReceipt). The billing stand-in has no products, so none is made.
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public string localizedPriceString;
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class GooglePlayReceipt
    {
        public string transactionID;
    }
}
