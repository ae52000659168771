/*
 * Orders single parts by the smaller RemainingQty first and, among equal quantities, by the longer
 * PCE_LEN.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.LinearAuto
{
    public class PartAutoComparerQtyAscLength : IComparer<PartAuto>
    {
        #region IComparer<PartAuto> Members

        public int Compare(PartAuto x, PartAuto y)
        {
            // Quantities 1 and 3 put the part with 1 first; at equal quantity, lengths 2000 and
            // 1500 put 2000 first.
            if (x.RemainingQty < y.RemainingQty) { return -1; }
            if (x.RemainingQty > y.RemainingQty) { return 1; }

            if (Convert.ToDouble(x.NestdetRow.PCE_LEN) > Convert.ToDouble(y.NestdetRow.PCE_LEN)) { return -1; }
            if (Convert.ToDouble(x.NestdetRow.PCE_LEN) < Convert.ToDouble(y.NestdetRow.PCE_LEN)) { return 1; }

            return 0;
        }
        #endregion
    }
}
