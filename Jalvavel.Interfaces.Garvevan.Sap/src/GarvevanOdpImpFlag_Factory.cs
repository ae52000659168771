/*
 * Reads, creates and saves the GARVEVAN_ODP_IMPORT_FLAG table, which holds an imported quantity
 * and an error quantity per ODP number and workstation. GetForNesOdpNumList loads the rows for a
 * list of ODP numbers and keeps its data adapter in a static field. Save writes a changed table
 * back through that same adapter, so a load must come before a save. CreateTable builds the table
 * only when it is missing.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data.SqlTypes;
using NormeLin;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public static class GarvevanOdpImpFlag_Factory
    {
        /// <summary>
        /// Adapter from the most recent GetForNesOdpNumList call, shared by every caller of this
        /// class and reused by Save.
        /// </summary>
        private static DbDataAdapter da;

        public static GarvevanOdpImpFlag_Table GetForNesOdpNumList(int[] odpNumList)
        {
            string sqlStr = string.Empty;
            DbCommand com
            = null;
            SP_DataTable dt = null;

            // Grouping by MOI_ODP and MOI_WS, which is the table's primary key when CreateTable
            // builds it, gives one group per stored row, so max and sum return that row's own
            // values. WITH (NOLOCK) reads without taking shared locks.
            sqlStr
            += "SELECT "
            + "max(MOI_ODP) As MOI_ODP, "
            + "max(MOI_WS) As MOI_WS, "
            + "sum(MOI_QTY) As MOI_QTY, "
            + "sum(MOI_QTY_ERR) As MOI_QTY_ERR "
            + "FROM "
            + "GARVEVAN_ODP_IMPORT_FLAG "
            + "WITH (NOLOCK) "
            + "WHERE "
            + System.Environment.NewLine ;

            sqlStr
            += "MOI_ODP In"
            + System.Environment.NewLine ;

            sqlStr
            += "("
            + "SELECT "
            + System.Environment.NewLine
            ;
            
            sqlStr
            += "MOI_ODP "
            + System.Environment.NewLine 
            ;

            // The ODP list is read as a table parameter with a MOI_ODP column. For odpNumList {5,
            // 7} the result has one row for each workstation stored under ODP 5 or ODP 7.
            sqlStr
            += "FROM "
            + "@MOI_ODP"
            + System.Environment.NewLine 
            ;

            sqlStr
            += ") "
            + System.Environment.NewLine 
            ;

            sqlStr
            += "Group By "
            + "MOI_ODP, "
            + "MOI_WS "
            ;

            com = ConnexionManager.PlmMain.GetCommand(sqlStr);
            ConnexionManager.PlmMain.AddIntListParameter(com, "MOI_ODP", odpNumList);

            da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref dt, false);

            return new GarvevanOdpImpFlag_Table(dt);
        }

        public static bool CreateTable()
        {
            StringBuilder sqlstr = new StringBuilder();

            // The check against SYSOBJECTS type 'U' skips the CREATE when a user table of that
            // name already exists, so the method can be run repeatedly.
            sqlstr.AppendLine("IF NOT EXISTS (SELECT [NAME] FROM [SYSOBJECTS] WHERE [TYPE] = 'U' AND [NAME] = 'GARVEVAN_ODP_IMPORT_FLAG')");
            sqlstr.AppendLine("BEGIN");
            sqlstr.AppendLine("    CREATE TABLE [dbo].[GARVEVAN_ODP_IMPORT_FLAG] (");
            sqlstr.AppendLine("                 [MOI_ODP]       [dbo].[Sp_InterfaceB2M_3_IntID]     CONSTRAINT [DF_GARVEVAN_ODP_IMPORT_FLAG_MOI_ODP]     DEFAULT ((0)) NOT NULL");
            sqlstr.AppendLine("                ,[MOI_WS]        [dbo].[Sp_InterfaceB2M_WorkStation] CONSTRAINT [DF_GARVEVAN_ODP_IMPORT_FLAG_MOI_WS]      DEFAULT ('') NOT NULL");
            sqlstr.AppendLine("                ,[MOI_QTY]       [dbo].[Sp_InterfaceB2M_5_IntID]     CONSTRAINT [DF_GARVEVAN_ODP_IMPORT_FLAG_MOI_QTY]     DEFAULT ((0)) NOT NULL");
            sqlstr.AppendLine("                ,[MOI_QTY_ERR]   [dbo].[Sp_InterfaceB2M_5_IntID]     CONSTRAINT [DF_GARVEVAN_ODP_IMPORT_FLAG_MOI_QTY_ERR] DEFAULT ((0)) NOT NULL");
            sqlstr.AppendLine("                )");
            sqlstr.AppendLine("    ALTER TABLE [dbo].[GARVEVAN_ODP_IMPORT_FLAG] ADD CONSTRAINT [PK_MQI_001] PRIMARY KEY CLUSTERED ([MOI_ODP], [MOI_WS])");
            sqlstr.AppendLine("END");

            DbCommand com = ConnexionManager.PlmMain.GetCommand(sqlstr.ToString());

            try
            {
                com.ExecuteNonQuery();

                return true;
            }
            catch
            {
                // Any exception returns false. True covers both a newly created table and one that
                // already existed.
                return false;
            }
        }

        public static void Save(GarvevanOdpImpFlag_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(da, table);
        }
    }
}
