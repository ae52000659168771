/*
 * Loads the STORAGE_STRICT rows of one company through ConnexionManager.PlmMain and writes them
 * back through the same adapter.
 */
using System;
using ValvoNia.Base;
using System.Data.Common;
namespace NormeLin.Base.Storage_Strict
{
    public static class Storage_Strict_Factory
    {
        /// <summary>
        /// Passed by ref to GetSPById and later given to SaveTable, so Save uses whatever adapter
        /// the latest GetForCompany call left here. That adapter is shared by every table this
        /// factory returns.
        /// </summary>
        private static DbDataAdapter daStorageStrict;

        #region Public Methods

        public static Storage_Strict_Table GetForCompany(int idCompany)
        {
            Storage_Strict_Table tbl = new Storage_Strict_Table(ConnexionManager.PlmMain.GetSPById("STORAGE_STRICT",
                                                                          "CPY_ID",
                                                                          idCompany,
                                                                          ref daStorageStrict,
                                                                          ""));

            // The in-memory primary key is only the storage name and location name pair. The
            // loaded rows are selected by a single CPY_ID value.
            tbl.SetPrimaryKey(new String[] { "STS_STR_NAM", "STS_LOC_NAM" });

            return tbl;
        }

        public static void Save(Storage_Strict_Table tblStorageStrict)
        {
            ConnexionManager.PlmMain.SaveTable(daStorageStrict, tblStorageStrict);
        }
        #endregion Public Methods
    }
}
