/*
 * Orders part collections by the first part of each so that packet candidates sort first. A part
 * counts as a candidate when RemainingQty is above 1 and the LinerAuto table DtPartOKForPacket has
 * a row for its PCE_ID at the current WsId. Ties then fall to cut parts first, the lower Priority,
 * the lower PartFinished and finally the longer PCE_LEN. LinerAuto and WsId must be set before the
 * comparer is used in a sort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.LinearAuto
{
    public class PartAutoCollectionComparerPacket : IComparer<PartAutoCollection>
    {
        #region "GlobalVariables"


        /// <summary>
        /// Read on every comparison; if it is left null, Compare throws a NullReferenceException as
        /// soon as a part's RemainingQty is above 1.
        /// </summary>
        LinearAuto linerAuto;
        int wsId = 0;
        #endregion 

        #region "Get set"
        public LinearAuto LinerAuto
        {
            get { return linerAuto; }
            set { linerAuto = value; }
        }
        public int WsId
        {
            get { return wsId; }
            set { wsId = value; }
        }
        #endregion 

        #region IComparer<PartAutoCollection> Members

        public int Compare(PartAutoCollection x, PartAutoCollection y)
        {

            // Runs a DataTable.Select filter built by joining the row values into a string, so
            // each comparison queries the table twice; a null table makes both flags false and
            // leaves the decision to the cut-part key.
            bool InPacketX = (x[0].RemainingQty > 1 &&
                linerAuto.DtPartOKForPacket != null && linerAuto.DtPartOKForPacket.Select("PCE_ID=" + x[0].NestdetRow.PCE_ID+ " AND WS_ID=" + wsId.ToString()).Length > 0);

            bool InPacketY = (y[0].RemainingQty > 1 &&
                linerAuto.DtPartOKForPacket != null && linerAuto.DtPartOKForPacket.Select("PCE_ID=" + y[0].NestdetRow.PCE_ID + " AND WS_ID=" + wsId.ToString()).Length > 0);

            // Only a mismatch decides here; two candidates or two non-candidates go on to the next
            // keys.
            if (InPacketX == true && InPacketY == false) { return -1; }
            if (InPacketX == false && InPacketY == true) { return 1; }

            #region CpmareCutPart
            //Les pieces decoupees
            if (x[0].HaveCutPart == true && y[0].HaveCutPart == false)
            {
                return -1;
            }
            if (x[0].HaveCutPart == false && y[0].HaveCutPart == true)
            {
                return 1;
            }
            #endregion CpmareCutPart


            if (ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(x[0].Priority) > ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(y[0].Priority)) { return 1; }
            if (ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(x[0].Priority) < ValvoNia.Base.Tools.ConversionFunctions.ZeroSiNull(y[0].Priority)) { return -1; }



            if (x[0].PartFinished > y[0].PartFinished) { return 1; }
            if (x[0].PartFinished < y[0].PartFinished) { return -1; }

            // Unlike the length comparer there is no category step; length alone decides, longest
            // first.
            if (Convert.ToDouble(x[0].NestdetRow.PCE_LEN) > Convert.ToDouble(y[0].NestdetRow.PCE_LEN)) { return -1; }
            if (Convert.ToDouble(x[0].NestdetRow.PCE_LEN) < Convert.ToDouble(y[0].NestdetRow.PCE_LEN)) { return 1; }

            return 0;
        }

        #endregion
    }
}
