/*
 * Orders single parts with HaveCutPart parts first, then by the larger GetCategory(LengthBar) when
 * LengthBar is positive, or by the longer PCE_LEN otherwise. When RepereMaxi is true the smaller
 * PCE_ID comes next. The larger NED_QTY breaks any remaining tie.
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
    public class PartAutoComparerLength : IComparer<PartAuto>
    {
       
        #region "GlobalVariables"

         /// <summary>
         /// The default of -1 keeps the comparison on raw length until a positive bar length is
         /// assigned.
         /// </summary>
         double lengthBar = -1;
        /// <summary>
        /// False by default, which skips the PCE_ID key entirely.
        /// </summary>
        bool repereMaxi = false;
       
        #endregion 
       

        public double LengthBar
        {
            get { return lengthBar; }
            set { lengthBar = value; }
        }
        public bool RepereMaxi
        {
            get { return repereMaxi; }
            set { repereMaxi = value; }
        }

        #region IComparer<PartAuto> Members

        public int Compare(PartAuto x, PartAuto y)
        {
            //Les pieces decoupees
            if (x.HaveCutPart == true && y.HaveCutPart == false)
            {
                return -1;
            }
            if (x.HaveCutPart == false && y.HaveCutPart == true)
            {
                return 1;
            }

            // A LengthBar of 0 also takes the length branch, since only values above zero select
            // categories.
            if (lengthBar > 0)
            {
                if (x.GetCategory(lengthBar) > y.GetCategory(lengthBar)) { return -1; }
                if (x.GetCategory(lengthBar) < y.GetCategory(lengthBar)) { return 1; }
            }
            else
            {
                if (Convert.ToDouble(x.NestdetRow.PCE_LEN) > Convert.ToDouble(y.NestdetRow.PCE_LEN)) { return -1; }
                if (Convert.ToDouble(x.NestdetRow.PCE_LEN) < Convert.ToDouble(y.NestdetRow.PCE_LEN)) { return 1; }
            }
            if (RepereMaxi == true)
            {
                // Ascending, unlike the other keys: ids 12 and 40 put 12 first.
                if (x.NestdetRow.PCE_ID.ToInt32(0) > y.NestdetRow.PCE_ID.ToInt32(0)) { return 1; }
                if (x.NestdetRow.PCE_ID.ToInt32(0) < y.NestdetRow.PCE_ID.ToInt32(0)) { return -1; }
            }

            // Quantity descending is the last key; equal quantities return 0.
            if (x.NestdetRow.NED_QTY.ToInt32(0) > y.NestdetRow.NED_QTY.ToInt32(0)) { return -1; }
            if (x.NestdetRow.NED_QTY.ToInt32(0) < y.NestdetRow.NED_QTY.ToInt32(0)) { return 1; }

            return 0;
        }

        #endregion

    
    }
}
