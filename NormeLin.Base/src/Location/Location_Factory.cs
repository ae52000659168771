/*
 * Builds and runs SQL queries against the Location table and wraps the results in Location_Table;
 * it also returns bare SQL strings and commands for callers to run themselves. Each fetching
 * method passes the one static dataAdapter by ref or assigns it, so the adapter from the most
 * recent fetch is the one Save later uses to write a table back. Save should therefore follow the
 * fetch that produced that table, with no other Location fetch in between. Methods taking an
 * optional cnxObject fall back to ConnexionManager.PlmMain or ConnexionManager.Default, and
 * id-list filters work only on ConnectionMsSqlBase.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Properties;


namespace NormeLin.Base.Location
{
    public static class Location_Factory
    {
        #region Declaration data adapter
        /// <summary>
        /// Shared by every method in the class and replaced on fetches; it is null until the first
        /// fetch sets it, and Save writes with whatever it holds at that moment.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        #endregion
        #region String Request

        /// <summary>
        /// exemple : SELECT l.* FROM Location l WHERE l.STR_ID = 1
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public static string GetRequestLocationForStorage(int strId)
        {
            StringBuilder rst = new StringBuilder("SELECT l.*" + Environment.NewLine +
                                                   "FROM Location l WHERE l.STR_ID = " + strId.ToString());
            return rst.ToString();
        }

        /// <summary>
        /// "SELECT l.*, s.STR_NAM, s.STR_MAX_LEN" + Environment.NewLine +
        ///          "FROM Location l LEFT JOIN Storage s ON s.STR_ID = l.STR_ID" + Environment.NewLine +
        ///          "WHERE s.CPY_ID = " + cpyId.ToString() + Environment.NewLine;
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static string GetRequestLocationWithStorageForCompany(int cpyId)
        {
            // The filter is on s.CPY_ID, so a Location with no matching Storage row has a null
            // CPY_ID and drops out despite the LEFT JOIN; the text ends with a newline, so a
            // caller can append further clauses such as ORDER BY.
            StringBuilder rst = new StringBuilder("SELECT l.*, s.STR_NAM, s.STR_MAX_LEN" + Environment.NewLine +
                                                   "FROM Location l LEFT JOIN Storage s ON s.STR_ID = l.STR_ID" + Environment.NewLine +
                                                   "WHERE s.CPY_ID = " + cpyId.ToString() + Environment.NewLine);
            return rst.ToString();
        }

        public static string GetQueryForCompany(int cpyId)
        {
            // The argument is matched against STR_ID; NOLOCK reads without waiting on other
            // transactions' locks, so uncommitted rows can appear in the result.
            return "SELECT Location.* FROM Location (NOLOCK) WHERE STR_ID = " + cpyId.ToString();
        }
        public static string GetRequesForCurrentCompany()
        {
            // CurrentCompany.ID is read at call time, so the string reflects whichever company is
            // current when it is built.
            return "SELECT * FROM Location(NOLOCK) WHERE STR_ID =" + CurrentCompany.ID.ToString();
        }
        public static string GetRequestNameAndIdByStorage(string idStorage)
        {
            int storageId;
            // A value that does not parse as int becomes the literal NULL, so for idStorage "abc"
            // the text ends in STR_ID = NULL, which under standard SQL null comparison returns no
            // rows rather than failing.
            return "select LOC_ID, LOC_NAM from Location where STR_ID = " + (int.TryParse(idStorage, out storageId) ? storageId.ToString() : "NULL");
        }
        #endregion


        public static Location_Table GetAll()
        {
            return new Location_Table(ConnexionManager.PlmMain.GetSPAll("Location", ref Location_Factory.dataAdapter));
        }
        public static Location_Table GetById(int idLocation)
        {
            // Runs the stored procedure with a single id parameter; which rows come back is
            // decided inside the procedure, and the shared adapter is passed by ref for a later
            // Save.
            return new Location_Table(ConnexionManager.PlmMain.GetSPById("[Location].[SP_Location_GetById]",
                "idLocation", idLocation, ref dataAdapter));
        }
        public static Location_Table GetForStorage(int idStorage)
        {
            return new Location_Table(ConnexionManager.PlmMain.GetSPById("[Location].[SP_Location_GetForStorage]",
                "@idStorage", idStorage, ref dataAdapter));
        }

        /// <summary>
        /// SP to start the request: "SELECT l.*, s.STR_NAM, s.STR_MAX_LEN" + Environment.NewLine +
        ///                             "FROM Location l" + Environment.NewLine +
        ///                             " LEFT JOIN Storage s ON s.STR_ID = l.STR_ID" + Environment.NewLine +
        ///                             "WHERE s.CPY_ID = " + cpyId.ToString() + Environment.NewLine +
        ///                             "ORDER BY case when l.LOC_DEFAULT = 1 THEN 0 ELSE 1 END Asc, l.LOC_NAM Asc";
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Location_Table GetStorageAndLocation(int cpyId)
        {
            string requete = "";
            DbCommand cmd;
            SP_DataTable dtb = null;

            requete += "SELECT l.*, s.STR_NAM, s.STR_MAX_LEN" + Environment.NewLine;
            requete += "FROM Location l" + Environment.NewLine;
            requete += " LEFT JOIN Storage s ON s.STR_ID = l.STR_ID" + Environment.NewLine;
            requete += "WHERE s.CPY_ID = " + cpyId.ToString() + Environment.NewLine;
            // The CASE maps default locations to 0 and all others to 1, so defaults sort first and
            // each group is then ordered by name; for rows B (default), A and C the order is B, A,
            // C.
            requete += "ORDER BY case when l.LOC_DEFAULT = 1 THEN 0 ELSE 1 END Asc, l.LOC_NAM Asc";


            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            // The table comes back through ref dtb and the returned adapter replaces the shared
            // one, so Save writes with it.
            Location_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtb);

            return new Location_Table(dtb);
        }

        public static Location_Table GetLocationWithStorage(int cpyId)
        {
            string requete = GetRequestLocationWithStorageForCompany(cpyId);
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(requete);

            SP_DataTable dtb = null;
            Location_Factory.dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtb);

            Location_Table t = new Location_Table(dtb);
            // LOC_ID is set as primary key on the result, and the joined STR_NAM column is made
            // writable so values for it can be assigned on the rows.
            t.SetPrimaryKey(new string[] { "LOC_ID" });
            t.GetTable().Columns["STR_NAM"].ReadOnly = false;
            return t;
        }

        public static Location_Table GetForCurrentCompany()
        {
            return new Location_Table(ConnexionManager.PlmMain.GetSP(ref Location_Factory.dataAdapter, GetRequesForCurrentCompany()));
        }

        public static Location_Table GetByCpyIdAndStrId(int cpyId, HashSet<int> strIds, int locId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            DbCommand cmd;
            SP_DataTable dtb = null;
            // Placeholder {1} sits inside the subquery and {0} after it, while the arguments are
            // given as the locId clause then the strIds clause; for locId 9 the outer query ends
            // with AND LOC_ID = @locId, and for -1 that text is empty, so -1 means no location
            // filter.
            string requete = string.Format(@"SELECT Location.* FROM Location (NOLOCK) " +
                                           @"WHERE STR_ID IN " +
                                            "(" +
                                                "SELECT STR_ID FROM STORAGE WHERE CPY_ID = @cpyId {1}" +
                                            ") " +
                                            "{0} ", (locId != -1 ? "AND LOC_ID = @locId" : ""), "AND STR_ID IN @STR_IDS".If(strIds?.Any() == true));


            cmd = cnxObject.GetCommand(requete);
            // Parameters are added only for clauses the text can contain: locId when it is not -1,
            // and the id list when strIds is non-null and non-empty.
            cnxObject.AddIntParameter(cmd, "cpyId", cpyId);
            if (locId != -1)
                cnxObject.AddIntParameter(cmd, "locId", locId);
            if (strIds != null)
            {
                if (strIds.Any())
                {
                    // The id list parameter exists only on ConnectionMsSqlBase; any other
                    // connection with a non-empty strIds throws ArgumentOutOfRangeException, which
                    // this method does not catch.
                    if (cnxObject is ConnectionMsSqlBase sql)
                    {
                        sql.AddIdListParameter(cmd, strIds, "STR_IDS");
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Only ms sql is implemented here");
                    }
                }
            }

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtb);

            return new Location_Table(dtb);
        }

        public static Location_Table GetDefaultForCompany(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string requete = "";
            DbCommand cmd;
            SP_DataTable dtb = null;

            requete = "SELECT Location.* FROM Location (NOLOCK) WHERE STR_ID IN" + Environment.NewLine;
            requete += "(" + Environment.NewLine;
            requete += "SELECT STR_ID FROM STORAGE WHERE CPY_ID = @CPY_ID" + Environment.NewLine;
            requete += ")" + Environment.NewLine;
            // The company filter goes through the STORAGE subquery and LOC_DEFAULT = 1 keeps only
            // default locations; nothing here limits the count, so a company can yield zero, one
            // or several rows.
            requete += "AND LOC_DEFAULT = 1";

            cmd = cnxObject.GetCommand(requete);
            cnxObject.AddIntParameter(cmd, "CPY_ID", cpyId);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtb);

            return new Location_Table(dtb);
        }

        public static Location_Table GetByStorageIds(HashSet<int> storageIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable dtb = null;
            try
            {

                // A null or empty set skips the query and the method returns null, not an empty
                // table, so callers must handle null.
                if (storageIds != null && storageIds.Any())
                {
                    // One id uses a plain = comparison with an int parameter, more than one uses
                    // IN with a list parameter; for {12} the text ends STR_ID = @storageId, for
                    // {12, 15} it ends STR_ID IN @storageIds.
                    var storageId = storageIds.Count == 1 ? storageIds.First() : new int?();
                    string requete = "SELECT Location.* FROM Location (NOLOCK) WHERE STR_ID ";
                    if (storageId.HasValue)
                    {
                        requete += " = @storageId";
                    }
                    else
                    {
                        requete += " IN " + " @storageIds";
                    }
                    DbCommand cmd = cnxObject.GetCommand(requete);
                    if (storageId.HasValue)
                    {
                        cnxObject.AddIntParameter(cmd, "storageId", storageId.Value);
                    }
                    else
                    {
                        if (cnxObject is ConnectionMsSqlBase sql)
                        {
                            sql.AddIdListParameter(cmd, storageIds, "storageIds");
                        }
                        else
                        {
                            // This throw sits inside the try, so on a non-MS SQL connection it is
                            // caught, logged, and the method returns null.
                            throw new ArgumentOutOfRangeException("Only MSSQL is implented");
                        }
                    }
                    // The extra false argument is passed only here, unlike the other calls to
                    // GetSPTableEtDataAdapter in this class.
                    dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtb, false);
                    return new Location_Table(dtb);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or running the query is logged and turned into a null
                // result.
                Log.WriteLog(ex);
            }
            return null;
        }

        public static Location_Table GetByIds(HashSet<int> locationIds, ConnectionFlavorBase cnxObject = null)
        {
            // Defaults withStorage to false, so no Storage join is requested.
            return GetByIds(locationIds, false, cnxObject);
        }
        public static Location_Table GetByIds(HashSet<int> locationIds, bool withStorage, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable dtb = null;
            try
            {

                if (locationIds != null && locationIds.Any())
                {
                    var locId = locationIds.Count == 1 ? locationIds.First() : new int?();
                    // The STR_NAM column and the INNER JOIN below are both gated by If on
                    // withStorage, so they are included or left out together; with the join,
                    // locations lacking a Storage row are excluded.
                    string requete = string.Format("SELECT Location.* {0} FROM Location (NOLOCK) ", " , Storage.STR_NAM  ".If(withStorage));
                    // For {7} the query ends WHERE LOC_ID = @locId with an int parameter; for {7,
                    // 8} it uses IN @locIds with a list parameter that needs an MS SQL connection.
                    if (locId.HasValue)
                    {
                        requete += string.Format(@"{0} WHERE LOC_ID = @locId", " INNER JOIN Storage ON Storage.STR_ID = Location.STR_ID ".If(withStorage));
                    }
                    else
                    {
                        requete += string.Format(@"{0} WHERE LOC_ID IN @locIds ", " INNER JOIN Storage ON Storage.STR_ID = Location.STR_ID ".If(withStorage));
                    }
                    DbCommand cmd = cnxObject.GetCommand(requete);

                    if (locId.HasValue)
                    {
                        cnxObject.AddIntParameter(cmd, "locId", locId.Value);
                    }
                    else
                    {
                        if (cnxObject is ConnectionMsSqlBase sql)
                        {
                            sql.AddIdListParameter(cmd, locationIds, "@locIds");
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("Only MSSQL is implented");
                        }
                    }




                    dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtb);
                    return new Location_Table(dtb);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            // As in GetByStorageIds, a null or empty set, a non-MS SQL connection with several
            // ids, or any exception all end in null.
            return null;
        }

        public static Location_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Gets the Location schema with no rows; the shared adapter is passed by ref here too,
            // which lets a table started empty be written later with Save.
            return new Location_Table(cnxObject.GetEmptyDataTable("Location", ref dataAdapter));
        }

        public static DbCommand GetCommandForStrIdList(int strId)
        {
            DbCommand cmd = null;
            string requete = "";

            requete = requete + "SELECT *" + Environment.NewLine;
            requete = requete + "FROM [Location]" + Environment.NewLine;
            requete = requete + "WHERE STR_ID = @strId" + Environment.NewLine;

            // Any exception while building the command is logged and the method returns null, so
            // callers must check the result before running it.
            try
            {
                cmd = ConnexionManager.Default.GetCommand(requete);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "strId", strId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "");
                cmd = null;
            }
            return cmd;
        }

        public static DbCommand GetDeleteByIdsCommand(HashSet<int> lcoationIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Only ConnectionMsSqlBase offers delete by id list; the set is copied with ToArray,
            // so a null set throws ArgumentNullException before any command is built.
            if (cnxObject is ConnectionMsSqlBase sql)
            {
                return sql.GetDeleteByIdsCommand("Location", "LOC_ID", lcoationIds.ToArray());
            }
            throw new ArgumentOutOfRangeException("Only MSSQL is implented");
        }
        /// <summary>
        /// Returns the delete's result directly, whereas GetDeleteByIdsCommand returns a DbCommand
        /// for the caller to run.
        /// </summary>
        public static int DeleteByIds(HashSet<int> locationIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            if (cnxObject is ConnectionMsSqlBase sql)
            {
                // Deletes from the Location table keyed by LOC_ID;
                // returns the count reported by DeleteByIds.
                return sql.DeleteByIds("Location", "LOC_ID", locationIds.ToArray());
            }
            throw new ArgumentOutOfRangeException("Only MSSQL is implented");
        }

        /// <summary>
        /// Singleton standard de sauvegarde dans la DB
        /// </summary>
        public static void Save(Location_Table tblLocation)
        {
            // Always writes through ConnexionManager.PlmMain with the adapter from the latest
            // fetch, even when that fetch ran on ConnexionManager.Default or a passed cnxObject.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblLocation);
        }

    }

}
