/*
 * Static data-access methods for the Heat table. Each read wraps the result of a connection call
 * in a Heat_Table, while the delete, count and save calls go straight to the connection. A null
 * connection argument falls back to ConnexionManager.Default, except in GetByTrkIds, which uses
 * ConnexionManager.PlmMain. Every read passes the one static data adapter by ref, and Save hands
 * that same adapter to SaveTable, so what gets saved depends on which read last touched it.
 * Methods that take a set of ids accept only connections deriving from ConnectionMsSqlBase and
 * throw ArgumentOutOfRangeException for any other flavor.
 */
using System.Collections.Generic;
using System.Data.Common;
using System;

namespace NormeLin.Base.Heat
{
    using ddd = ed;

    public static class Heat_Factory
    {
        /// <summary>
        /// This adapter is shared by all callers with no locking. If a table is loaded, another
        /// Heat read is made, and then the first table is saved, the save may go through the later
        /// read's adapter.
        /// </summary>
        private static DbDataAdapter dtbDataAdapterPlmMain;

        public static Heat_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            return new Heat_Table(cnxObject.GetSPAll(ddd.azm(401673), ref dtbDataAdapterPlmMain));
        }

        public static Heat_Table GetById(int idHeat, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            return new Heat_Table(cnxObject.GetSPById(ddd.azm(401685), ddd.azm(405174), idHeat, ref dtbDataAdapterPlmMain));
        }

        public static Heat_Table GetByIds(HashSet<int> heatIds, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                return new Heat_Table(cnxSql.GetSPByIds(ddd.azm(405177), ddd.azm(404995), heatIds, ref dtbDataAdapterPlmMain));
            }
            else
            {
                throw new ArgumentOutOfRangeException(ddd.azm(405002));
            }
        }

        public static Heat_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            return new Heat_Table(cnxObject.GetEmptyDataTable(ddd.azm(405472), ref dtbDataAdapterPlmMain));
        }

        public static Heat_Table GetByTrkIds(HashSet<int> trkIds, ConnectionFlavorBase cnxObject = null)
        {
            // PlmMain is the default here, so with no argument this read can target a different
            // connection than Save, which defaults to Default.
            cnxObject ??= ConnexionManager.PlmMain;
            SP_DataTable sp_dt = null;
            var strSqlCmd = ddd.azm(405477) + System.Environment.NewLine;
            // The command is built before the flavor check, so a connection that isn't
            // ConnectionMsSqlBase still creates a command before the exception is thrown.
            var cmd = cnxObject.GetCommand(strSqlCmd);

            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                cnxSql.AddIdListParameter(cmd, trkIds, ddd.azm(405401));
            }
            else
            {
                throw new ArgumentOutOfRangeException(ddd.azm(405368));
            }

            // Unlike the other reads, the adapter is assigned from the return value and the table
            // arrives through sp_dt by ref.
            dtbDataAdapterPlmMain = cnxObject.GetSPTableEtDataAdapter(cmd, ref sp_dt);
            return new Heat_Table(sp_dt);
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            cnxObject.DeleteAll(ddd.azm(404914));
        }

        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            return (cnxObject.GetRowCount(ddd.azm(410105)));
        }

        public static void Save(Heat_Table tblHeat, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            // A read in this class must come first, because dtbDataAdapterPlmMain stays null until
            // a read has set it.
            cnxObject.SaveTable(dtbDataAdapterPlmMain, tblHeat);
        }

        public static int DeleteByTrackingIds(HashSet<int> trkIds, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            var strSqlCmd = ddd.azm(410050);
            var cmd = cnxObject.GetCommand(strSqlCmd);
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                cnxSql.AddIntListParameter(cmd, ddd.azm(409940), trkIds);
            }
            else
            {
                throw new ArgumentOutOfRangeException(ddd.azm(409861));
            }
            // Returns the affected-row count reported by the provider.
            return cmd.ExecuteNonQuery();
        }

        public static int DeleteByCertificateIds(HashSet<int> crtIds, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            var strSqlCmd = ddd.azm(413604);
            var cmd = cnxObject.GetCommand(strSqlCmd);
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                cnxSql.AddIntListParameter(cmd, ddd.azm(413696), crtIds);
            }
            else
            {
                throw new ArgumentOutOfRangeException(ddd.azm(413701));
            }
            return cmd.ExecuteNonQuery();
        }

        public static int DeleteByIds(HashSet<int> heatIds, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                // The set is copied to an array for the connection call, and being a set it
                // already carries no duplicate ids.
                return cnxSql.DeleteByIds(ddd.azm(413715), ddd.azm(413716), System.Linq.Enumerable.ToArray(heatIds));
            }
            else
            {
                throw new ArgumentOutOfRangeException(ddd.azm(413727));
            }
        }

        /// <summary>
        /// Builds the delete command through the connection and returns it; this method doesn't
        /// execute it.
        /// </summary>
        public static DbCommand GetDeleteByIdsCommand(HashSet<int> heatIds, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject ??= ConnexionManager.Default;
            if (cnxObject is ConnectionMsSqlBase cnxSql)
            {
                return (cnxSql.GetDeleteByIdsCommand(ddd.azm(414199), ddd.azm(417019), System.Linq.Enumerable.ToArray(heatIds)));
            }
            else
            {
                throw new ArgumentOutOfRangeException(ddd.azm(416962));
            }
        }
    }
}
