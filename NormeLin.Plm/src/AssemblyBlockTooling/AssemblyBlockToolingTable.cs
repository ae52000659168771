/*
 * Typed table for ASSEMBLY_BLOCK_TOOLING, keyed by ASS_ID plus ABT_ORD, with a static factory that
 * loads, counts, deletes and saves rows through ConnexionManager.PlmMain. The factory keeps one
 * static data adapter. It is passed by ref to GetEmptyTable, GetAll and GetById, and
 * GetFromAssemblys assigns it directly. Save uses whatever adapter is held when it runs, so a
 * table should be saved before another load swaps the adapter. The table's GoFactorySave sends
 * saving back into this factory.
 */
using System;
using System.Data.Common;
using System.Security.Cryptography;

using ValvoNia.Base.Extensions;
using NormeLin.Plm.Assembly;
using Jalvavel.Logic.Objects;
using ValvoNia.Cad.Cam3D.Toolings;


namespace NormeLin.Plm.AssemblyBlockTooling
{
    public class AssemblyBlockTooling_Table : Table<NormeLin.Plm.AssemblyBlockTooling.AssemblyBlockTooling_Row>
    {
        #region constructor

        public AssemblyBlockTooling_Table(SP_DataTable dt) : base(dt) { }
        public AssemblyBlockTooling_Table() : base() { }

        #endregion

        #region table description

        public const string Name = "ASSEMBLY_BLOCK_TOOLING";
        /// <summary>
        /// The composite key lets one assembly own several rows, told apart by ABT_ORD; a second
        /// row with the same ASS_ID and ABT_ORD collides on the key.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "ASSEMBLY_BLOCK_TOOLING";

            #region create column
            base.CreateColumn(new[] { "ASS_ID:int:0", "ABT_ORD:int:0" });
            #endregion

            #region create standard column
            base.CreateStandardColumn(new[] { "CREA_DAT", "CREA_NUM", "MODIF_DAT", "MODIF_NUM" });
            #endregion

            #region create key
            base.CreateKey(new[] { "ASS_ID", "ABT_ORD" });
            #endregion
        }
        #endregion

        /// <summary>
        /// Saving always goes through the factory's shared adapter, not one kept by this table.
        /// </summary>
        protected override void GoFactorySave() => AssemblyBlockTooling_Factory.Save(this);
    }
    public static class AssemblyBlockTooling_Factory
    {
        #region SQLStatments

        /// <summary>
        /// Shared by every load and save in the factory; the most recent load decides which adapter
        /// Save uses.
        /// </summary>
        static DbDataAdapter m_variGSQLDataAdapter;

        #endregion 
        public static void Save(NormeLin.Plm.AssemblyBlockTooling.AssemblyBlockTooling_Table pbtAssembly)
        {
            ConnexionManager.PlmMain.SaveTable(m_variGSQLDataAdapter, pbtAssembly);
        }

        public static int NbRows() => ConnexionManager.PlmMain.GetRowCount("ASSEMBLY_BLOCK_TOOLING");

        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById("ASSEMBLY_BLOCK_TOOLING", string.Empty, pceId);
        }

        public static AssemblyBlockTooling_Table GetEmptyTable()
        {
            return new NormeLin.Plm.AssemblyBlockTooling.AssemblyBlockTooling_Table(ConnexionManager.PlmMain.GetEmptyDataTable("ASSEMBLY_BLOCK_TOOLING", ref m_variGSQLDataAdapter));
        }

        /// <summary>
        /// The new row is built against the underlying table of tbl and filled from the assembly
        /// row and the CAM tooling; see SetFromCAM3D for how each column is taken.
        /// </summary>
        public static AssemblyBlockTooling_Row GetDataRow(SOLVEVAN_Table tbl, NormeLin.Plm.Assembly.Assembly_Base_Row assemblyRow, PartTooling partTooling)
        {
            var row = new AssemblyBlockTooling_Row(tbl.GetTable());
            row.SetFromCAM3D(assemblyRow, partTooling);
            return row;
        }

        public static AssemblyBlockTooling_Table GetAll()
        {
            var dtb = ConnexionManager.PlmMain.GetSPAll("ASSEMBLY_BLOCK_TOOLING", ref m_variGSQLDataAdapter);

            return new NormeLin.Plm.AssemblyBlockTooling.AssemblyBlockTooling_Table(dtb);
        }

        public static AssemblyBlockTooling_Table GetById(int pceId)
        {
            #region Query
            // Filters on ASS_ID only, so this returns every ABT_ORD row of one assembly rather
            // than a single row.
            var dtb = ConnexionManager.PlmMain.GetSPById("ASSEMBLY_BLOCK_TOOLING", "ASS_ID", pceId, ref m_variGSQLDataAdapter, "");

            #endregion

            return new NormeLin.Plm.AssemblyBlockTooling.AssemblyBlockTooling_Table(dtb);
        }
        public static AssemblyBlockTooling_Table GetFromAssemblys(System.Collections.Generic.HashSet<Int32> assemblyIdList)
        {
            DbCommand dbCmd = null;
            AssemblyBlockTooling_Table pbtList = null;



            SP_DataTable sqlClt = null;
            try
            {
                var strSqlQuery = string.Empty;

                #region Query
                // SELECT * plus the alias gives the result both ABT_TYPE and a duplicate column
                // named ABT_TYP.
                strSqlQuery += "SELECT *, [ABT_TYPE] AS ABT_TYP FROM [ASSEMBLY_BLOCK_TOOLING] WHERE [ASS_ID] IN (SELECT * FROM @idList)" + System.Environment.NewLine;
                #endregion

                #region Query Load
                dbCmd = ConnexionManager.PlmMain.GetCommand(strSqlQuery);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIdListParameter(dbCmd, assemblyIdList, "@idList");

                // Replaces the shared adapter, so a later Save runs through the adapter built for
                // this id-list query.
                m_variGSQLDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref sqlClt);
                #endregion

                #region Fill Empty RgpList
                pbtList = new AssemblyBlockTooling_Table(sqlClt);
                #endregion

            }
            catch
            {
                throw;
            }
            return pbtList;
        }

        public static DbCommand GetDeleteByIdsCommand(System.Collections.Generic.HashSet<NormeLin.Plm.AssemblyWeld.AswInfo> iIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            var dbc = cnxObject.GetCommand("GetAssemblyBlockTooling");

            if (cnxObject is ConnectionMsSqlBase)
                ((ConnectionMsSqlBase)cnxObject).AddIntIntIntFloatListParameter(dbc, "@idList", iIds);
            else
                throw new ArgumentOutOfRangeException("PlmCommandNotManaged");
            return dbc;
        }
    }
}
