/*
 * Loads, counts, deletes, releases and saves rows of the delivery-detail project table through
 * stored procedures, on the connection passed in or NormeLin.ConnexionManager.Default when none is
 * given. The loading methods pass the static data adapter by ref or assign it, and Save hands that
 * same adapter to SaveTable, so a Save should follow the load that produced the table. Methods
 * taking id sets or the quantity list need a ConnectionMsSqlBase, since they send many values as
 * one list parameter. Quantity updates wrap each entry in DeliveryDetailProjectQuantityUpdate to
 * fit that list parameter.
 */
#region Imports nécessaires.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using NormeLin;
using ValvoNia.Base;
using System.Data.SqlClient;
using NormeLin.Base.DeliveryDetail;
using Jalvavel.Logic.Objects.Stock;
#endregion

namespace NormeLin.Base.DeliveryDetailProject
{
    /// <summary>Fabrique de la table d'access aux données pour : DELIVERY_DET_PROJECT</summary>
    public static class DeliveryDetailProject_Factory
    {
        /// <summary>
        /// One adapter is shared by every method and caller of this class; each load may replace
        /// it, so after two loads a Save goes through the later adapter.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>Récupère une instance de DeliveryDetailProject_Table, complète avec toutes les valeurs de la table DELIVERY_DET_PROJECT.</summary>
		public static DeliveryDetailProject_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;
            
            // The adapter is passed by ref, so this call may replace the shared one that Save
            // later uses.
            return new DeliveryDetailProject_Table(cnxObject.GetSPAll("SP_DELIVERY_DET_PROJECT_GET_ALL", ref dataAdapter));
        }

        /// <summary>Récupère une instance de DeliveryDetailProject_Table sans lignes</summary>
        public static DeliveryDetailProject_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;

            // Gives a table with the columns but no rows, and the shared adapter this call leaves
            // behind is the one Save will use for the rows added to it.
            return new DeliveryDetailProject_Table(cnxObject.GetEmptyDataTable("DELIVERY_DET_PROJECT", ref dataAdapter));
        }


        /// <summary> Requête de sélection.</summary>
        public static DeliveryDetailProject_Table GetByDlvId(int dlvId, ConnectionFlavorBase cnxObject = null)
        {
            // Any failure, from the connection or the stored procedure, is logged and the method
            // returns null instead of throwing, so callers must check for null.
            try
            {
                string nomSP = "SP_DELIVERY_DET_PROJECT_GET_BY_DLV_ID";
                DbCommand dbCmd;
                SP_DataTable sp_dt = null;
                
                if (cnxObject == null)
                    cnxObject = NormeLin.ConnexionManager.Default;
            
                dbCmd = cnxObject.GetCommand(nomSP);
                cnxObject.AddIntParameter(dbCmd, "@DLV_ID", dlvId);
                // The adapter built for this command replaces the shared one, so a later Save of
                // this table goes through it.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref sp_dt);

                return new DeliveryDetailProject_Table(sp_dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return null;
        }


        public static DeliveryDetailProject_Table GetByDldIds(HashSet<int> dldIds, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                string nomSP = "SP_DELIVERY_DET_PROJECT_GET_BY_DLD_IDs";
                DbCommand dbCmd;
                ConnectionMsSqlBase cnxMs;
                SP_DataTable sp_dt = null;

                if (cnxObject == null)
                    cnxObject = NormeLin.ConnexionManager.Default;

                dbCmd = cnxObject.GetCommand(nomSP);

                // A connection of another kind throws here, but since this is inside the try, it
                // is logged and null is returned like any other failure.
                cnxMs = cnxObject as ConnectionMsSqlBase;
                if (cnxMs == null)
                    throw new ArgumentOutOfRangeException("Require MsSql connector");

                // The whole set is sent as one list parameter, so a single call reads the rows for
                // every id; an empty set is not checked and is still sent.
                cnxMs.AddIntListParameter(dbCmd, "@DLD_IDs", dldIds);
                
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref sp_dt);

                return new DeliveryDetailProject_Table(sp_dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return null;
        }


        /// <summary>Supprime tous les enregistrements de la table</summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;

            cnxObject.DeleteAll("SP_DELIVERY_DET_PROJECT_DELETE_ALL");
        }

        /// <summary>Retourne le nombre d'enregistrements de la table</summary>
        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;

            return cnxObject.GetRowCount("SP_DELIVERY_DET_PROJECT_GET_NB");
        }


		/// <summary>Sauvegarde les modifications effectuées dans l'instance passée en argument dans la base de données.</summary>
		public static void Save(DeliveryDetailProject_Table tblDeliveryDetailProject, ConnectionFlavorBase cnxObject = null)
        {
			if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;
			
            // The adapter comes from the shared field and not from the table argument, so the last
            // load before this call decides how the changes are written.
            cnxObject.SaveTable(dataAdapter, tblDeliveryDetailProject);
        }

        /// <summary>Libère les lignes liées à l'imbrication passée en argument.</summary>
        public static void ReleaseDeliveryDetailProjects(int nestingId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand dbCmd;

            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;

            try
            {
                string nomSP = "SP_RELEASE_PLACEHOLDER";

                dbCmd = cnxObject.GetCommand(nomSP);
                // The nesting id is the only parameter, and the procedure is run without reading
                // any result rows.
                cnxObject.AddIntParameter(dbCmd, "@NESTING_ID_PLACEHOLDER", nestingId);
                cnxObject.ExecDbCommandNonQuery(dbCmd, false);
            }
            catch (Exception ex)
            {
                // Errors are logged and then passed on to the caller.
                Log.WriteLog(ex);
                throw;
            }
        }

        /// <summary>Supprime les enregistrements dont les identifiants sont passés en argument.</summary>
        public static int DeleteByIds(HashSet<int> dlpIds, ConnectionFlavorBase cnxObject = null)
        {
            ConnectionMsSqlBase cnxMs;

            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;

            // This check is outside any try, so a connection of another kind reaches the caller as
            // an exception without being logged.
            cnxMs = cnxObject as ConnectionMsSqlBase;
            if (cnxMs == null)
                throw new ArgumentOutOfRangeException("Require MsSql connector");

            // The set is turned into an array, so each id is sent once; the int returned by
            // DeleteByIds is passed back unchanged.
            return cnxMs.DeleteByIds("TABLE_PLACEHOLDER", "ID_FIELD_PLACEHOLDER", dlpIds.ToArray());
        }

        /// <summary>Met à jour les quantités des enregistrements passés en argument.</summary>
        public static void UpdateQuantity(List<IDeliveryDetailProject> dlpToUpdate, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand dbCmd;
            ConnectionMsSqlBase cnxMs;

            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.Default;

            // A null or empty list returns before any command is built, so nothing is sent to the
            // database.
            if (dlpToUpdate == null || !dlpToUpdate.Any())
                return;

            try
            {
                string nomSP = "SP_UPDATE_QUANTITY_PLACEHOLDER";

                dbCmd = cnxObject.GetCommand(nomSP);

                cnxMs = cnxObject as ConnectionMsSqlBase;
                if (cnxMs == null)
                    throw new ArgumentOutOfRangeException("Require MsSql connector");

                // Each entry becomes one list item with its delivery-detail id in Int1 and its
                // quantity in Float; the Select is deferred, so entries are read only when the
                // parameter enumerates them.
                cnxMs.AddIntIntIntFloatListParameter(dbCmd, "@QUANTITIES_PLACEHOLDER", dlpToUpdate.Select(dlp => new DeliveryDetailProjectQuantityUpdate(dlp)));

                cnxObject.ExecDbCommandNonQuery(dbCmd, false);
            }
            catch (Exception ex)
            {
                // Errors, including a connector other than SQL Server, are logged and passed on
                // to the caller.
                Log.WriteLog(ex);
                throw;
            }
        }
	}
}
