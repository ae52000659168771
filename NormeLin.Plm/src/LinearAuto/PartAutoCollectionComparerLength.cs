/*
 * Orders part collections by looking only at the first part of each collection. Parts flagged
 * HaveCutPart come first, then the lower Priority, then the lower PartFinished. The last key is
 * the larger GetCategory value when LengthBar is positive, or the longer PCE_LEN otherwise, so
 * LengthBar must be set before sorting to switch that key.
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
    public class PartAutoCollectionComparerLength : IComparer<PartAutoCollection>
    {
        #region "GlobalVariables"

         /// <summary>
         /// Stays at -1 unless set, so by default the last key is the raw length PCE_LEN.
         /// </summary>
         double lengthBar = -1;





        #endregion 

        #region "Get set"
        public double LengthBar
        {
            get { return lengthBar; }
            set { lengthBar = value; }
        }
    
        #endregion 

        #region IComparer<PartAutoCollection> Members

        /// <summary>
        /// Reads only x[0] and y[0], so later parts of a collection never affect the order; returns
        /// 0 when every key ties.
        /// </summary>
        public int Compare(PartAutoCollection x, PartAutoCollection y)
        {
            //Les pieces decoupees
            if (x[0].HaveCutPart == true && y[0].HaveCutPart == false)
            {
                return -1;
            }
            if (x[0].HaveCutPart == false && y[0].HaveCutPart == true)
            {
                return 1;
            }

            // Priority and PartFinished sort ascending, the opposite direction from the length
            // keys below.
            if (ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(x[0].Priority) > ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(y[0].Priority)) { return 1; }
            if (ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(x[0].Priority) < ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(y[0].Priority)) { return -1; }

  
            if (x[0].PartFinished > y[0].PartFinished) { return 1; }
            if (x[0].PartFinished < y[0].PartFinished) { return -1; }


            if (lengthBar > 0)
            {
                if (x[0].GetCategory(lengthBar) > y[0].GetCategory(lengthBar)) { return -1; }
                if (x[0].GetCategory(lengthBar) < y[0].GetCategory(lengthBar)) { return 1; }
            }
            else
            {
                // Descending: with lengths 6000 and 4500, x returns -1 and sorts first.
                if (Convert.ToDouble(x[0].NestdetRow.PCE_LEN) > Convert.ToDouble(y[0].NestdetRow.PCE_LEN)) { return -1; }
                if (Convert.ToDouble(x[0].NestdetRow.PCE_LEN) < Convert.ToDouble(y[0].NestdetRow.PCE_LEN)) { return 1; }
            }

            return 0;
        }

        #endregion
    }
}
