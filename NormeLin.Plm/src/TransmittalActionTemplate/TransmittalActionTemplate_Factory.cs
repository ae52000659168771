/*
 * Static data access for transmittal action templates, always against ConnexionManager.PlmMain.
 * GetAll, GetById and GetByCpyId load rows through stored procedures and leave their adapter in
 * one shared static field. Save then uses that field to write a table back, so it applies to the
 * adapter of the latest load. GetById and GetByCpyId build the command and its Int32 parameter
 * themselves, and they return null instead of throwing when any step fails.
 */
using System;
using ValvoNia.Base;
using NormeLin.Plm;
using System.Data;

namespace NormeLin.Plm.TransmittalActionTemplate
{
    public static partial class TransmittalActionTemplate_Factory
    {
        #region Fonctions Internes

        /// <summary>
        /// One adapter for the whole class, replaced by each load.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapterMsAccessClient;

        #endregion

        #region Fonctions Publiques


        public static TransmittalActionTemplate_Table GetAll()
        {
            return new TransmittalActionTemplate_Table(ConnexionManager.PlmMain.GetSPAll("TC_GetAllTransmittalActionTemplate", ref dataAdapterMsAccessClient));
        }

        public static TransmittalActionTemplate_Table GetById(int tatId)
        {
            System.Data.Common.DbCommand DatabaseCommand = null;
            TransmittalActionTemplate_Table tbl = null;
            SP_DataTable spTable = null;

            try
            {
                var nameProcedureStockee = "TC_GetTransmittalActionTemplateById";

                DatabaseCommand = ConnexionManager.PlmMain.GetCommand(nameProcedureStockee);
                ConnexionManager.PlmMain.AddParameter(DatabaseCommand, "inTatId", DbType.Int32, tatId);

                // The adapter is stored in the shared field before the table is built, so it is
                // replaced even if the constructor below throws and null is returned.
                dataAdapterMsAccessClient = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(DatabaseCommand, ref spTable);

                tbl = new TransmittalActionTemplate_Table(spTable);
            }
            catch
            {
                // Every exception, whether from the command, the parameter, the procedure or the
                // table constructor, ends here and is reported only as a null table.
                tbl = null;
            }
            return tbl;
        }

        public static TransmittalActionTemplate_Table GetByCpyId(int cpyId)
        {
            System.Data.Common.DbCommand DatabaseCommand = null;
            TransmittalActionTemplate_Table tbl = null;
            SP_DataTable spTable = null;

            try
            {
                var nameProcedureStockee = "TC_GetTransmittalActionTemplateByCpyId";

                DatabaseCommand = ConnexionManager.PlmMain.GetCommand(nameProcedureStockee);
                ConnexionManager.PlmMain.AddParameter(DatabaseCommand, "inCpyId", DbType.Int32, cpyId);

                dataAdapterMsAccessClient = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(DatabaseCommand, ref spTable);

                tbl = new TransmittalActionTemplate_Table(spTable);
            }
            catch
            {
                // Same rule as GetById: any failure returns null, after the shared adapter may
                // already have been replaced.
                tbl = null;
            }
            return tbl;
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("TC_DeleteAllTransmittalActionTemplate");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("TC_GetTransmittalActionTemplateCount");
        }

        public static void Save(TransmittalActionTemplate_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapterMsAccessClient, table);
        }

        #endregion
    }
}
