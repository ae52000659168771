using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.PurchaseRequestStatus
{
    /// <summary>
    /// Factory permettant de récupérer une collection de statuts de demande d'achat depuis la base de données
    /// </summary>
    public static class PurchaseRequestStatus_Factory
    {
        #region attribut
        /// <summary>
        /// Data adapter.
        /// </summary>
        static DbDataAdapter da = null;
        #endregion

        #region Méthodes
        /// <summary>
        /// Recherche et récupère tous les enregistrements de la table PURCH_REQ_STATUS depuis la base de données
        /// </summary>
        public static PurchaseRequestStatus_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // The adapter is passed by ref and kept in the static field, so the next Save uses the
            // adapter of the last read made through this factory.
            return new PurchaseRequestStatus_Table(cnxObject.GetSPAll("VI_PURCH_REQ_STATUS", ref da));
        }

        /// <summary>
        /// Récupèrer un objet de type <see cref="PurchaseRequestStatus_Table"/> se base sur la structure <c>PurchaseRequestStatus_Table</c>
        /// qui est identique à celle de la base de données.
        /// </summary>
        public static PurchaseRequestStatus_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Also replaces the shared adapter, so a table created here is saved with the matching
            // adapter.
            return new PurchaseRequestStatus_Table(cnxObject.GetEmptyDataTable(PurchaseRequestStatus_Table.TABLE_NAME, ref da));
        }
        /// <summary>
        /// Méthode permettant de récupérer une collection de ligne de type <see cref="PurchaseRequestStatus_Table"/>
        /// qui a comme condition pour le champs <c>PUR_ID</c> l'argument <paramref name="purIds"/>
        /// </summary>
        /// <param name="purIds">Les valeurs à filtrer dans la base de données au niveau du champs <c>PUR_ID</c></param>
        public static PurchaseRequestStatus_Table GetByPurchaseRequestIds(HashSet<int> purIds, ConnectionFlavorBase cnxObject = null)
        {

            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                // An empty or null set returns null, not an empty table; callers must test for
                // null.
                if (purIds != null && purIds.Any())
                {
                    // With one identifier, the query uses a plain equality and an int parameter;
                    // with several, it uses a list parameter, which only the MS SQL connection can
                    // add.
                    int? purId = purIds?.Count == 1 ? (int?)purIds.First() : null;
                    // The <<...>> markers hold the field, condition and parameter name that the
                    // connection turns into the where clause.
                    string cmdText = $"select * from uvg_purc_req_stat ";
                    cmdText += (purId != null) ? $" <<PUR_ID$PURCH_REQ_STAT.PUR_ID =@PURCH_REQ_STAT_PUR_ID$$1>>" : $" <<PUR_ID$PURCH_REQ_STAT.PUR_ID in @PURCH_REQ_STAT_PUR_ID$$1<IntList>>";
                    // Sorted by status date, so the rows give the status history in order, oldest
                    // first.
                    cmdText += $" order by PURCH_REQ_STAT.PRS_DAT";


                    DbCommand cmd = cnxObject.GetCommand(cmdText);
                    if (purId != null)
                    {
                        cnxObject.AddIntParameter(cmd, "@PURCH_REQ_STAT_PUR_ID$$1", (int)purId);
                    }
                    else if (cnxObject is ConnectionMsSqlBase connectionMsSql)
                    {
                        connectionMsSql.AddIdListParameter(cmd, purIds, "@PURCH_REQ_STAT_PUR_ID$$1");
                    }
                    else
                    {
                        // With several identifiers on a connection other than MS SQL, this throws;
                        // the catch below logs it and throws it again.
                        throw new ArgumentOutOfRangeException($"Missing argument - {nameof(purIds)}");
                    }

                    SP_DataTable dt = null;
                    // The adapter from this query becomes the one used by Save.
                    da = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

                    return new PurchaseRequestStatus_Table(dt);
                }

                return null;
            }

            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);

                // Any failure is logged and thrown again, so null only means no input.
                throw;
            }
        }

        /// <summary>
        /// Méthode permettant de supprimer tous lesr enregistrement de la table 
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.DeleteAll(PurchaseRequestStatus_Table.TABLE_NAME);
        }

        /// <summary>
        /// Méthode permettant de récupérer le nombre d'enregistrement de la table PURCH_REQ_STATUS
        /// </summary>
        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return cnxObject.GetRowCount(PurchaseRequestStatus_Table.TABLE_NAME);
        }

        /// <summary>
        /// Enregistrement la table <paramref name="tblPurchaseRequestStatus"/> dans la base de données.
        /// </summary>
        /// <param name="tblPurchaseRequestStatus"> La table à enregistrer</param>
        public static void Save(PurchaseRequestStatus_Table tblPurchaseRequestStatus, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Uses the adapter from the last read or empty table call; with no such call since
            // start it is still null.
            cnxObject.SaveTable(da, tblPurchaseRequestStatus);
        }
        /// <summary>
        /// Supprime de la table les lignes de type <see cref="PurchaseRequestStatus_Table"/>
        /// qui ont comme condition pour le champs <c>PUR_ID</c> l'argument <paramref name="purchaseRequestId"/>
        /// </summary>
        /// <param name="purchaseRequestId">La valeur à filtrée dans la base de données au niveau du champs <c>PUR_ID</c></param>
        public static int DeleteByPurchaseRequestId(int purchaseRequestId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Deletes all status rows of the request and returns the count given by the
            // connection.
            return cnxObject.DeleteById(PurchaseRequestStatus_Table.TABLE_NAME, PurchaseRequestStatus_Table.PUR_ID, purchaseRequestId);
        }
        #endregion
    }
}
