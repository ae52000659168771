/*
 * Maps the PART_MARKING database table to a typed table and gives static factory access to it.
 * PartMarking_Table declares the columns and the (PCE_ID, PBT_ORD) key, and sends its save to
 * PartMarking_Factory. The factory's fetch methods run stored procedures or an ad-hoc batch, and
 * each one stores the returned data adapter in a single static field. Save then writes through
 * whichever adapter the most recent fetch left there. A table should therefore be saved after its
 * own fetch and before any other fetch replaces the adapter.
 */
using Data = NormeLin;
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using System.Data.Common;
using ValvoNia.Cn;
using Microsoft.SqlServer.Server;

namespace NormeLin.Plm.PartMarking
{
    public class PartMarking_Table : Table<PartMarking_Row>
    {
        /// <summary>
        /// Used as the table name set in SetDescription, and must match the SQL table that
        /// GetFromParts queries by name.
        /// </summary>
        public const string Name = "PART_MARKING";

        #region Constructors
        public PartMarking_Table(SP_DataTable dt) : base(dt)
        {

        }

        public PartMarking_Table()
        {
           
        }
        #endregion

        /// <summary>
        /// Builds the schema: the marking columns in one call, then the shared standard columns,
        /// then the composite key of part id and marking order.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Name;

            CreateColumn(
                "MRK_X",
                "MRK_Y",
                "MRK_Z",
                "MRK_KX",
                "MRK_KY",
                "MRK_KZ",
                "MRK_X_EPTH",
                "MRK_Y_EPTH",
                "MRK_Z_EPTH","MRK_REF","MRK_PLANE","MRK_STATUS",
                "MRK_TEXT","MRK_ANGLE","MRK_DEPTH","MRK_HEIGHT","MRK_QUALITY",
                 "MRK_STRING",
                 "MRK_TYPE",
                 "MRK_PROCESS",
                 "MRK_DTA"
                 );

            CreateStandardColumn();

            // The key pairs a part with the order of one marking on it, so a part can carry
            // several markings.
            CreateKey("PCE_ID","PBT_ORD");
        }
        protected override void GoFactorySave()
        {
            PartMarking_Factory.Save(this);
        }
    }

    public static  class PartMarking_Factory
    {
        
        #region General

        /// <summary>
        /// Shared by every fetch and by Save; each Get method overwrites it through its ref
        /// argument, so only the latest fetch's adapter is kept.
        /// </summary>
        static DbDataAdapter _da;

        #endregion
        #region Save

        public static void Save(PartMarking_Table mrkTable)
        {
            // Uses the stored adapter, so it depends on a fetch having run first; with two tables
            // open, the later fetch's adapter is the one used.
            ConnexionManager.PlmMain.SaveTable(_da, mrkTable);
        }

        #endregion

        #region Create

        

        #endregion

        #region Extract

        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount("SP_PART_MARKING_RD");
        }

        #endregion

        #region Delete

        public static void DeleteById(int pceId)
        {
            // Only PCE_ID is passed, so the delete targets the part as a whole rather than a
            // single PBT_ORD entry.
            ConnexionManager.PlmMain.DeleteById("SP_PART_MARKING_DL", "PCE_ID" , pceId);
        }

        #endregion

        #region Conversion
        /// <summary>
        /// The new row takes its schema from tbl's underlying table, and the part and CAM3D marking
        /// fill its values.
        /// </summary>
        public static PartMarking_Row GetDataRow(SOLVEVAN_Table tbl, Data.Plm.Part.Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartMarking partMarking)
        {
            var row = new Data.Plm.PartMarking.PartMarking_Row(tbl.GetTable());
            row.SetFromCAM3D(partRow, partMarking);
            return row;
        }

        /// <summary>
        /// The cast assumes the row's conversion returns a PartMarking tooling.
        /// </summary>
        public static ValvoNia.Cad.Cam3D.Toolings.PartMarking GetCam3D(PartMarking_Row row)
        {
            return (ValvoNia.Cad.Cam3D.Toolings.PartMarking)row.ToCam3D();
        }
        #endregion

        #region GetDataTableFunctions

        public static PartMarking_Table GetEmptyTable()
        {
            return new PartMarking_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_PART_MARKING_EMPTY",ref _da));
        }
        public static PartMarking_Table GetAll()
        {
            return new PartMarking_Table(ConnexionManager.PlmMain.GetSPAll("SP_PART_MARKING_ALL",ref _da));
        }

        public static PartMarking_Table GetById(int pceId)
        {
            return new PartMarking_Table(ConnexionManager.PlmMain.GetSPById("SP_PART_MARKING_BY_ID", "PCE_ID",
                                                                            pceId,ref _da));
        }


        public static PartMarking_Table GetFromParts(List<SqlDataRecord> partList)
        {
            try 
	        {	        
		        string cmdText = string.Empty;
                // One batch loads the part list into a temp table through SP_PART_FROM_LIST_RD. It
                // keeps the markings whose (PCE_ID, PBT_ORD) match a row's (ID, ORDREEL), then
                // drops the temp table.
                cmdText = "CREATE TABLE #TMP (ID INT, ORDREEL INT, CATEG INT)" + Environment.NewLine;
                cmdText += "INSERT INTO #TMP " + Environment.NewLine;
                cmdText += "EXEC SP_PART_FROM_LIST_RD @PART_ARRY_IN" + Environment.NewLine;
                cmdText += "SELECT MK.* FROM PART_MARKING MK INNER JOIN #TMP TMP ON MK.PCE_ID = TMP.ID AND MK.PBT_ORD = TMP.ORDREEL"
                    + Environment.NewLine;
                cmdText += "DROP TABLE #TMP";


                DbCommand myCommand = ConnexionManager.PlmMain.GetCommand(cmdText);
                SP_DataTable dt = null;
                ( (ConnectionMsSqlBase) ConnexionManager.PlmMain).AddTableParameter(myCommand,"@PART_ARRY_IN", partList, "UDTT_DOUBLE_BASETYPE");
                // The ad-hoc command's adapter replaces the stored one, so a later Save goes
                // through this batch's adapter.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref dt);

 
                return new PartMarking_Table(dt);
	        }
	        catch (Exception)
	        {
		
		        throw;
	        }
        }
        #endregion

    }

}
