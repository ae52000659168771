/*
 * Loads, counts, saves and deletes rows of the ORDER_DET order-detail table, and wraps each result
 * set in an OrderDetail_Table. Every method falls back to ConnexionManager.Default when no
 * connection is passed. Each load call replaces the one static adapter, and Save writes through
 * whichever adapter the latest load produced. So a table should be saved before another load runs
 * on any thread. The id-list queries and deletes need a ConnectionMsSqlBase, because only that
 * type offers AddIdListParameter and DeleteByIds.
 */
using ValvoNia.Base;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.OrderDetail
{

    public static class OrderDetail_Factory
    {
        #region Attribut
        /// <summary>
        /// Shared by every method and caller; load methods overwrite it and Save reads it, so it
        /// always reflects the latest query run.
        /// </summary>
        private static DbDataAdapter adapter;
        #endregion

        #region "       GIVE methods    "
        public static OrderDetail_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // The adapter is passed by reference so the call can replace it with one built for
            // this stored procedure.
            return new OrderDetail_Table(cnxObject.GetSPAll("OrderDetails_GetAll", ref adapter));
        }
        public static OrderDetail_Table GetById(int idOrderDetail, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new OrderDetail_Table(cnxObject.GetSPById("OrderDetails_GetById", "@OrderDet_Id", idOrderDetail, ref adapter));
        }

        public static OrderDetail_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new OrderDetail_Table(cnxObject.GetEmptyDataTable("SELECT * FROM ORDER_DET", ref adapter));
        }

        /// <summary>
        /// When withDeliveredQty is false the extra fragments stay null, and C# turns null into
        /// empty text in both interpolation and concatenation. That gives "SELECT ORDER_DET.*,
        /// ORD_NUMBEROFCOPY, ORD_CYCLE FROM ORDER_DET ..." with no parcel or stock joins. When it
        /// is true, STA_PRICE_UNIT and the SUM column are added, along with the two joins.
        /// </summary>
        public static OrderDetail_Table GetByOrderIds(int[] orderIds, bool withDeliveredQty = false, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            string deliveredQtySubQuery;
            string deliveredQtyJoin;
            string priceUnitJoin;

            if (withDeliveredQty)
            {
                deliveredQtySubQuery = ", SUM (PAD_QTY * WEI_QTY) AS BalDelQTy";
                deliveredQtyJoin = "LEFT JOIN PARCEL_DETAIL ON PARCEL_DETAIL.ODT_ID = ORDER_DET.ODT_ID ";
                priceUnitJoin = "INNER JOIN STOCK_ARTICLE ON STOCK_ARTICLE.STA_ID = ORDER_DET.STA_ID ";
            }
            else
                priceUnitJoin = deliveredQtyJoin = deliveredQtySubQuery = null;

            // The SUM aggregate forces a GROUP BY, so every non-aggregated column selected is
            // listed there. STA_PRICE_UNIT is appended only when its join is present, matching the
            // SELECT.
            var sqlRequest =
                $"SELECT ORDER_DET.*,{(priceUnitJoin is null ? null : " STA_PRICE_UNIT,")} ORD_NUMBEROFCOPY, ORD_CYCLE{deliveredQtySubQuery} FROM ORDER_DET " +
                "INNER JOIN ORDERS ON ORDERS.ORD_ID = ORDER_DET.ORD_ID " +
                "INNER JOIN UNIT ON UNIT.UNI_ID = ORDER_DET.UNI_ID " +
                deliveredQtyJoin + priceUnitJoin +
                "WHERE ORDER_DET.ORD_ID IN (@OrderIds)" +
            " GROUP BY ORDER_DET.ORD_ID, ORDER_DET.CNT_ID, ORDER_DET.COM_ID, ORDER_DET.ODT_ID, ORDER_DET.STA_ID, ODT_NUMBER, ODT_QTY, ODT_STATUS, ODT_LENGTH, ODT_WIDTH, ODT_WEIGHT, ODT_TXT, ODT_PRICE_UNIT, ORDER_DET.UNI_ID, ODT_AMOUNT, ORDER_DET.PUD_ID, ODT_PRD, ORD_NUMBEROFCOPY, ORD_CYCLE " +
                (priceUnitJoin is null ? null : ", STA_PRICE_UNIT ");

            var cmd = cnxObject.GetCommand(sqlRequest);
            // The check runs after GetCommand but before any parameter is added; other connection
            // types get an ArgumentOutOfRangeException that is not caught here.
            if (!(cnxObject is ConnectionMsSqlBase connexionMsSql))
                throw new ArgumentOutOfRangeException("La procédure d'ajout de liste n'est disponible que si l'instance courante est de type MsSql, Sql CE, Oracle ou MySql.");

            // Building a HashSet drops duplicate order ids before they become the list parameter.
            connexionMsSql.AddIdListParameter(cmd, new HashSet<int>(orderIds), "OrderIds");

            OrderDetail_Table orderDetailTbl;
            SP_DataTable table = null;
            adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
            orderDetailTbl = new OrderDetail_Table(table);
            // Both columns are relaxed to accept nulls so rows with a missing price or extra cost
            // can be edited and saved. The string indexer returns null for an absent column, so
            // these lines need those columns in the result.
            if (withDeliveredQty)
                orderDetailTbl.GetTable().Columns["STA_PRICE_UNIT"].AllowDBNull = true;
            orderDetailTbl.GetTable().Columns["ODT_ADDITIONNAL_COST"].AllowDBNull = true;
            return orderDetailTbl;
        }
        /// <summary>
        /// This reads STOCK_ARTICLE rather than ORDER_DET and returns those rows in an
        /// OrderDetail_Table. Any exception is logged and null is returned.
        /// </summary>
        public static OrderDetail_Table GetForStockArticle(int cpyId,int staId ,double length, double? width, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            try
            {

                // @B is matched against both STA_WID and STA_ID, so one id finds the article
                // itself and any rows pointing to it through STA_WID. Only stocked articles of the
                // given supplier and exact length are kept.
                string requete =
                @"SELECT *
                FROM STOCK_ARTICLE sta " +
                "WHERE (sta.STA_WID = @B OR sta.STA_ID = @B ) " +
                "AND sta.COM_ID_SUPPLIER = @C " +
                "AND sta.STA_LENGTH = @A " +
                 "AND sta.STA_STOCKING = 1 ";

                 // The same test guards both the SQL fragment and the @W parameter so they stay in
                 // step. For example, width null or 0 adds no width filter, while 1200 adds "AND
                 // sta.STA_WIDTH = @W".
                 if(width.HasValue && width >0)
                     requete += "AND sta.STA_WIDTH = @W ";

                requete += System.Environment.NewLine +
                    "ORDER BY STA_WIDTH";

                var cmd = cnxObject.GetCommand(requete);
                cnxObject.AddIntParameter(cmd, "@C", cpyId);
                cnxObject.AddIntParameter(cmd, "@B", staId);
                cnxObject.AddDoubleParameter(cmd, "@A", length);
                if(width.HasValue && width > 0)
                    cnxObject.AddDoubleParameter(cmd, "@W", width);

                SP_DataTable table = null;
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
                return new OrderDetail_Table(table);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }

        }
        /// <summary>
        /// Because the connection-type check sits inside the try, a wrong connection type is logged
        /// and yields null instead of propagating.
        /// </summary>
        public static OrderDetail_Table GetByOrderDetIds(HashSet<int> orderDetIdList, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            try
            {
                string requete =
                @"
                SELECT *
                FROM ORDER_DET 
                WHERE ODT_ID in (@OrderDetIds)
                ";

                var cmd = cnxObject.GetCommand(requete);
                if (!(cnxObject is ConnectionMsSqlBase connexionMsSql))
                    throw new ArgumentOutOfRangeException("La procédure d'ajout de liste n'est disponible que si l'instance courante est de type MsSql, Sql CE, Oracle ou MySql.");
                connexionMsSql.AddIdListParameter(cmd, orderDetIdList, "OrderDetIds");

                SP_DataTable table = null;
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);

                return new OrderDetail_Table(table);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }

        }
        public static OrderDetail_Table GetByNestingIds(HashSet<int> nestingIdList, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            try
            {
                // SELECT * over the join returns the NESTING_ORDER_DET columns too. A detail
                // linked to several of the given nestings appears once per link.
                string requete =
                @"
                SELECT *
                FROM ORDER_DET
                INNER JOIN NESTING_ORDER_DET ON NESTING_ORDER_DET.ODT_ID = ORDER_DET.ODT_ID
                WHERE NST_ID in (@NstIds)
                ";

                var cmd = cnxObject.GetCommand(requete);
                if (!(cnxObject is ConnectionMsSqlBase connexionMsSql))
                    throw new ArgumentOutOfRangeException("La procédure d'ajout de liste n'est disponible que si l'instance courante est de type MsSql, Sql CE, Oracle ou MySql.");
                connexionMsSql.AddIdListParameter(cmd, nestingIdList, "NstIds");

                SP_DataTable table = null;
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);

                return new OrderDetail_Table(table);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }

        }
        /// <summary>
        /// Returns the supplier's detail rows for the article whose ODT_DATE_DATE_FACT equals the
        /// latest one. Rows sharing that date are all returned; with no match, MAX yields NULL, the
        /// equality fails, and the table is empty.
        /// </summary>
        public static OrderDetail_Table GetPriceUnitFromLastDetail(int supplierId, int stockArticleId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;
            try
            {
                string requete = "SELECT ODT_LENGTH,ODT_WIDTH,STA_ID,ODT_PRICE_UNIT,UNI_ID,STA_ID,ODT_WEIGHT,ODT_ID,ODT_STATUS  FROM ORDER_DET WHERE COM_ID = @CompId and STA_ID = @StaId and ODT_DATE_DATE_FACT = (SELECT MAX(ODT_DATE_DATE_FACT) FROM ORDER_DET INNER JOIN ORDERS ON ORDER_DET.ORD_ID = ORDERS.ORD_ID ";
                requete += " WHERE COM_ID = @CompId AND STA_ID = @StaId GROUP BY STA_ID)";

                var cmd = cnxObject.GetCommand(requete);
                cnxObject.AddIntParameter(cmd, "@CompId", supplierId);
                cnxObject.AddIntParameter(cmd, "@StaId", stockArticleId);
                SP_DataTable table = null;
                adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);

                return new OrderDetail_Table(table);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }
        #endregion

        #region "       EXECUTION SQL methods   "
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("ORDER_DET");
        }

        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount("ORDER_DET");
        }

        /// <summary>
        /// Uses the static adapter, not one tied to tblOrderDetail, so the table must come from the
        /// most recent load call.
        /// </summary>
        public static void Save(OrderDetail_Table tblOrderDetail, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(adapter, tblOrderDetail);
        }
        public static int DeleteByOrderIds(HashSet<int> orderIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            // The emptiness test runs before the connection-type test, so a null or empty set is
            // rejected on any connection.
            if (orderIds is null || !orderIds.Any()) throw new ArgumentOutOfRangeException("Le tableau à supprimer ne peut pas être nul ou vide.");
            if (!(cnxObject is ConnectionMsSqlBase connection)) throw new ArgumentOutOfRangeException("La méthode GetById2 ne supporte que des connections de type ConnectionMsSqlBase");

            return connection.DeleteByIds("DELETE FROM ORDER_DET WHERE ORD_ID IN (@Ids)", "Ids", orderIds.ToArray());
        }

        public static int DeleteByOrderDetailId(int orderDetailId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            return cnxObject.DeleteById("DELETE FROM ORDER_DET WHERE ODT_ID = @Id", "Id", orderDetailId);
        }

        /// <summary>
        /// Unlike DeleteByOrderIds, this neither checks for an empty set nor returns a row count.
        /// </summary>
        public static void DeleteByOrderDetIds(HashSet<int> orderDetIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            string sqlCommand = "DELETE FROM ORDER_DET WHERE ODT_ID IN (@Ids)" + Environment.NewLine;

            DbCommand cmd;
            cmd = cnxObject.GetCommand(sqlCommand);
            if (!(cnxObject is ConnectionMsSqlBase connexionMsSql))
                throw new ArgumentOutOfRangeException("La méthode UpdatePreloadedGrouping.DeleteByOrderDetIds ne supporte que des connections de type ConnectionMsSqlBase");
            connexionMsSql.AddIdListParameter(cmd, orderDetIds, "Ids");

            cnxObject.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// Shifts all ODT_NUMBER values of the order by one offset so the smallest becomes 1 while
        /// gaps and order are kept. For example, numbers -3, -2 and 5 give MIN - 1 = -4, so each
        /// gains 4 and becomes 1, 2 and 9. If the smallest is already 1, the offset is 0.
        /// </summary>
        public static void SetPositiveRowNumbers(int ordId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            string sqlCommand = "UPDATE ORDER_DET SET ODT_NUMBER = ODT_NUMBER - (SELECT MIN(ODT_NUMBER) - 1 FROM ORDER_DET WHERE ORD_ID IN (@OrdId)) WHERE ORD_ID IN (@OrdId)";

            DbCommand cmd;
            cmd = cnxObject.GetCommand(sqlCommand);
            cnxObject.AddIntParameter(cmd, "@OrdId", ordId);
            cnxObject.ExecDbCommandNonQuery(cmd, false);
        }
        #endregion
    }
}
