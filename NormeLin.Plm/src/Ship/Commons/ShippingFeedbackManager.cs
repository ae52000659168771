/*
 * Loads the shipping feedback rows for one carcass and prepares them for input. It builds a filter
 * string from the carcass id, reads the feedback view, then runs the processing update with the
 * same filter. Each returned row gets INPUT_QTY from its MR_FM_INP_QTY column and the given
 * employee id.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using ValvoNia.Cn;
using System.Data.OleDb;
using System.Data.SqlClient;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.Ship.Commons
{
    /// <summary>
    ///ShippingFeedbackManager
    /// <para>gestion des feedback de shipping de carcasse</para>
    /// </summary>
    public static class ShippingFeedbackManager
    {
        public static View_Feedback_Man_Table GetUpdatedFeedbackManPceTable(int cpyId, int carId, object empId, ConnectionMsSql cnxObject = null, bool cncMode = false)
        {
            // With no connection passed, the main PLM connection is used for both the read and the
            // update.
            if (cnxObject == null) { cnxObject = ConnexionManager.PlmMain; }
            View_Feedback_Man_Table table = null;
            string bradavan = "";
            List<string> bradavanMefIds = new List<string>();
            // A carId of 0 or below returns null before any query or update runs.
            if (carId > 0)
            {
                bradavanMefIds.Add(Cte.GetCteCarPceWithMefId(carId));
            }
            else 
            {
                return null;
            }
            // The list only ever holds one entry here, so the filter comes from that single
            // carcass id.
            bradavan += Cte.Concat(bradavanMefIds);
            table = View_Feedback_Man_Factory.GetByCarIdForShipping(cpyId, bradavan, cnxObject, cncMode);
            // The read happens before this update, so the returned rows are fetched before the
            // update is applied.
            Processing_Factory.UpdateByCarIdForShipping(cpyId, bradavan, cnxObject);
            if (table != null && table.Count > 0)
            {
                foreach (View_Feedback_Man_Row rw in table)
                {
                    rw.INPUT_QTY = rw.DataRow["MR_FM_INP_QTY"].ToInt32();
                    // empId is stored on each row as passed, with no conversion.
                    rw.INPUT_EMP_ID = empId;
                }
            }
            return table;
        }
    }
}
