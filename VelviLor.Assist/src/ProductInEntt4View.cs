using System;

namespace VelviLor.Assist
{
    /// <summary>
    /// One product of an EMS entitlement as the features page shows it: the balances as text for the
    /// grid and Qty, the amount the user claims, bound to the row's input.
    /// </summary>
    public class ProductInEntt4View
    {
        public string ProductName { get; set; }

        public string FeatureID { get; set; }

        public string ProductCategory { get; set; }

        public bool IsLDK { get; set; }

        public string TotalQty { get; set; }

        public int RemainingQtyInt { get; set; }

        public string RemainingQty => RemainingQtyInt.ToString();

        public int Qty { get; set; }

        public DateTime? ExpiryDate { get; set; }
    }
}
