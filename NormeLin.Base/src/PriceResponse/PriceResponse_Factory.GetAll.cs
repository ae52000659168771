/*
 * Static data access for price responses. Each method takes an optional connection, falls back to
 * ConnexionManager.Default, and builds its SQL from the statically imported resource strings. The
 * read methods turn their results into a PriceResponse_Table and store the data adapter they used
 * in the shared _dataAdapter field. Save writes a table back through that field, so it relies on
 * the adapter left by the most recent read, whichever table that read produced. The id-set queries
 * choose between a single-value clause and a list clause that only an MS SQL connection accepts,
 * and they report failures by logging and returning null.
 */
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static NormeLin.Base.Properties.Resources;

namespace NormeLin.Base.PriceResponse
{
    public static class PriceResponse_Factory
    {
        #region STATIC membres

        #region DataAdpater

        /// <summary>
        /// Shared by every read method and by Save. GetAll, GetById and GetEmptyTable fill it by
        /// ref, the id-set queries assign it, and Save reads it. Any read made between loading a
        /// table and saving it changes the adapter that Save uses.
        /// </summary>
        static System.Data.Common.DbDataAdapter _dataAdapter;

        #endregion

        #endregion

        #region GetAll
        /// <summary>
        /// Retourne tous les PriceResponses
        /// </summary>
        /// <returns></returns>
        public static PriceResponse_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new PriceResponse_Table(cnxObject.GetSPAll(sPriceResponse_All, ref _dataAdapter));
        }
        #endregion

        #region GetById
        /// <summary>
        /// Retourne la PriceResponse_Table en fonction de son id
        /// </summary>
        /// <returns></returns>
        public static PriceResponse_Table GetById(int idPriceResponse, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // The id is bound against PriceResponse_Item.PRR_ID, and the result is returned as a
            // whole table, not as a single row.
            return new PriceResponse_Table(cnxObject.GetSPById(sPriceResponse_ById, PriceResponse_Item.PRR_ID, idPriceResponse, ref _dataAdapter));
        }
        #endregion

        #region GetByPriceEnquiryDetailIds
        public static PriceResponse_Table GetByPriceEnquiryDetailIds(HashSet<int> pendIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;
            try
            {
                // Null or empty input returns null without running a query or touching
                // _dataAdapter, so callers must tell a null result apart from an empty table.
                if (pendIds != null && pendIds.Any())
                {
                    // A set of one id takes the single-value path. For example, {7} appends
                    // sqlwhere_prrte_pendId and binds 7 to pparam_ID, while {3, 5} appends
                    // sqlWHERE_pend_id_IN and binds the whole set to pparam_idlist.
                    int? id = (pendIds?.Count == 1) ? pendIds.First() : (int?)null;//vérifie que la liste ne contient qu'un seul élément OU null
                    string sql = sPriceResponse_ByPriceEnquiryDetailIds;
                    sql += id.HasValue ? sqlwhere_prrte_pendId : sqlWHERE_pend_id_IN;
                    var command = cnxObject.GetCommand(sql);

                    // The throw below sits inside the try. With several ids on a connection that
                    // is not MS SQL, the exception is caught, logged, and the method returns null
                    // instead of raising.
                    if (id.HasValue)
                        cnxObject.AddIntParameter(command, pparam_ID, id.Value);
                    else if (cnxObject is ConnectionMsSqlBase c)
                        c.AddIdListParameter(command, pendIds, pparam_idlist);
                    else throw new ArgumentOutOfRangeException(msg_type_no_defined);

                    // The adapter built for this command replaces the shared one, so a following
                    // Save goes through it.
                    _dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out dt);

                    return new PriceResponse_Table(dt);
                }
                return null;
            }
            catch (Exception e)
            {
                // Any exception, including a database failure, is logged and turned into null,
                // which is the same result as empty input.
                ValvoNia.Base.Log.WriteLog(e);
                return null;
            }
        }

        #endregion

        #region GetEmptyTable
        /// <summary>
        /// retourne une PriceResponse_Table vide
        /// </summary>
        /// <returns></returns>
        public static PriceResponse_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Uses the same resource query as GetAll, but through GetEmptyDataTable. It still
            // refreshes the shared adapter, so a following Save uses the adapter for this query.
            return new PriceResponse_Table(cnxObject.GetEmptyDataTable(sPriceResponse_All, ref _dataAdapter));
        }
        #endregion

        #region GetByIds
        /// <summary>
        /// Retourne la PriceResponse_Table des PriceResponse_Table des id passés en paramètre
        /// </summary>
        /// <returns></returns>
        public static PriceResponse_Table GetByIds(HashSet<int> prrIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;
            try
            {
                if (prrIds != null && prrIds.Any())
                {
                    // Same single-or-list choice as GetByPriceEnquiryDetailIds, here appending
                    // splusCondition or splusListCondition to sPriceResponse_ByIds and binding
                    // pparam_ID or pparam_idlist.
                    int? id = (prrIds?.Count == 1) ? prrIds.First() : (int?)null;//vérifie que la liste ne contient qu'un seul élément OU null
                    string sql = sPriceResponse_ByIds;
                    sql += id != null ? splusCondition : splusListCondition;
                    var command = cnxObject.GetCommand(sql);

                    // As in GetByPriceEnquiryDetailIds, the throw for a connection that is not MS
                    // SQL is caught below, so several ids on such a connection yield a logged
                    // null.
                    if (id != null)
                        cnxObject.AddIntParameter(command, pparam_ID, id.Value);
                    else if (cnxObject is ConnectionMsSqlBase c)
                        c.AddIdListParameter(command, prrIds, pparam_idlist);
                    else throw new ArgumentOutOfRangeException(msg_type_no_defined);

                    _dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out dt);

                    return new PriceResponse_Table(dt);
                }
                return null;
            }
            catch (Exception e)
            {
                ValvoNia.Base.Log.WriteLog(e);
                return null;
            }
        }
        #endregion

        #region DeleteAll
        /// <summary>
        /// Supprime tous les PriceResponse
        /// </summary>
        /// <returns></returns>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            cnxObject.DeleteAll(sPriceResponse_All);
        }
        #endregion

        #region Nb_PriceResponse
        /// <summary>
        /// Retourne le nummbre d'enregistrement PriceResponse
        /// </summary>
        /// <returns></returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return cnxObject.GetRowCount(sPriceResponse_Rowcount);
        }
        #endregion

        #region Save
		/// <summary>
		/// Save a PriceResponse_Table
		/// </summary>
		/// <param name="tblPriceResponse"> - </param>
		/// <returns></returns>
		public static void Save(PriceResponse_Table tblPriceResponse, ConnectionFlavorBase cnxObject = null)
        {
			if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // No adapter is created here, so a read must run first; otherwise the static field
            // still holds its default null.
            cnxObject.SaveTable(_dataAdapter, tblPriceResponse);
        }
        #endregion

        #region DeleteByIds
        /// <summary>
        /// Unlike the read methods, nothing here is caught. A connection that is not MS SQL throws
        /// ArgumentOutOfRangeException, and prrIds must not be null because ToArray is called on
        /// it. The returned int is whatever ConnectionMsSqlBase.DeleteByIds gives back.
        /// </summary>
        public static int DeleteByIds(HashSet<int> prrIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            if (cnxObject is ConnectionMsSqlBase c)
                return c.DeleteByIds(sPriceResponse, pPRR_ID, prrIds.ToArray());
            else throw new ArgumentOutOfRangeException(sno_MsSql_connection);
        }
        #endregion

        #region GetAllHasResponsesByPriceEnquiryDetailIds
        /// <summary>
        /// Has three outcomes. It returns null for null or empty input or after a logged exception,
        /// an empty set when the query returns no rows, and otherwise the distinct PEND_ID values
        /// found. It also replaces the shared adapter, which affects the next Save.
        /// </summary>
        public static HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;
            try
            {
                if (pendIds != null && pendIds.Any())
                {
                    int? id = (pendIds?.Count == 1) ? pendIds.First() : (int?)null;//vérifie que la liste ne contient qu'un seul élément OU null
                    string sql = sPriceResponse_HasResponesByPriceEnquiryDetailIds;
                    sql += id.HasValue ? splusCondition : splusListCondition;
                    var command = cnxObject.GetCommand(sql);

                    // The single-id case binds pparam_pendId, whereas the other id-set queries
                    // bind pparam_ID.
                    if (id.HasValue)
                        cnxObject.AddIntParameter(command, pparam_pendId, id.Value);
                    else if (cnxObject is ConnectionMsSqlBase c)
                        c.AddIdListParameter(command, pendIds, pparam_idlist);
                    else throw new ArgumentOutOfRangeException(msg_type_no_defined);

                    _dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out dt);
                    if (dt.Rows.Count > 0)
                    {
                        HashSet<int> hasses = new HashSet<int>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each row contributes its PEND_ID, read through GetValue with 0 as
                            // the second argument. Duplicate values collapse because the result is
                            // a HashSet.
                            hasses.Add(dr.GetValue(PriceEnquiryDetail_Item.PEND_ID, 0));
                        }
                        return hasses;
                    }
                    return new HashSet<int>();//juste pour éviter le null et traiter le retour ultérieurement
                }
                else return null;
            }
            catch (Exception e)
            {
                ValvoNia.Base.Log.WriteLog(e);
                return null;
            }
        }
        #endregion
    }
}
