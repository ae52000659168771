using System;
using System.Text;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5
{
    /// <summary>
    /// Class use to describe a product with a quantity inside an entitlement.
    /// </summary>
    public class ProductInEntitlement : IProductInEntitlement
    {
        /// <summary>
        /// Gets or Sets the name of the product
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or Sets the feature ID of the product
        /// </summary>
        public string FeatureID { get; set; }

        /// <summary>
        /// Gets or Sets the product category
        /// </summary>
        public string ProductCategory { get; set; }

        /// <summary>
        /// Gets or Sets the index of the product. An entitlement may contain several product with the same product name
        /// </summary>
        public string ProductIndex { get; set; }

        /// <summary>
        /// Gets or Sets the product key
        /// </summary>
        public string ProductKey { get; set; }

        /// <summary>
        /// Gets or Sets if quantity is unlimited for this product
        /// </summary>
        public bool IsUnlimitedQty { get; set; }

        /// <summary>
        /// Gets or Sets the total quantity
        /// </summary>
        public int TotalQty { get; set; }

        /// <summary>
        /// Gets or Sets the remaining quantity
        /// </summary>
        public int RemainingQty { get; set; }

        /// <summary>
        /// Gets or Sets the claim quantity
        /// </summary>
        public int ClaimQty { get; set; }

        /// <summary>
        /// Gets or Sets the activation attribute of the product
        /// </summary>
        public ActivationAttribute ActivationAttribute { get; internal set; }

        /// <summary>
        /// Gets ir Sets the expiry date of the product
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Print the product in a readable format
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The text layout comes from the resource format string, so changing the argument
            // order here must match the placeholders there.
            var sb = new StringBuilder();
            // Shows remaining before total, so a product with 3 of 10 left prints 3 then 10; when
            // IsUnlimitedQty is true the two counts are still printed as they stand.
            sb.AppendFormat(Strings.OutputProductQtyInEntitlement, ProductName, RemainingQty, TotalQty);
            return sb.ToString();
        }
    }
}
