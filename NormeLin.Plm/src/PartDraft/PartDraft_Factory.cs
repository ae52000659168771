/*
 * Loads and saves PART_DRAFT rows through the shared PlmMain connection, and converts between
 * those rows and CAM3D PartDraft objects. The load methods either pass _da to the connection by
 * reference or assign it directly. The adapter left in _da is the one Save later uses to write a
 * PartDraft_Table back. So call a load method before Save, and expect Save to use the adapter from
 * the most recent load, whichever table that load produced.
 */
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.SqlServer.Server;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartDraft
{
    public static class PartDraft_Factory
    {
        /// <summary>
        /// A single static adapter shared by every method here and by all callers of the class.
        /// </summary>
        private static DbDataAdapter _da;
        public static void Save(PartDraft_Table dftTable) { ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(_da, dftTable); }
        public static int NbRows() { return ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetRowCount("NB_PART_DRAFT"); }
        public static void DeleteById(int pceId) { ((ConnectionFlavorBase)ConnexionManager.PlmMain).DeleteById("SP_DEL_PART_DRAFT_3", "PCE_ID", pceId); }
        /// <summary>
        /// Builds a row against tbl's DataTable and fills it from the part and the draft through
        /// SetFromCAM3D.
        /// </summary>
        public static PartDraft_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartDraft partDraft)
        {
            PartDraft_Row row = new(tbl.GetTable());
            row.SetFromCAM3D(partRow, partDraft);
            return row;
        }
        public static ValvoNia.Cad.Cam3D.Toolings.PartDraft GetCam3D(PartDraft_Row row) { return (ValvoNia.Cad.Cam3D.Toolings.PartDraft)row.ToCam3D();}
        public static PartDraft_Table GetEmptyTable() { return new (((ConnectionFlavorBase)ConnexionManager.PlmMain).GetEmptyDataTable("PartDraft", ref _da)); }
        public static PartDraft_Table GetAll()
        {
            return new PartDraft_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPAll("SP_GET_PART_DRAFT", ref _da));
        }
        public static PartDraft_Table GetById(int pceId)
        {
            return new PartDraft_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPById("SP_GET_PART_DRAFT", "PCE_ID", pceId, ref _da, ""));
        }
        
        public static PartDraft_Table GetFromParts(List<SqlDataRecord> partList)
        {
            string req = string.Empty;
            req = req + "DECLARE @SELPART PART_LIST" + System.Environment.NewLine;
            req = req + "INSERT INTO @SELPART SELECT PCE_ID FROM @INSERT_PART" + System.Environment.NewLine;
            req = req + "SELECT D.COM_ID,D.PCE_ID,D.PBT_ORD,D.DFT_PLANE,D.DFT_GEO,D.DFT_HASH_PLAN FROM PART_DRAFT AS D" + System.Environment.NewLine;
            req = req + "INNER JOIN @SELPART AS P ON P.PCE_ID = D.PCE_ID" + System.Environment.NewLine;
            req = req + "ORDER BY D.COM_ID,D.PCE_ID" + System.Environment.NewLine;
            try
            {
                DbCommand cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(req);
                SP_DataTable dt = null;
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(cmd, "INSERT_PART", partList, "PART_LIST");
                // Fills dt through the by-ref argument and keeps the returned adapter in _da, so a
                // following Save writes through the adapter built for this query.
                _da = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref dt);
                return new PartDraft_Table(dt);
            }
            catch { throw; }
        }
    }
}
