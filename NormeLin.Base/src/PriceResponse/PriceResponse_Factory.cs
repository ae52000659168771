/*
 * Loads, counts, deletes and saves PRICE_RESPONSE rows, returning them as PriceResponse_Table.
 * Each method uses ConnexionManager.Default when no connection is given. The three load methods
 * store their data adapter in one static field that Save then writes through. So Save uses the
 * adapter of the most recent load in this class, not one tied to the table passed in.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

#endregion == NameSpaces ==

namespace NormeLin.Base.PriceResponse
{
    //########################################################################

    #region PriceResponse_Factory

    /// <summary>Factory des réponses de prix des fournisseurs.</summary>
    public static partial class PriceResponse_Factory
    {
        /// <summary>
        /// Null until a load runs; GetAll, GetEmptyTable and GetByIds each replace it.
        /// </summary>
        static System.Data.Common.DbDataAdapter dbDataAdapterUsed;

        /// <summary>Liste tous les données</summary>
        public static PriceResponse_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new PriceResponse_Table(cnxObject.GetSPAll("usp_PriceResponse_GetAll", ref dbDataAdapterUsed));
        }

        /// <summary>Liste une table vide</summary>
        public static PriceResponse_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new PriceResponse_Table(cnxObject.GetEmptyDataTable("usp_PriceResponse_GetEmptyTable", ref dbDataAdapterUsed));
        }

        /// <summary>Liste les PriceResponses par Id</summary>
        public static PriceResponse_Table GetByIds(System.Collections.Generic.HashSet<int> prrIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;

            try
            {
                // A null or empty set returns null without querying. Any exception in the try,
                // including the one for a non-MS SQL connection, is caught and also gives null, so
                // null covers both cases.
                if (prrIds != null && prrIds.Any())
                {
                    // Unlike GetByPenIds in the supplier factory, even a single id goes through
                    // the #IdList placeholder, so every call needs an MS SQL connection.
                    string sql = "SELECT * FROM PRICE_RESPONSE " +
                                                "WHERE PRR_ID " +
                                                "IN " +
                                                "(#IdList[prrIds]) ";

                    System.Data.Common.DbCommand dbCmd = cnxObject.GetCommand(sql);

                    if (cnxObject is ConnectionMsSqlBase msSqlCnx)
                    {
                        msSqlCnx.AddIdListParameter(dbCmd, prrIds);
                    }
                    else { throw new ArgumentOutOfRangeException("cnxObject"); }

                    // Fills dt through the ref argument and replaces the shared adapter used by
                    // Save.
                    dbDataAdapterUsed = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);

                    return new PriceResponse_Table(dt);
                }
            }
            catch
            { }

            return null;
        }




        /// <summary>Supprime tous les données</summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            cnxObject.DeleteAll("usp_PriceResponse_DeleteAll");
        }

        /// <summary>Nombre d'enregistrement</summary>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount("PRICE_RESPONSE");
        }

        /// <summary>Sauvegarde les données</summary>
        public static void Save(PriceResponse_Table tblPriceResponse, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // The table is saved through the adapter left by the latest load in this class.
            cnxObject.SaveTable(dbDataAdapterUsed, tblPriceResponse);
        }




        /// <summary>Supprime les PriceResponses</summary>
        public static int DeleteByIds(System.Collections.Generic.HashSet<int> prrIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Non-MS SQL connections throw ArgumentOutOfRangeException, uncaught here; a null set
            // throws from ToArray.
            if (cnxObject is ConnectionMsSqlBase msSqlCnx)
            {
                return msSqlCnx.DeleteByIds("usp_PriceResponse_DeleteByIds",
                        "IdList",
                        prrIds.ToArray());
            }
            else { throw new ArgumentOutOfRangeException("cnxObject"); }
        }




    }

    #endregion PriceResponse_Factory
}
