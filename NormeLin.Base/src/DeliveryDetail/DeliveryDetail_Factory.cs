using System;
using System.Data.Common;

using ValvoNia.Base;

using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.DeliveryDetail
{
    /// <summary> 
    /// Classe fabrique gérant les accès à la table contenant les informations des d'un delivery. 
    /// </summary>
	public static class DeliveryDetail_Factory
    {
        #region Variables

        /// <summary>
        /// Liaison avec la base de donnée
        /// </summary>
        private static DbDataAdapter adapter;
        #endregion Variables

        /// <summary> 
        /// Récupérer l'ensemble des données pour les details de livraison  
        ///	</summary>
        ///	<remarks>
        /// 	<para>Utiliser ConnexionManager.Default si le paramètre cnxObject est null ou à Nothing.</para>
        ///	</remarks>
        ///	<param name="cnxObject">Objet de connexion à la base de donnée.</param>
        public static DeliveryDetail_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Each load replaces the shared static adapter. Save later uses whichever adapter was
            // set last, so the table passed to Save should come from the most recent load.
            return new DeliveryDetail_Table(cnxObject.GetSPAll("PTE_DELIVERY_DETAIL", ref adapter));
        }

        /// <summary> 
        /// Récuperer un détail de livraison à partir de son identifiant  
        ///	</summary>
        ///	<param name="dldIds">Identifiants des détails de livraison.</param>
        ///	<param name="cnxObject">Objet de connexion à la base de donnée.</param>
        public static DeliveryDetail_Table GetByIds(HashSet<int> dldIds, ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // This stays null until the command fills it. If the call fails, the method returns
            // null rather than a partial table.
            SP_DataTable tblDlv = null;

            try
            {

                string sCmd = "[PRO_GetDeliveryDetailByIds]";
                ConnectionMsSqlBase cnxMS = cnxObject as ConnectionMsSqlBase;
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(sCmd);
                // The id list parameter only exists on the SQL Server connection. Other
                // connections throw here, and the catch below turns that into a logged null
                // result.
                if (cnxMS != null)
                {
                    cnxMS.AddIntListParameter(cmd, "@Ids", dldIds);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Accès à BD");
                }
                // The adapter is replaced only when the query succeeds, so a failed call keeps the
                // previous adapter for Save.
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tblDlv);
                return new DeliveryDetail_Table(tblDlv);
            }
            catch (Exception exc)
            {
                // Any error, including a non-SQL Server connection, is logged and reported to the
                // caller as null.
                Log.WriteLog(exc);
                return null;
            }
        }
        
        /// <summary> 
        /// Récupérer une table vide pour les details de livraison  
        ///	</summary>
        ///	<remarks>
        /// 	<para>Utiliser ConnexionManager.Default si le paramètre cnxObject est null ou à Nothing.</para>
        ///	</remarks>
        ///	<param name="cnxObject">Objet de connexion à la base de donnée.</param>
        public static DeliveryDetail_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new DeliveryDetail_Table(cnxObject.GetEmptyDataTable("PTE_DELIVERY_DETAIL", ref adapter));
        }

        /// <summary>
        /// Récuperer les détails de livraison d'une liste de livraison
        /// </summary>
        /// <param name="dlvIds">Les id de la livraison concernée</param>
        /// <param name="cnxObject">Objet de connexion à la base de donnée</param>
        public static DeliveryDetail_Table GetByDlvIds(HashSet<int> dlvIds, ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = NormeLin.ConnexionManager.Default;
            }
            SP_DataTable tblDlv = null;

            try
            {
                // A null or empty id set returns null without sending a query or touching the
                // adapter.
                if (dlvIds != null && dlvIds.Any())
                {
                    // A single id takes the scalar parameter path. Two or more ids go through a
                    // list parameter, which needs a SQL Server connection.
                    int? dlvId = dlvIds != null && dlvIds.Count == 1 ? dlvIds.First() : (int?)null;
                    string sCmd = "PTE_WS_GetDeliveriesDetail ";

                    if (dlvId != null)
                    {
                        sCmd += "@dlvId, ";
                    }
                    else
                    {
                        sCmd += "@dlvIds, ";
                    }

                    sCmd += "@date";
                    if (dlvId == null)
                    {
                        sCmd += ", @codeInterne";
                    }

                    System.Data.Common.DbCommand cmd = cnxObject.GetCommand(sCmd);

                    if (dlvId != null)
                    {
                        cnxObject.AddIntParameter(cmd, "@dlvId", dlvId.Value);
                    }
                    else
                    {
                        // The list parameter is only available on the SQL Server connection. Other
                        // connections throw, and the exception is caught and logged below.
                        NormeLin.ConnectionMsSqlBase cnxMS = cnxObject as NormeLin.ConnectionMsSqlBase;
                        if (cnxMS != null)
                        {
                            cnxMS.AddIdListParameter(cmd, dlvIds, "@dlvIds");
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("Accès à BD");
                        }
                    }
                    // Replaces the shared adapter, so a later Save applies to this result.
                    adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tblDlv);
                    return new DeliveryDetail_Table(tblDlv);
                }
                return null;
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// Loads the delivery lines of one order. Errors are logged and the method returns null.
        /// </summary>
        public static DeliveryDetail_Table GetByOrderId(int orderId, ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable tblDlv = null;

            try
            {

                string sCmd = "PRO_WS_GeDeliveryDetailByOrderId";
                System.Data.Common.DbCommand cmd = cnxObject.GetCommand(sCmd);
                cnxObject.AddIntParameter(cmd, "@orderId", orderId);
                // Replaces the shared adapter, so a later Save applies to this result.
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tblDlv);
                return new DeliveryDetail_Table(tblDlv);
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary> 
        /// Supprimer la totalité des lignes de la table 
        ///	</summary>
        ///	<remarks>
        /// 	<para>Utiliser ConnexionManager.Default si le paramètre cnxObject est null ou à Nothing.</para>
        ///	</remarks>
        ///	<param name="cnxObject">Objet de connexion à la base de donnée.</param>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Removes every row of the table, with no filter.
            cnxObject.DeleteAll("PTE_DELIVERY_DETAIL");
        }


        /// <summary>
        /// Retourner le nombre d'enregistrements dans la table 
        ///	</summary>
        ///	<remarks>
        /// 	<para>Utiliser ConnexionManager.Default si le paramètre cnxObject est null ou à Nothing.</para>
        ///	</remarks>
        ///	<param name="cnxObject">Objet de connexion à la base de donnée.</param>
        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Counts the rows in the database table, not in any loaded table.
            return cnxObject.GetRowCount("PTE_DELIVERY_DETAIL");
        }

        /// <summary>
        /// Sauvegarder la table 
        ///	</summary>
        ///	<remarks>
        /// 	<para>Utiliser ConnexionManager.Default si le paramètre cnxObject est null ou à Nothing.</para>
        /// 	<para>A utiliser après un GetAll ou GetEmptyTable car l'adaptateur se reference a l'interieur</para>
        ///	</remarks>
        ///	<param name="tblDeliveryDetail">Table à sauvegarder.</param>
        ///	<param name="cnxObject">Objet de connexion à la base de donnée.</param>
        public static void Save(DeliveryDetail_Table tblDeliveryDetail, ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Uses the static adapter from the last GetAll, GetEmptyTable or query. Saving before
            // any load passes a null adapter.
            cnxObject.SaveTable(adapter, tblDeliveryDetail);
        }

        /// <summary>
        /// Supprimer les objets avec des ids donnés
        /// </summary>
        /// <param name="deliveryDetailIds">liste des ids des objets à supprimer</param>
        /// <param name="cnxObject">Objet de connexion à la base de donnée.</param>
        /// <returns>Entier indiquant le nombre de lignes supprimées</returns>
        public static int DeleteByIds(HashSet<int> deliveryDetailIds, ConnectionFlavorBase cnxObject = null)
        {
            // On vérifie que la connexion n'est pas null
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            ConnectionMsSqlBase cnxMS = cnxObject as ConnectionMsSqlBase;
            if (cnxMS != null)
            {
                // A null id set throws on ToArray. The returned count is the number of rows
                // deleted.
                return cnxMS.DeleteByIds(DeliveryDetail_Table.Description.Name, DeliveryDetail_Table.Description.Fields.DLD_ID, deliveryDetailIds.ToArray());
            }
            else
            {
                // Unlike the loaders, this exception is not caught and reaches the caller.
                throw new ArgumentOutOfRangeException("Accès à BD");
            }
        }

    }
}
