/*
 * Loads, counts, deletes and saves ACTS_PRODUCT_DIMENSION rows, and wraps each result set in a
 * ProductDimension_Table. Methods that call stored procedures fall back to
 * ConnexionManager.Default when no connection is given. The methods that build SQL text, and
 * DeleteByProduct, use ConnexionManager.PlmMain whatever cnxObject argument they receive. Every
 * read passes the one static adapter by ref, and Save hands that same field to SaveTable, so a
 * save works with whatever the most recent read left in it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using VelviLor;
using ZalneBex.Enums;
using ValvoNia.Base.Controls;
using NormeLin.Base.ProductDimensionStock;
using NormeLin.Base.Properties;

namespace NormeLin.Base.ProductDimension
{
    public static class ProductDimension_Factory
    {
        /// <summary>
        /// This field is shared by every method and every caller of the factory. It is passed by
        /// ref on reads and by value on Save, so the order of calls decides which adapter Save
        /// sees.
        /// </summary>
        private static System.Data.Common.DbDataAdapter adapter;
        public static ProductDimension_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection means the default connection. The same fallback is repeated in
            // each method that takes cnxObject.
            bool flag = cnxObject == null;
            if (flag)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new ProductDimension_Table(cnxObject.GetSPAll("ACTS_PRODUCT_DIMENSION_GetAll", ref adapter));
        }

        public static ProductDimension_Table GetById(int idProductDimension, ConnectionFlavorBase cnxObject = null)
        {
            bool flag = cnxObject == null;
            if (flag)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new ProductDimension_Table(cnxObject.GetSPById("ACTS_PRODUCT_DIMENSION_GetById", "PDM_ID", idProductDimension, ref adapter, ""));
        }

        public static ProductDimension_Table GetByProductWithPositiveNonCommercial(int idProduct, int idProject, int idContract, ConnectionFlavorBase cnxObject = null)
        {
            string contractFilter = string.Empty;
            int idFilter = 0;
            // A project id wins over a contract id, and both are matched against PCT_ID. For
            // example, idProject 0 and idContract 7 filter on PCT_ID = 7, idProject 3 and
            // idContract 7 filter on 3, and both 0 add no filter.
            if (idProject > 0)
            {
                idFilter = idProject;
            }
            else if (idContract > 0)
            {
                idFilter = idContract;
            }
            // The condition is added only for a positive id, so the @PCT_ID parameter exists in
            // the text exactly when it is bound below.
            if (idFilter > 0)
            {
                contractFilter = " AND PCT_ID = @PCT_ID ";
            }
            // The contract condition is appended straight after the WHERE clause,
            // so the query text changes with the ids passed in.
            string text = "SELECT * FROM ACTS_PRODUCT_DIMENSION PDM JOIN ACTS_PRODUCT PRD ON PDM.PRD_IDTEXT = PRD.PRD_IDTEXT WHERE PDM.PRD_IDTEXT = @PRD_IDTEXT AND PDM_VERIF_VALID > 0 " + contractFilter;
            if (idFilter > 0)
            {
                // idFilter is bound as @PCT_ID, the name the appended condition uses.
                return new ProductDimension_Table(ConnexionManager.PlmMain.GetSP(ref adapter, text, "@PRD_IDTEXT", idProduct, "@PCT_ID", idFilter));
            }
            // Without a project or contract, only the product id is bound, matching the shorter
            // query text.
            return new ProductDimension_Table(ConnexionManager.PlmMain.GetSP(ref adapter, text, "@PRD_IDTEXT", idProduct));
        }

        public static ProductDimension_Table GetBookingError()
        {
            // Sums RBK_QTY per PDM_ID over the bookings running now (begin at or before now, end
            // at or after now). The inner join keeps only dimensions that have such bookings, and
            // the filter keeps those whose booked total exceeds PDM_QTY. For example, PDM_QTY 10
            // with running bookings of 6 and 5 gives BOOKED 11 and is returned. The result is
            // sorted by length, then width, ascending, with larger quantities first.
            string text = "SELECT * FROM ACTS_PRODUCT_DIMENSION JOIN (SELECT PDM_ID AS PDM_GROUP_ID,sum(RBK_QTY) AS BOOKED FROM [Acts_RESERVATION_BOOKING] RBK WHERE RBK.RBK_DATE_END >= GETDATE() AND RBK.RBK_DATE_BEGIN <= GETDATE() GROUP BY PDM_ID) AS BOOK ON PDM_ID = PDM_GROUP_ID WHERE ISNULL(BOOK.BOOKED,0) > PDM_QTY ORDER BY CONVERT(int,ISNULL(PDM_LEN,0)),CONVERT(int,ISNULL(PDM_WDT,0)),PDM_QTY DESC";
            // The empty array means the query binds no parameters.
            return new ProductDimension_Table(ConnexionManager.PlmMain.GetSP(ref adapter, text, new object[0]));
        }

        /// <summary>
        /// Unlike GetByProductWithPositiveNonCommercial, this method matches the product through
        /// PRD_ID on the joined product table, not through PRD_IDTEXT.
        /// </summary>
        public static ProductDimension_Table GetByProduct(int idProduct, bool onlyStandard, bool positiveStock, ConnectionFlavorBase cnxObject = null)
        {
            string text = string.Empty;
            string text2 = string.Empty;
            if (onlyStandard)
            {
                text = " AND PDM_STD > 0 ";
            }
            if (positiveStock)
            {
                // Free stock is PDM_QTY minus the quantity booked right now, with no running
                // booking counting as 0. For example, 5 minus 3 booked leaves 2, so the row is
                // kept, while 5 minus 5 leaves 0, so it is dropped.
                text2 = " AND PDM_QTY - ISNULL((SELECT SUM(CONVERT(int,RBK_QTY)) FROM [Acts_RESERVATION_BOOKING] WHERE [Acts_RESERVATION_BOOKING].PDM_ID = PDM.PDM_ID AND RBK_DATE_END >= GETDATE() AND RBK_DATE_BEGIN <= GETDATE() ),0) > 0 ";
            }
            // Each optional fragment starts and ends with a space, so the fragments can be joined
            // in any combination before ORDER BY. Sorting here runs opposite to GetBookingError:
            // length and width descending, then quantity ascending.
            string query = "SELECT * FROM ACTS_PRODUCT_DIMENSION pdm JOIN ACTS_PRODUCT prd ON pdm.prd_idtext = prd.PRD_IDTEXT WHERE prd.PRD_ID = @PRD_ID " + text + text2 + "ORDER BY CONVERT(int,ISNULL(PDM_LEN,0)) DESC,CONVERT(int,ISNULL(PDM_WDT,0)) DESC,PDM_QTY";
            return new ProductDimension_Table(ConnexionManager.PlmMain.GetSP(ref adapter, query, new object[]
            {
                "@PRD_ID",
                idProduct
            }));
        }

        public static ProductDimension_Table GetEmptyTable()
        {
            // Returns a table with the schema but no rows, for example to fill with new dimensions
            // before Save. It also goes through the shared adapter.
            return new ProductDimension_Table(ConnexionManager.PlmMain.GetEmptyDataTable("ACTS_PRODUCT_DIMENSION", ref adapter));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            bool flag = cnxObject == null;
            if (flag)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("ACTS_PRODUCT_DIMENSION_DeleteAll");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            bool flag = cnxObject == null;
            if (flag)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount("ACTS_PRODUCT_DIMENSION_AllCount");
        }

        public static void Save(ProductDimension_Table tblProductDimension, ConnectionFlavorBase cnxObject = null)
        {
            bool flag = cnxObject == null;
            if (flag)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Writes the table's pending changes using the shared adapter field, so it relies on a
            // read having set that adapter first.
            cnxObject.SaveTable(adapter, tblProductDimension);
        }

        public static void DeleteByProduct(int iDProduct)
        {
            // Removes every dimension of the given product id through PlmMain only.
            ConnexionManager.PlmMain.DeleteById("ACTS_PRODUCT_DIMENSION_DeleteByIdProduct", "@PRD_ID", iDProduct);
        }

        public static bool ExistBookingError()
        {
            // Uses the same booking-error query as GetBookingError without the ORDER BY, loads the
            // matching rows and reports whether there is at least one.
            string text = "SELECT * FROM ACTS_PRODUCT_DIMENSION JOIN (SELECT PDM_ID AS PDM_GROUP_ID,sum(RBK_QTY) AS BOOKED FROM [Acts_RESERVATION_BOOKING] WHERE RBK_DATE_END >= GETDATE() AND RBK_DATE_BEGIN <= GETDATE() GROUP BY PDM_ID) AS BOOK ON PDM_ID = PDM_GROUP_ID WHERE ISNULL(BOOK.BOOKED,0) > PDM_QTY";
            return new ProductDimension_Table(ConnexionManager.PlmMain.GetSP(ref adapter, text, new object[0])).Count > 0;
        }
    }
}
