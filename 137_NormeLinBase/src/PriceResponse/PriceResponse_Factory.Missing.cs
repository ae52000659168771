using System;
using System.Collections.Generic;

namespace NormeLin.Base.PriceResponse
{
    /// <summary>
    /// Routines that the callers use and whose bodies stand only in PriceResponse_Factory.2.cs,
    /// which is not in the build (its SQL resource strings and column items are in no part).
    /// </summary>
    public static partial class PriceResponse_Factory
    {
        public static PriceResponse_Table GetById(int idPriceResponse, ConnectionFlavorBase cnxObject = null)
        {
            throw new NotSupportedException("PriceResponse_Factory.GetById: its body did not come with the commit");
        }

        public static PriceResponse_Table GetByPriceEnquiryDetailIds(HashSet<int> pendIds, ConnectionFlavorBase cnxObject = null)
        {
            throw new NotSupportedException("PriceResponse_Factory.GetByPriceEnquiryDetailIds: its body did not come with the commit");
        }

        public static HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds, ConnectionFlavorBase cnxObject = null)
        {
            throw new NotSupportedException("PriceResponse_Factory.GetHasResponsesByPriceEnquiryDetailIds: its body did not come with the commit");
        }
    }
}
