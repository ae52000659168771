/*
 * Deletes SHIPMENT_DET rows linked through DRAWIN to given drawings, assemblies or pieces, on the
 * PlmMain connection. Each method first calls the matching ShipmentInteraction check. Only when
 * that check returns a positive number does it format the ids into a DELETE statement and run it.
 * It then returns the execution result in place of the check result. A check result of zero or
 * less is returned as is, and no delete is run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

namespace NormeLin.Plm.Ship.Interaction
{
    public static class ShipmentDetInteraction
    {
        #region Method
        /// <summary>
        /// The SQL matches SHIPMENT_DET.DWG_ID to DRAWIN rows whose DWG_ID is in the list. For
        /// example, dwgIds [4, 7] produce "IN (4,7)".
        /// </summary>
        public static int RemoveByDwgIds(List<int> dwgIds)
        {
            int result = 0;

            // An empty list returns 0 with no query, because it would otherwise yield "IN ()",
            // which is invalid SQL.
            if (dwgIds.Count > 0)
            {
                result = ShipmentInteraction.CheckByDwgIds(dwgIds);

                if (result > 0)
                {
                    string cmdsText = "";

                    cmdsText += "" + Environment.NewLine;

                    cmdsText += string.Format(@"Delete From [dbo].[SHIPMENT_DET]
                    Where DET_ID IN (SELECT DET_ID FROM [SHIPMENT_DET]
                                 INNER JOIN DRAWIN ON [SHIPMENT_DET].[DWG_ID] = [DRAWIN].DWG_ID
                    WHERE [DRAWIN].DWG_ID IN ({0})
                                    );", string.Join(",", dwgIds.ToArray())) + Environment.NewLine;

                    DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmdsText);

                    // The returned value replaces the check count, so callers receive the
                    // execution result.
                    result = ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
                }
            }

            return result;
        }

        /// <summary>
        /// The filter is on DRAWIN.ASS_ID, so details for every drawing of the listed assemblies
        /// are removed, and the gate is the WithParts check.
        /// </summary>
        public static int RemoveByAssIds(List<int> assIds)
        {
            int result = 0;

            if (assIds.Count > 0)
            {
                result = ShipmentInteraction.CheckByAssIdsWithParts(assIds);

                if (result > 0)
                {
                    string cmdsText = "";

                    cmdsText += "" + Environment.NewLine;

                    cmdsText += string.Format(@"Delete From [dbo].[SHIPMENT_DET]
                                                Where DET_ID IN (SELECT DET_ID FROM [SHIPMENT_DET]
                                                                INNER JOIN [DRAWIN] ON [SHIPMENT_DET].DWG_ID = [DRAWIN].DWG_ID
                                                                WHERE [DRAWIN].ASS_ID IN ({0}));", string.Join(",", assIds.ToArray())) + Environment.NewLine;

                    DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmdsText);

                    result = ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
                }
            }

            return result;
        }

        /// <summary>
        /// The filter is on DRAWIN.PCE_ID, so details for every drawing row tied to the listed
        /// pieces are removed.
        /// </summary>
        public static int RemoveByPceIds(List<int> pceIds)
        {
            int result = 0;

            if (pceIds.Count > 0)
            {
                result = ShipmentInteraction.CheckByPceIds(pceIds);

                if (result > 0)
                {
                    string cmdsText = "";

                    cmdsText += "" + Environment.NewLine;

                    cmdsText += string.Format(@"Delete From [dbo].[SHIPMENT_DET]
                                                Where DET_ID IN (SELECT DET_ID FROM [SHIPMENT_DET]
                                                                INNER JOIN [DRAWIN] ON [SHIPMENT_DET].DWG_ID = [DRAWIN].DWG_ID
                                                                WHERE [DRAWIN].PCE_ID IN ({0}));", string.Join(",", pceIds.ToArray())) + Environment.NewLine;

                    DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmdsText);

                    result = ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
                }
            }

            return result;
        }

        /// <summary>
        /// Takes a single assembly-piece pair and has no empty guard. The format puts pceId in {0}
        /// and assId in {1}, so assId 3 with pceId 9 gives "PCE_ID = 9 AND ASS_ID = 3".
        /// </summary>
        public static int RemoveByAssIdAndPceId(int assId, int pceId)
        {
            int result = 0;

            result = ShipmentInteraction.CheckByAssIdAndPceId(assId, pceId);

            if (result > 0)
            {
                string cmdsText = "";

                cmdsText += "" + Environment.NewLine;

                cmdsText += string.Format(@"Delete From [dbo].[SHIPMENT_DET]
                Where DET_ID IN (SELECT DET_ID FROM [SHIPMENT_DET]
                             INNER JOIN DRAWIN ON [SHIPMENT_DET].[DWG_ID] = [DRAWIN].DWG_ID
WHERE DRAWIN.PCE_ID = {0} AND DRAWIN.ASS_ID = {1});", pceId, assId);

                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmdsText);

                result = ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
            }

            return result;
        }

        /// <summary>
        /// Both conditions must match, so DWG_ID 5 with ASS_ID 2 removes only details whose drawing
        /// row carries both values; the gate is the WithParts check.
        /// </summary>
        public static int RemoveByDwgIdAndAssId(int dwgId, int assId)
        {
            int result = 0;

            result = ShipmentInteraction.CheckByDwgIdAndAssIdWithParts(dwgId, assId);

            if (result > 0)
            {
                string cmdsText = "";

                cmdsText += "" + Environment.NewLine;

                cmdsText += string.Format(@"Delete From [dbo].[SHIPMENT_DET]
                Where DET_ID IN (SELECT DET_ID FROM [SHIPMENT_DET]
                             INNER JOIN DRAWIN ON [SHIPMENT_DET].[DWG_ID] = [DRAWIN].DWG_ID
WHERE DRAWIN.DWG_ID = {0} AND DRAWIN.ASS_ID = {1});", dwgId, assId);

                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmdsText);

                result = ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
            }

            return result;
        }
        #endregion
    }
}
