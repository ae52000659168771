/*
 * Orders single parts so that packet candidates come first, then the longer PCE_LEN, then the
 * larger NED_QTY. A part is a packet candidate when HaveCutAngle is false, RemainingQty is above 1
 * and LinerAuto's DtPartOKForPacket holds a row matching its PCE_ID and WsId. Cut-part, priority
 * and finish keys are not used here.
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
    public class PartAutoComparerForPacket : IComparer<PartAuto>
    {
        #region "GlobalVariables"



        /// <summary>
        /// Must be set before sorting; it is dereferenced whenever a part with no cut angle has
        /// RemainingQty above 1.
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


        #region IComparer<PartAuto> Members

        public int Compare(PartAuto x, PartAuto y)
        {

            // HaveCutAngle is tested first, so a part with a cut angle never triggers the table
            // lookup.
            bool InPacketX = (x.HaveCutAngle == false && x.RemainingQty > 1 &&
                linerAuto.DtPartOKForPacket != null && linerAuto.DtPartOKForPacket.Select("PCE_ID=" + x.NestdetRow.PCE_ID + " AND WS_ID=" + wsId.ToString()).Length > 0);

            bool InPacketY = (y.HaveCutAngle == false && y.RemainingQty > 1 &&
                linerAuto.DtPartOKForPacket != null && linerAuto.DtPartOKForPacket.Select("PCE_ID=" + y.NestdetRow.PCE_ID + " AND WS_ID=" + wsId.ToString()).Length > 0);

            if (InPacketX == true && InPacketY == false)   { return -1; }
            if (InPacketX == false && InPacketY == true) { return 1; }
            


            if (Convert.ToDouble(x.NestdetRow.PCE_LEN) > Convert.ToDouble(y.NestdetRow.PCE_LEN)) { return -1; }
            if (Convert.ToDouble(x.NestdetRow.PCE_LEN) < Convert.ToDouble(y.NestdetRow.PCE_LEN)) { return 1; }




            // Descending: quantities 5 and 2 make the part with 5 return -1 and sort first.
            if (x.NestdetRow.NED_QTY.ToInt32(0) > y.NestdetRow.NED_QTY.ToInt32(0)) { return -1; }
            if (x.NestdetRow.NED_QTY.ToInt32(0) < y.NestdetRow.NED_QTY.ToInt32(0)) { return 1; }

            return 0;
        }

        #endregion
    }
}
