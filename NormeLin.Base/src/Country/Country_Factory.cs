using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;

namespace NormeLin.Base.Country
{
    /// <summary>
    /// All methods share one static adapter, and each load except GetCities replaces it, so Save
    /// writes with the adapter of the last load, not of the table passed in.
    /// </summary>
    public static class Country_Factory
    {
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Retourne une table vide
        /// </summary>
        public static Country_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // GetEmptyTable and GetByIds fall back to the default connection, while GetAll falls
            // back to PlmMain and GetById always uses PlmMain.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new Country_Table(cnxObject.GetEmptyDataTable(ed.azm(87096), ref dataAdapter));
        }

        /// <summary>
        /// Retourne toutes les pays
        /// </summary>
        public static Country_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            return new Country_Table(cnxObject.GetSPAll(ed.azm(87059), ref dataAdapter));
        }

        /// <summary>
        /// Retourne un enregistrement par son ID
        /// </summary>
        public static Country_Table GetById(int iIdCountry)
        {
            return new Country_Table(ConnexionManager.PlmMain.GetSPById(ed.azm(87523), ed.azm(86485), iIdCountry, ref dataAdapter, ""));
        }

        public static Country_Table GetByIds(HashSet<int> countryIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            try
            {
                // Only MS SQL connections support loading by a set of ids; any other connection
                // throws, and that exception is caught below.
                if (cnxObject is ConnectionMsSqlBase msSqlObj)
                {
                    return new Country_Table(msSqlObj.GetSPByIds(ed.azm(86492), ed.azm(86463), countryIds, ref dataAdapter, ""));

                }
                throw new ArgumentOutOfRangeException(ed.azm(86406));
            }
            catch (Exception e)
            {
                // Every failure, including an unsupported connection, is logged and turned into a
                // null result, so callers must test for null.
                Log.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// Supprime tous les enregistrements de la base.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(ed.azm(86412));
        }

        /// <summary>
        /// Retourne le nombre d'enregistrements de la base.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(ed.azm(86420));
        }

        /// <summary>
        /// Sauvegarde le tableau Pays dans la base de données.
        /// </summary>
        public static void Save(Country_Table tblCountry)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblCountry);
        }

        public static DataTable GetCities(int ctyId = -1)
        {
            try
            {
                string sQuery = "";
                sQuery += "SELECT CIT.CTY_ID, CIT.CIT_ID, CIT.CIT_NAM, CIT.TIM_ID, CIT.CIT_POP" + Environment.NewLine;
                sQuery += "FROM CITY CIT" + Environment.NewLine;
                sQuery += "INNER JOIN COUNTRY CTY" + Environment.NewLine;
                sQuery += "ON     CIT.CTY_ID = CTY.CTY_ID" + Environment.NewLine;
                // A zero or negative id, including the default -1, leaves out the filter and
                // returns the cities of every country.
                if (ctyId > 0)
                    sQuery += "WHERE   CTY.CTY_ID = @CTY_ID" + Environment.NewLine;
                sQuery += "ORDER BY CIT_NAM";

                var dbCommand = ConnexionManager.PlmMain.GetCommand(sQuery);
                // The parameter is added even when the query has no filter, so the command text
                // and parameter list always go together.
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@CTY_ID", DbType.String, ctyId);
                SP_DataTable dtDataTable = null;
                // The adapter for the cities query is not kept, so the shared country adapter
                // stays the one used by a later Save.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dtDataTable);
                return dtDataTable;
            }
            catch (Exception e)
            {
                // Any error is logged and returns null, as in GetByIds.
                Log.WriteLog(e);
                return null;
            }
        }

        public static DbCommand GetDeleteByIdsCommand(HashSet<int> ctyIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Deleting by ids is built only for MS SQL connections; any other kind throws instead
            // of returning a command.
            if (cnxObject is ConnectionMsSqlBase msSqlObj)
                return msSqlObj.GetDeleteByIdsCommand(ed.azm(89603), ed.azm(89611), ctyIds.ToArray());
            throw new ArgumentOutOfRangeException(ed.azm(89618));
        }

        public static int DeleteByIds(HashSet<int> ctyIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            var cmd = GetDeleteByIdsCommand(ctyIds, cnxObject);
            // Returns the count reported by the delete command.
            return cnxObject.ExecDbCommandNonQuery(cmd);
        }
    }
}
