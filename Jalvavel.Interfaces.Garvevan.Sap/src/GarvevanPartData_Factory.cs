/*
 * Reads, creates and saves the GARVEVAN_ODP_PART_DATA table of part quantities per ODP, project
 * and piece. GetForProjectName loads a summary for one CPY_ID and COM_NAM and stores its data
 * adapter in a static field. Save then uses that adapter to write a table back, so the load must
 * come first. CreateTable builds the table only when it is missing.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using NormeLin;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public static class GarvevanPartData_Factory
    {

        /// <summary>
        /// Adapter set by GetForProjectName and shared across all callers. Save writes through it.
        /// </summary>
        private static DbDataAdapter da;

        public static GarvevanPartData_Table GetForProjectName(int cpyId, string comNam)
        {
            try
            {
                DbCommand com = null;
                GarvevanPartData_Table tbl = null;
                SP_DataTable dt = null;

                StringBuilder sqlStr = new StringBuilder();

                // Rows are grouped by piece name within the one COM_NAM asked for. Quantities
                // therefore add up across ODPs, while MPD_ODP and MPD_PODP keep only their highest
                // values. Example: piece P stored under ODP 10 with MPD_QTE_ORIG 4 and under ODP
                // 12 with 6 comes back as one row with MPD_ODP 12 and MPD_QTE_ORIG 10.
                sqlStr.AppendLine("Select");
                sqlStr.AppendLine("    max(CPY_ID)                          As CPY_ID,");
                sqlStr.AppendLine("    max(MPD_ODP)                         As MPD_ODP,");
                sqlStr.AppendLine("    max(MPD_PODP)                        As MPD_PODP,");
                sqlStr.AppendLine("    COM_NAM                              As COM_NAM,");
                sqlStr.AppendLine("    PCE_NAM                              As PCE_NAM,");
                sqlStr.AppendLine("    sum(MPD_QTE_ORIG)                    As MPD_QTE_ORIG,");
                sqlStr.AppendLine("    sum(MPD_QTE_CURRENT)                 As MPD_QTE_CURRENT");
                // The seven selected columns leave out COM_ID, PCE_ID, MPD_ODP_BAR, MPD_ODP_BON
                // and OBJ_ID, so the returned rows carry no database values for them.
                sqlStr.AppendLine("From GARVEVAN_ODP_PART_DATA WITH (NOLOCK)");
                sqlStr.AppendLine("Where CPY_ID=@CPY_ID");
                sqlStr.AppendLine("And COM_NAM=@COM_NAM");
                sqlStr.AppendLine("Group By COM_NAM, PCE_NAM");

                com = ConnexionManager.PlmMain.GetCommand(sqlStr.ToString());
                // Both filter values go in as typed parameters rather than being joined into the
                // SQL text.
                ConnexionManager.PlmMain.AddParameter(com, "@CPY_ID", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(com, "@COM_NAM", DbType.String, comNam);

                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref dt);
                tbl = new GarvevanPartData_Table(dt);

                return tbl;
            }
            catch
            {
                // Any exception, from building the command to filling the table, makes the method
                // return null, so callers must check for it.
                return null;
            }
        }

        public static bool CreateTable()
        {
            StringBuilder sqlstr = new StringBuilder();

            sqlstr.AppendLine("IF NOT EXISTS (SELECT [NAME] FROM [SYSOBJECTS] WHERE [TYPE] = 'U' AND [NAME] = 'GARVEVAN_ODP_PART_DATA')");
            sqlstr.AppendLine("BEGIN");
            sqlstr.AppendLine("    CREATE TABLE [dbo].[GARVEVAN_ODP_PART_DATA] (");
            // OBJ_ID exists only in the database table. The description in GarvevanPartData_Table
            // does not list it.
            sqlstr.AppendLine("                 [OBJ_ID]        [dbo].[Sp_ID_Primary_Key]            NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[CPY_ID]        [dbo].[Sp_InterfaceB2M_3_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[COM_NAM]       [dbo].[Sp_InterfaceB2M_NamStandard]  NOT NULL DEFAULT ('')");
            sqlstr.AppendLine("                ,[COM_ID]        [dbo].[Sp_InterfaceB2M_3_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[PCE_NAM]       [dbo].[Sp_InterfaceB2M_NamStandard]  NOT NULL DEFAULT ('')");
            sqlstr.AppendLine("                ,[PCE_ID]        [dbo].[Sp_InterfaceB2M_3_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[MPD_ODP]       [dbo].[Sp_InterfaceB2M_3_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[MPD_PODP]      [dbo].[Sp_InterfaceB2M_3_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[MPD_QTE_ORIG]  [dbo].[Sp_InterfaceB2M_5_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[MPD_QTE_CURRENT][dbo].[Sp_InterfaceB2M_5_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[MPD_ODP_BAR]   [dbo].[Sp_InterfaceB2M_3_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                ,[MPD_ODP_BON]   [dbo].[Sp_InterfaceB2M_3_IntID]      NOT NULL DEFAULT ((0))");
            sqlstr.AppendLine("                )");
            sqlstr.AppendLine("    ALTER TABLE [dbo].[GARVEVAN_ODP_PART_DATA] ADD CONSTRAINT [PK_MPD_001] PRIMARY KEY CLUSTERED ([MPD_ODP], [COM_NAM], [PCE_NAM], [MPD_PODP])");
            sqlstr.AppendLine("END");

            DbCommand com = ConnexionManager.PlmMain.GetCommand(sqlstr.ToString());

            try
            {
                com.ExecuteNonQuery();

                return true;
            }
            catch
            {
                // Returns false on any exception. Returns true both when the table is created and
                // when it already existed.
                return false;
            }
        }

        public static void Save(GarvevanPartData_Table tblCountry)
        {
            ConnexionManager.PlmMain.SaveTable(da, tblCountry);
        }

    }
}
