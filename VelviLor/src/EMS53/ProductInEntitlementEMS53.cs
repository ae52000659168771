using VelviLor.EMS53.Entitlement;
using System;
using System.Text;

namespace VelviLor.EMS53
{
    /// <summary>
    /// Describes one product inside an entitlement; all members except ActivationAttribute can be
    /// set by any caller.
    /// </summary>
    public class ProductInEntitlementEMS53 : IProductInEntitlement
    {
        /// <summary>
        ///  Product name, like XXX PDME NONSERVICED.
        /// </summary> 
        public string ProductName { get; set; }

        /// <summary>
        /// FeatureID for the product, Like 1017539. 
        /// </summary>
        public string FeatureID { get; set; }

        /// <summary>
        /// The feature category, can be service catalog ID, like 16654
        /// </summary>
        public string ProductCategory { get; set; }

        /// <summary>
        ///  ProductIndex in sentinel, like 281474977652345.
        /// </summary>
        public string ProductIndex { get; set; }

        /// <summary>
        /// The product key
        /// </summary>
        public string ProductKey { get; set; }

        /// <summary>
        /// to indicate if this product offering is unlimited or not.
        /// </summary>
        public bool IsUnlimitedQty { get; set; }

        /// <summary>
        /// totally available quantity of this product key.
        /// </summary>
        public int TotalQty { get; set; }

        /// <summary>
        /// remaining quantity of this product key.
        /// </summary>
        public int RemainingQty { get; set; }

        /// <summary>
        /// claimed quantity of this product key.
        /// </summary>
        public int ClaimQty { get; set; }

        /// <summary>
        /// the activtion attribute information
        /// </summary>
        public ActivationAttribute ActivationAttribute { get; internal set; }

        /// <summary>
        /// the expire date for this product key. null if it is not expired.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// to indicate if the productKey is a LDK or not.
        /// </summary>
        public bool IsLDK { get; set; }

        /// <summary>
        /// Output uses RemainingQty and TotalQty as stored, even when IsUnlimitedQty is true; for
        /// example "Name;3 licenses left from 10 total!".
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            // A null ProductName prints as an empty string, so the text then starts with the
            // semicolon.
            builder.AppendFormat("{0};{1} licenses left from {2} total!",
                                  this.ProductName,
                                  this.RemainingQty,
                                  this.TotalQty);
            return builder.ToString();
        }
    }
}
