// The bar type value RejectRemain (NestBar_Type), in no part, declared for the stock update (UpdateStockNesting): no piece or query gives its NSB_TYP value.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class NestBar_Type
    {
        internal static string RejectRemain
        {
            get { throw new NotImplementedException("NestBar_Type.RejectRemain: no piece or query gives the rejected-remain bar type's NSB_TYP value"); }
        }
    }
}
