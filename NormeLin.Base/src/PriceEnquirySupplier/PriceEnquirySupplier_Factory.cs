/*
 * Loads, counts, deletes and saves PRICE_ENQUIRY_SUPPLIER rows, and lists the candidate suppliers
 * for a price enquiry, returning rows as PriceEnquirySupplier_Table. Every method uses
 * ConnexionManager.Default when no connection is passed. Each load method stores its data adapter
 * in one static field, and Save writes any table back through whichever adapter is stored at that
 * moment. So Save uses the adapter of the latest load in this class, not one tied to the table it
 * is given.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using ValvoNia.Base.Extensions;

#endregion == NameSpaces ==

namespace NormeLin.Base.PriceEnquirySupplier
{
    //########################################################################

    #region PriceEnquirySupplier_Factory

    /// <summary>Factory des fournisseurs des demandes de prix.</summary>
    public static class PriceEnquirySupplier_Factory
    {
        /// <summary>
        /// Shared by all callers of this static class: each load replaces it and Save reuses it, so
        /// loading A, then B, then saving A sends A through B's adapter. It is null until the first
        /// load.
        /// </summary>
        static System.Data.Common.DbDataAdapter dbDataAdapterUsed;

        /// <summary>Liste tous les données</summary>
        public static PriceEnquirySupplier_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            return new PriceEnquirySupplier_Table(cnxObject.GetSPAll("usp_PriceEnquirySupplier_GetAll", ref dbDataAdapterUsed));
        }

        /// <summary>Liste une table vide</summary>
        public static PriceEnquirySupplier_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // The empty table shares the adapter field, so rows added to it and saved go through
            // the adapter stored here unless another load runs first.
            return new PriceEnquirySupplier_Table(cnxObject.GetEmptyDataTable("usp_PriceEnquirySupplier_GetEmptyTable", ref dbDataAdapterUsed));
        }




        /// <summary>Liste des fournisseurs pour un article et une société</summary>
        public static PriceEnquirySupplier_Table GetAllSuppliersForPriceEnquiry(int cpyId, int penId, ConnectionFlavorBase cnxObject = null)
        {
            // Stays null unless the query and the table construction succeed; any exception in the
            // try block is caught and the caller receives null.
            PriceEnquirySupplier_Table PriceEnquirySupplier_Table = null;

            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;


            System.Data.Common.DbCommand dbCmd;
            SP_DataTable dt = null;

            try
            {
                // The value 99999 takes the same SQL path as a non-positive id: no company filter,
                // no CONTACT join and no PFS_ID_FOUND fragment.
                bool allCni = (cpyId == 99999);


                // Example: cpyId 5 joins CONTACT and keeps only purchase-family rows with CPY_ID =
                // 5; cpyId 0 or 99999 returns the suppliers of every company linked to the
                // families of the enquiry's items. CONTACT_ID is 1 when the supplier has a
                // non-zero CON_ID, else 0. In the unfiltered form an item whose family has no
                // linked supplier yields a row with null SUPPLIER columns.
                string SQL = $"SELECT DISTINCT(SUPPLIER.*) " +
                             $",CASE WHEN ISNULL(SUPPLIER.CON_ID,0) = 0 THEN 0 ELSE 1 END AS CONTACT_ID " +
                             $"{ StringExtensions.If(",PURCHASE_FAMILY_SUPPLIER.SUP_ID AS PFS_ID_FOUND", cpyId > 0 && !allCni)} " + //-- une way to check fr supplier found in purchase_family_supplier after left join on cpy_id
                             "FROM PRICE_ENQUIRY_DETAILS " +
                             "INNER JOIN ITEMS ON ITEMS.ITM_ID = PRICE_ENQUIRY_DETAILS.RFQD_ITEM_ID " +
                             $"LEFT JOIN PURCHASE_FAMILY_SUPPLIER ON (PURCHASE_FAMILY_SUPPLIER.FAM_ID = ITEMS.FAM_ID {((cpyId > 0 && !allCni) ? "" : "")} ) " +
                             "LEFT JOIN SUPPLIER ON SUPPLIER.SUP_ID = PURCHASE_FAMILY_SUPPLIER.SUP_ID " +
                             $"{((cpyId > 0 && !allCni) ? "LEFT JOIN CONTACT ON CONTACT.CON_ID = SUPPLIER.CON_ID" : "")}  " +
                             "WHERE PRICE_ENQUIRY_DETAILS.PEN_ID = @penId " +
                             $"{((cpyId > 0 && !allCni) ? "AND PURCHASE_FAMILY_SUPPLIER.CPY_ID = @cpyId" : "")}";

                dbCmd = cnxObject.GetCommand(SQL);
                if (cpyId != 99999) cnxObject.AddIntParameter(dbCmd, "@cpyId", cpyId);
                // @penId is always added because every form of the query filters on
                // PRICE_ENQUIRY_DETAILS.PEN_ID.
                cnxObject.AddIntParameter(dbCmd, "@penId", penId);

                // Runs the command, fills dt through the ref argument and replaces the shared
                // adapter, so a later Save goes through this query's adapter.
                dbDataAdapterUsed = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);

                PriceEnquirySupplier_Table = new PriceEnquirySupplier_Table(dt);
            }
            catch
            { }

            return PriceEnquirySupplier_Table;
        }



        /// <summary>Liste les SUPPLIERs par Id</summary>
        public static PriceEnquirySupplier_Table GetByPenIds(System.Collections.Generic.HashSet<int> penIds, bool withSupplierName, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;

            try
            {
                // A null or empty id set skips the query and the method returns null, not an empty
                // table.
                if (penIds != null && penIds.Any())
                {


                    // Example: {7} gives PEN_ID = @penId with a plain int parameter, usable on any
                    // connection; {7, 9} gives the #IdList[penIds] placeholder, which only
                    // ConnectionMsSqlBase fills.
                    int? singlePenId = (penIds.Count == 1) ? penIds.First() : (int?)null;

                    string sql = "SELECT  " +
                                                "PRICE_ENQUIRY_SUPPLIER.* " +
                                                $"{((withSupplierName) ? ",SUPPLIER.SUP_NAM " : "")}" +
                                                "FROM PRICE_ENQUIRY_SUPPLIER ";

                    // SUP_NAM comes only with this inner join, so with withSupplierName set, a row
                    // whose SUP_ID has no SUPPLIER match is left out.
                    if (withSupplierName)
                        sql += "INNER JOIN SUPPLIER ON SUPPLIER.SUP_ID = PRICE_ENQUIRY_SUPPLIER.SUP_ID ";

                    if (singlePenId == null)
                        sql += "WHERE PRICE_ENQUIRY_SUPPLIER.PEN_ID " +
                               "IN (#IdList[penIds]) ";
                    else
                        sql += "WHERE PRICE_ENQUIRY_SUPPLIER.PEN_ID = @penId ";

                    System.Data.Common.DbCommand dbCmd = cnxObject.GetCommand(sql);

                    // For several ids on a non-MS SQL connection the ArgumentOutOfRangeException
                    // is thrown inside the try and caught, so the method returns null.
                    if (singlePenId != null)
                    {
                        cnxObject.AddIntParameter(dbCmd, "@penId", singlePenId.Value);
                    }
                    else if (cnxObject is ConnectionMsSqlBase msSqlCnx)
                    {
                        msSqlCnx.AddIdListParameter(dbCmd, new HashSet<int>(penIds), "penIds");
                    }
                    else { throw new ArgumentOutOfRangeException("cnxObject"); }

                    dbDataAdapterUsed = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);

                    return new PriceEnquirySupplier_Table(dt);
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

            cnxObject.DeleteAll("usp_PriceEnquirySupplier_DeleteAll");
        }

        /// <summary>Nombre d'enregistrement</summary>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Counts by table name rather than through a stored procedure; the name matches
            // PriceEnquirySupplier_Table.Description.Name.
            return cnxObject.GetRowCount("PRICE_ENQUIRY_SUPPLIER");
        }

        /// <summary>Sauvegarde les données</summary>
        public static void Save(PriceEnquirySupplier_Table tblPriceEnquirySupplier, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Nothing here links tblPriceEnquirySupplier to the adapter; it comes from the latest
            // load in this class.
            cnxObject.SaveTable(dbDataAdapterUsed, tblPriceEnquirySupplier);
        }




        /// <summary>Supprime les PriceEnquirySupplier</summary>
        public static int DeleteByIds(System.Collections.Generic.HashSet<int> penIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Only MS SQL connections are accepted; any other throws ArgumentOutOfRangeException,
            // not caught here. A null set throws ArgumentNullException from ToArray before the
            // delete runs.
            if (cnxObject is ConnectionMsSqlBase msSqlCnx)
            {
                return msSqlCnx.DeleteByIds("usp_PriceEnquirySupplier_DeleteByIds",
                        "IdList",
                        penIds.ToArray());
            }
            else { throw new ArgumentOutOfRangeException("cnxObject"); }
        }




    }

    #endregion PriceEnquirySupplier_Factory
}
