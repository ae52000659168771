/*
 * Reads, counts, updates and deletes order rows. It does this mostly by building SQL text or
 * naming a stored procedure, running it on a ConnectionFlavorBase and wrapping the returned rows
 * in an Order_Table. Each method that takes a connection falls back to ConnexionManager.Default
 * when none is passed, except GetForDashboard, and many readers log failures and return null, so
 * callers must test for null. Several read paths share GetOrdersQuery, which assembles the select
 * list, optional JSON columns, a join clause, status filters and extra conditions in a fixed
 * order. Multi-id filters in the SQL text read an XML @Ids list that only ConnectionMsSqlBase can
 * add. Most reads store their adapter in the shared field that Save later writes through.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Filter;
using NormeLin.Base.Project;
using NormeLin.Base.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace NormeLin.Base.Order
{
    /// <summary>
    /// The class is static and holds no state besides the shared adapter; each call builds its own
    /// command text on the connection it is given.
    /// </summary>
    public static class Order_Factory
    {
        /// <summary>
        /// Shared by every method in this class. Each read replaces it with its own adapter, and
        /// Save writes through whichever adapter was set last. So Save must run straight after the
        /// read that loaded the table, and only from one thread at a time.
        /// </summary>
        static DbDataAdapter dataAdapter;
        //Creation des objets 

        /// <summary>
        /// Retourne la liste des enregistrements Order (Order_Table) 
        /// </summary>
        public static Order_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // SP_Order_Select supplies the rows, and the shared adapter goes in by ref, so
            // GetSPAll can replace it and a later Save writes through the adapter it leaves there.
            return new Order_Table(cnxObject.GetSPAll("SP_Order_Select", ref dataAdapter));
        }

        /// <summary>
        /// Retourne l'enregistrement Order avec l'Id idOrder dans un Order_Table
        /// </summary>
        public static Order_Table GetById(int idOrder, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // The id is sent as the ORD_ID parameter of SP_Order_SelectById; the result is still a
            // table, so callers read its rows rather than receiving a single order object.
            return new Order_Table(cnxObject.GetSPById("SP_Order_SelectById", "ORD_ID", idOrder, ref dataAdapter));
        }

        /// <summary>
        /// Retourne les enregistrements Order pour les ids passés dans un Order_Table
        /// </summary>
        public static Order_Table GetByIds(HashSet<int> orderIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // The type pattern both tests and casts the connection; GetSPByIds exists only on the
            // SQL Server connection type, which is why any other type falls through to the throw,
            // outside any try, so the caller gets the exception.
            if (cnxObject is ConnectionMsSqlBase cnxObjectMssql)
            {
                return new Order_Table(cnxObjectMssql.GetSPByIds("SP_Order_SelectByIds", "Ids", orderIds, ref dataAdapter));
            }
            // Id lists need the SQL Server connection. Any other kind of connection throws.
            throw new ArgumentOutOfRangeException("cnxObject");
        }

        /// <summary>
        /// Retourne une table Vide
        /// </summary>
        public static Order_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // The procedure name goes to GetEmptyDataTable, and the adapter stored by this call is
            // the one a following Save writes new rows through.
            return new Order_Table(cnxObject.GetEmptyDataTable("SP_Order_StructureRefresh_Find", ref dataAdapter));
        }

        /// <summary>
        /// Retourne l'enregistrement Order pour le status passé dans un Order_Table
        /// </summary>
        public static Order_Table GetByStatus(OrderStatusValue status, ConnectionFlavorBase cnxObject = null)
        {
            Order_Table retour;
            DbCommand cmdBase;
            // The query grows by concatenation and each clause ends with a newline, which only
            // affects layout; when adding clauses keep SELECT, WHERE and ORDER BY in that order.
            string req = "SELECT ORD.* FROM ORD_ORDER ORD " + Environment.NewLine;
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                // IN with a single parameter behaves as an equality test, so exactly one status
                // value can match.
                req += "WHERE ORD.ORD_STATUS in (@OrderStatus) " + Environment.NewLine;
                req += "ORDER BY ORD.ORD_EDITION_DATE DESC" + Environment.NewLine;
                cmdBase = cnxObject.GetCommand(req);
                // The enum goes in as its integer value, so the comparison in SQL is numeric.
                cnxObject.AddIntParameter(cmdBase, "OrderStatus", (int)status);
                // GetSPTableEtDataAdapter fills dt through the ref argument and returns the
                // adapter, which replaces the shared one; if it throws, the catch below runs and
                // the shared field keeps its previous value.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                retour = new Order_Table(dt);
            }
            catch (Exception ex)
            {
                // Any failure, from building the command to reading rows or constructing
                // Order_Table, is logged and turned into a null result, so callers must test for
                // null before using the table.
                Log.WriteLog(ex);
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Retourne l'enregistrement Order pour le cpy passé dans un Order_Table
        /// </summary>
        public static Order_Table GetByCpyId(int cpyId, OrderStatusFilter ordStatusFilter = OrderStatusFilter.None, ConnectionFlavorBase cnxObject = null)
        {
            Order_Table retour;
            DbCommand cmdBase;
            string req = "SELECT ORD.* FROM ORD_ORDER ORD " + Environment.NewLine;
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                // The left join keeps orders without a customer company; for them C.CPY_ID is
                // null, so only the order's own CPY_ID can match.
                req += "LEFT OUTER JOIN COM_COMPANY C ON C.COM_ID = ORD.COM_ID_CUSTOMER" + Environment.NewLine;
                // An order with no CPY_ID of its own is attributed through its customer company's
                // CPY_ID.
                req += "WHERE ((ORD.CPY_ID IS NULL AND C.CPY_ID = @CPY_ID) OR (ORD.CPY_ID = @CPY_ID))" + Environment.NewLine;
                if (ordStatusFilter != OrderStatusFilter.None)
                {
                    // ToOrderStatusList expands the filter into single statuses, and their integer
                    // values are joined with commas into the SQL text; for example, statuses with
                    // values 10 and 11 give "ORD_STATUS in (10,11)".
                    var ordStatus = ordStatusFilter.ToOrderStatusList();
                    req += $"and ORD.ORD_STATUS in ({string.Join(",", ordStatus.Select(sta => (int)sta))}) " + Environment.NewLine;
                }
                req += "ORDER BY ORD.ORD_EDITION_DATE DESC" + Environment.NewLine;
                cmdBase = cnxObject.GetCommand(req);
                // Only CPY_ID is a real parameter; @CPY_ID appears twice in the WHERE clause and
                // this one declaration serves both.
                cnxObject.AddIntParameter(cmdBase, "CPY_ID", cpyId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                retour = new Order_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Retourne l'enregistrement Order pour le cpy et cnt passé dans un Order_Table
        /// </summary>
        public static Order_Table GetByCntId(int cpyId, int cntId, OrderStatusFilter ordStatusFilter = OrderStatusFilter.None, ConnectionFlavorBase cnxObject = null)
        {

            DbCommand cmdBase;
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                // CPY_NAME comes from the order's own company through the left join below, so it
                // is null for orders without a CPY_ID, and Order_Table receives one column more
                // than the plain ORD.* queries give.
                string req = "SELECT ORD.*, CPY.CPY_NAME FROM ORD_ORDER ORD " + Environment.NewLine;
                // This inner join repeats an order once for each detail line.
                req += "INNER JOIN ODT_ORDER_DETAIL ODT ON ODT.ORD_ID = ORD.ORD_ID" + Environment.NewLine;
                req += "LEFT OUTER JOIN COM_COMPANY C ON C.COM_ID = ORD.COM_ID_CUSTOMER" + Environment.NewLine;
                req += "LEFT OUTER JOIN CPY_COMPANY CPY ON CPY.CPY_ID = ORD.CPY_ID" + Environment.NewLine;
                // A contact matches either as the contact of the customer company or as the
                // order's own CNT_ID; OR tests each joined row once, so matching on both columns
                // does not add rows.
                req += "WHERE (C.CNT_ID = @CNT_ID OR ORD.CNT_ID = @CNT_ID)" + Environment.NewLine;
                // A cpyId of 0 or less removes the company filter. @CPY_ID is then neither used
                // nor declared.
                if (cpyId > 0)
                {
                    req += "AND ORD.CPY_ID = @CPY_ID" + Environment.NewLine;
                }
                if (ordStatusFilter != OrderStatusFilter.None)
                {
                    var ordStatus = ordStatusFilter.ToOrderStatusList();
                    req += $"and ORD.ORD_STATUS in ({string.Join(",", ordStatus.Select(sta => (int)sta))}) " + Environment.NewLine;
                }
                req += "ORDER BY ORD.ORD_EDITION_DATE DESC" + Environment.NewLine;
                cmdBase = cnxObject.GetCommand(req);
                // CNT_ID is always declared because the WHERE clause always names it, while CPY_ID
                // is added only under the same cpyId test that wrote its clause.
                cnxObject.AddIntParameter(cmdBase, "CNT_ID", cntId);
                if (cpyId > 0)
                {
                    cnxObject.AddIntParameter(cmdBase, "CPY_ID", cpyId);
                }
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                // Returning inside the try means a failure in the Order_Table constructor is also
                // caught and logged.
                return new Order_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // On any failure the caller gets null, not an empty table.
                return null;
            }
        }

        /// <summary>
        /// Retourne l'enregistrement Order pour le com passé dans un Order_Table
        /// </summary>
        public static Order_Table GetByComId(int comId, OrderStatusFilter ordStatusFilter, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmdBase;
            Order_Table retour;
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                string req = "SELECT ORD.* FROM ORD_ORDER ORD " + Environment.NewLine;
                // Only orders whose customer company is comId match; ordStatusFilter has no
                // default here, so each caller states a filter, and OrderStatusFilter.None keeps
                // every status.
                req += "WHERE ORD.COM_ID_CUSTOMER = @COM_ID" + Environment.NewLine;
                if (ordStatusFilter != OrderStatusFilter.None)
                {
                    var ordStatus = ordStatusFilter.ToOrderStatusList();
                    req += $"and ORD.ORD_STATUS in ({string.Join(",", ordStatus.Select(sta => (int)sta))}) " + Environment.NewLine;
                }
                req += "ORDER BY ORD.ORD_EDITION_DATE DESC" + Environment.NewLine;
                cmdBase = cnxObject.GetCommand(req);
                cnxObject.AddIntParameter(cmdBase, "COM_ID", comId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                retour = new Order_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Retourne les orders et les odt lines suivant le trk passé dans un Order_Table
        /// </summary>
        internal static Order_Table GetOrders(int cpyId, int cntId, int comId, int supId, OrderStatusFilter ordStatusFilter, OrderProductionChangeFilter orderProductionChangeFilter, OrderExpandMode expandMode, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmdBase;
            Order_Table retour;
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                // Orders with their own company match on CPY_ID. Only orders without one fall back
                // to the contact, customer or supplier ids.
                string cpyFilter = "and (orders.CPY_ID = @CPY_ID or (orders.CPY_ID is null AND (orders.CNT_ID = @CNT_ID OR orders.COM_ID_CUSTOMER = @COM_ID OR orders.SUP_ID = @SUP_ID)))";
                // cpyFilter goes in as the parameters argument, so GetOrdersQuery appends it after
                // "where 1 = 1" and any status or production filter, which is why it starts with
                // "and".
                string req = GetOrdersQuery(ordStatusFilter, orderProductionChangeFilter, expandMode, null, null, cpyFilter);

                cmdBase = cnxObject.GetCommand(req);
                // All four parameters are declared on every call, since cpyFilter names each of
                // them whatever values the caller passes.
                cnxObject.AddIntParameter(cmdBase, "CPY_ID", cpyId);
                cnxObject.AddIntParameter(cmdBase, "CNT_ID", cntId);
                cnxObject.AddIntParameter(cmdBase, "COM_ID", comId);
                cnxObject.AddIntParameter(cmdBase, "SUP_ID", supId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                retour = new Order_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Retourne les enregistrement Order suivant les trk passés dans un Order_Table
        /// </summary>
        internal static Order_Table GetOrders(int[] trkIds, OrderStatusFilter ordStatusFilter, OrderExpandMode expandMode, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmdBase;
            ConnectionMsSqlBase cnxObjectMssql;
            Order_Table retour;
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                // DISTINCT lists each ORD_ID once even when several of its tracked lines are in
                // the id list, so the join does not repeat the order; being a join, the text goes
                // in the condition slot of GetOrdersQuery, before WHERE.
                string condition = "join (select distinct vk.ORD_ID from vk_order_ordt vk" + Environment.NewLine;
                condition += "     where vk.ACTION_TRK_ID IN (Select traESB_S.control.value('.', 'int') as ACTION_TRK_ID" + Environment.NewLine;
                condition += "		  From @Ids.nodes('/int') AS traESB_S(control))) trk on trk.ORD_ID = orders.ORD_ID";
                string req = "SET NOCOUNT ON" + Environment.NewLine;
                // SET NOCOUNT ON comes before the query so that row-count messages do not come
                // back ahead of the result set.
                req += GetOrdersQuery(ordStatusFilter, OrderProductionChangeFilter.None, expandMode, null, condition, null);
                cmdBase = cnxObject.GetCommand(req);
                cnxObjectMssql = cnxObject as ConnectionMsSqlBase;
                if (cnxObjectMssql != null)
                {
                    // new HashSet<int>(trkIds) removes duplicate ids; a null array throws
                    // ArgumentNullException here, which the catch below turns into a logged null
                    // result.
                    cnxObjectMssql.AddIdListParameter(cmdBase, new HashSet<int>(trkIds), "@Ids");
                }
                else
                {
                    // This throw is inside the try, so a connection of another type reaches the
                    // caller as a null result, not as an exception.
                    throw new ArgumentOutOfRangeException("cnxObject");
                }
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                retour = new Order_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Retourne les enregistrement Order suivant les ids passés dans un Order_Table
        /// </summary>
        internal static Order_Table GetOrdersByIds(HashSet<int> ordIds, OrderStatusFilter ordStatusFilter, OrderExpandMode expandMode, ConnectionFlavorBase cnxObject = null)
        {
            // Both slots start null, and GetOrdersQuery skips any null or empty slot, so only the
            // branch chosen below adds text.
            string where = null;
            string parametrs = null;
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                if ((ordIds != null) && ordIds.Any())
                {
                    // A single id is sent as a plain int parameter. Two or more go through the XML
                    // @Ids list, which only the SQL Server connection can build.
                    int? firstValue = ordIds.Count == 1 ? ordIds.First() : (int?)null;
                    // The chosen join or filter text and the parameter added below must come from
                    // the same branch. Otherwise the SQL refers to an undeclared variable.
                    if (firstValue == null)
                    {
                        //On utilise les Ordids
                        where = "join (Select traESB_S.control.value('.', 'int') as ORD_ID" + Environment.NewLine
                         + "From @Ids.nodes('/int') AS traESB_S(control)) ids on ids.ORD_ID = orders.ORD_ID";
                    }
                    else
                    {
                        //sinon on utilise le param ORD_ID
                        parametrs = "and orders.ORD_ID = @ORD_ID";
                    }

                    // Exactly one of where and parametrs is set: {42} gives "and orders.ORD_ID =
                    // @ORD_ID" with 42 bound, while {42, 43} gives the XML join and the @Ids list.
                    string req = GetOrdersQuery(ordStatusFilter, OrderProductionChangeFilter.None, expandMode, null, where, parametrs);
                    DbCommand cmdBase = cnxObject.GetCommand(req);
                    if (firstValue != null)
                    {
                        //si un seul ordre on lui mais un paramètre
                        cnxObject.AddIntParameter(cmdBase, "ORD_ID", firstValue.Value);
                    }
                    else
                    {
                        //sinon on ajoute le param spécifique pour le multiselect
                        var cnxObjectMssql = cnxObject as ConnectionMsSqlBase;
                        if (cnxObjectMssql != null)
                        {
                            cnxObjectMssql.AddIdListParameter(cmdBase, ordIds, "@Ids");
                        }
                        else
                        {
                            // Caught below like the other errors, so two or more ids on a
                            // connection that is not SQL Server yield null; a single id works on
                            // any connection.
                            throw new ArgumentOutOfRangeException("cnxObject");
                        }
                    }
                    dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                    return new Order_Table(dt);
                }
                else
                {
                    // A null or empty id set returns null rather than an empty table.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Retourne les orders et les odt lines suivant le trk passé dans un Order_Table pour la certification
        /// </summary>
        internal static Order_Table GetOrdersForCertificate(int cpyId, bool onlyMissingCertificate, ConnectionFlavorBase cnxObject = null)
        {
            Order_Table retour;
            DbCommand cmdBase;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            SP_DataTable dt = null;

            try
            {
                // At most 250 rows, newest order date first. Only orders with status from 20 up to
                // 59 that have a specification or a stock item are included.
                string req = "select top (250) vk.* from dbo.vk_order_ordt vk" + Environment.NewLine;
                // Each view row is joined to its detail line, and through it to the line's
                // specification and stock item; the left joins keep lines that have only one of
                // the two.
                req += "inner join ODT_ORDER_DETAIL odt on odt.odt_id = vk.orderDetail_odt_id" + Environment.NewLine;
                req += "left outer join SPE_SPECIFICATION spe on spe.spe_id = odt.spe_id" + Environment.NewLine;
                req += "left outer join STA_STOCK sta on sta.sta_id = odt.sta_id" + Environment.NewLine;
                req += "WHERE vk.ORDER_CPY_ID = @CPY_ID" + Environment.NewLine;

                if (onlyMissingCertificate)
                {
                    // With onlyMissingCertificate, a line qualifies when its linked specification
                    // or its linked stock item lacks a certificate number; without it, lines with
                    // and without certificates both come back.
                    req += "AND ((spe.spe_id is not null AND spe.SPE_CERTIFICATE_NUMBER is null) OR (sta.sta_id is not null and sta.STA_CERTIFICATE_NUMBER is null))" + Environment.NewLine;
                }

                req += "AND vk.ORDER_STATUS >= 20 AND vk.ORDER_STATUS < 60" + Environment.NewLine;
                req += "AND (spe.spe_id is not null or sta.sta_id is not null)" + Environment.NewLine;
                req += "and vk.ODT_LINE_STATE != 3" + Environment.NewLine;
                req += "ORDER BY vk.ORDER_DATE DESC" + Environment.NewLine;
                cmdBase = cnxObject.GetCommand(req);
                cnxObject.AddIntParameter(cmdBase, "CPY_ID", cpyId);
                // The rows come from vk_order_ordt joined per detail line rather than from
                // ORD_ORDER, and they are wrapped in Order_Table all the same.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                retour = new Order_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                retour = null;
            }
            return retour;
        }

        /// <summary>
        /// Returns, for the given orders, delivery numbers, a progress ratio or both; the two flags
        /// choose which parts of the SQL are built, and the whole text is assembled before a single
        /// command runs.
        /// </summary>
        public static Order_Table GetProgressPercentageDeliveryNumbersByIds(HashSet<int> ordIds, bool withProgressPercentage, bool withDeliveryNumbers, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable dt = null;

            try
            {
                // The query runs only for a non-empty id set with at least one flag on; otherwise
                // control skips to the final null.
                if (ordIds != null && ordIds.Any() && (withProgressPercentage || withDeliveryNumbers))
                {
                    string req = "";
                    if (withProgressPercentage)
                    {
                        // The alias of this cast expression is in the next statement. Keep the two
                        // parts in step when editing.
                        req += "select cast(ORD.ORD_ID as int) ";
                    }
                    else
                    {
                        req += "select PRGS.PRTERM ";
                    }
                    // Both flags lead to the same three columns, ORD_ID, DRN_NUMBERS and
                    // PROGRESS_PRCNTAGE. The missing ones are filled with null or .0, so
                    // Order_Table always gets the same shape.
                    req += $"as ORD_ID {(withDeliveryNumbers ? $", DRN_NUMBERS {Environment.NewLine}" : "")} " +
                        $" {(!withDeliveryNumbers ? $", null as DRN_NUMBERS {Environment.NewLine}" : "")} " +
                        $" {(withProgressPercentage ? $", PRGS.PROGRESS_PRCNTAGE" : "")} " +
                        $" {(!withProgressPercentage ? $", .0 as PROGRESS_PRCNTAGE" : "")} {Environment.NewLine}";

                    // ord_t holds one row per order and delivery number, taken only from lines
                    // whose tracked action has ACN_DELIVERY = 1. The cross apply rebuilds the list
                    // for each row: FOR XML PATH('') concatenates ";" plus each number, a null
                    // number adds nothing through ISNULL, and substring from position 2 drops the
                    // leading semicolon, so numbers A and B become "A;B".
                    if (withDeliveryNumbers)
                    {
                        req += "from (" + Environment.NewLine
                            + "select ORD_S.ORD_ID," + Environment.NewLine
                            + "	   DRN.DRN_NUMBER DRN_NUMBERS" + Environment.NewLine
                            + "	FROM ORD_ORDER ORD_S" + Environment.NewLine
                            + "	INNER JOIN ODT_ORDER_DETAIL ODT ON ODT.ORD_ID = ORD_S.ORD_ID" + Environment.NewLine
                            + "	INNER JOIN TRK_TRACKING TRK ON TRK.ACTION_TRK_ID = ODT.ACTION_TRK_ID" + Environment.NewLine
                            + "	INNER JOIN ACN_ACTION ACN ON TRK.ACN_ID = ACN.ACN_ID" + Environment.NewLine
                            + "	INNER JOIN ACN_ACTION ACNR ON ACNR.ACN_ID = TRK.REF_ACN_ID" + Environment.NewLine
                            + "	LEFT OUTER JOIN CPY_COMPANY CPY ON CPY.CPY_ID = ORD_S.CPY_ID" + Environment.NewLine
                            + "	LEFT OUTER JOIN PRJ_PROJECT PRJ ON PRJ.PRJ_ID = ORD_S.PRJ_ID" + Environment.NewLine
                            + "	LEFT OUTER JOIN COM_COMPANY SUP ON SUP.COM_ID = ODT.COM_ID_SUPPLIER" + Environment.NewLine
                            + "	LEFT OUTER JOIN SUP_SUPPLIER COMSUP ON COMSUP.COM_ID = SUP.COM_ID" + Environment.NewLine
                            + "	LEFT OUTER JOIN CNT_CONTACT COMSUPCNT ON COMSUPCNT.CNT_ID = SUP.CNT_ID" + Environment.NewLine
                            + "	LEFT OUTER JOIN COM_COMPANY CPYT ON CPYT.COM_ID = ODT.COM_ID_THIRD" + Environment.NewLine
                            + "	where ACN.ACN_DELIVERY = 1 " + Environment.NewLine
                            + "	AND ODT.ODT_LINE_STATE != 3" + Environment.NewLine
                            + ") ord_t" + Environment.NewLine
                            + "cross apply(select substring((SELECT ISNULL(';' + DRN_NUMBERS, '') " + Environment.NewLine
                            + "	      from ord_t ord2" + Environment.NewLine
                            + "		  where ord2.ord_id = ord_t.ord_id" + Environment.NewLine
                            + "		  for xml path('')" + Environment.NewLine
                            + "),2,200000)) out (DRN_NUMBERS)" + Environment.NewLine;
                    }
                    else
                    {
                        req += "from ORD_ORDER ORD" + Environment.NewLine;
                    }
                    // PRGS is grouped by order and by detail line, so each of its rows carries the
                    // ratio of one line, and an order with several such lines matches several PRGS
                    // rows.
                    if (withProgressPercentage)
                    {
                        // The progress is the sum of TEC_QUANTITY over the sum of
                        // TRK_TOTAL_QUANTITY, rounded to 2 decimals. For example, 30 over 120
                        // gives 0.25.
                        req += "LEFT OUTER JOIN" + Environment.NewLine
                            + "(SELECT CONVERT(NUMERIC(10, 0), DATEDIFF(s, '0:00:00', '00:00:' + SUM(CONVERT(varchar(2), RIGHT('00'+ODT.ODT_DURATION,2))) - CONVERT(varchar(2), SUM((LEFT('00'+ODT.ODT_DURATION,2)))*60)))AS ODT_DURATION_S, " + Environment.NewLine
                            + "SUM(CONVERT(NUMERIC(10, 0), (((LEFT('00'+ODT.ODT_DURATION,2)*60)*60) + ((60-RIGHT(ODT.ODT_DURATION,2))*60))) - DATEDIFF(s, '0:00:00', '00:00:' + CONVERT(varchar(2), RIGHT('00'+ODT.ODT_DURATION,2)))) AS ODT_DURATION_H, ODT.ORD_ID AS ORDID," + Environment.NewLine
                            + "    round(sum(isnull(ODT.TEC_QUANTITY,0)) / SUM(TRK.TRK_TOTAL_QUANTITY),2) as PROGRESS_PRCNTAGE," + Environment.NewLine
                            + "	ODT.ODT_ID " + Environment.NewLine
                            + "    FROM TRK_TRACKING TRK" + Environment.NewLine
                            + "    INNER JOIN ODT_ORDER_DETAIL ODT ON ODT.ACTION_TRK_ID = TRK.ACTION_TRK_ID " + Environment.NewLine
                            + "    INNER JOIN ORD_ORDER ORD_TKT ON ORD_TKT.ORD_ID = ODT.ORD_ID" + Environment.NewLine
                            + "    WHERE REF_ACN_ID = -67" + Environment.NewLine
                            + "     AND ODT.ODT_LINE_STATE != 3" + Environment.NewLine
                            + "    GROUP BY ODT.ORD_ID, ODT.ODT_ID) PRGS on prgs.ORDID = ORD.ORD_ID" + Environment.NewLine;
                    }
                    // staInfos aggregates stock-link rows per ORD_ID, reading the source stock's
                    // complete quantity and falling back to the destination stock's when the
                    // source has none; only orders listed as REF_ID in TRK_TRACKING rows with
                    // REF_TYPE_ID 1 and both validity flags at 0 are considered.
                    string staInfos = $"( select  ORD_ID" + Environment.NewLine
                        + "                          ,round(SUM(ISNULL(incom.STA_COMPLETE_QUANTITY,inter.STA_COMPLETE_QUANTITY)*100),2) as prgPercent1" + Environment.NewLine
                        + "                          ,SUM(case when ISNULL(incom.STA_COMPLETE_QUANTITY,inter.STA_COMPLETE_QUANTITY) IS NULL THEN 1 else 0 END) AS prgNull1" + Environment.NewLine
                        + "						  ,count(*) as nbLigne1" + Environment.NewLine
                        + "					from STA_STOCK_LINK pivot" + Environment.NewLine
                        + "                    left outer join STA_STOCK incom on pivot.STA_ID_SOURCE=incom.STA_ID" + Environment.NewLine
                        + "                    left outer join STA_STOCK inter on pivot.STA_ID_DEST=inter.STA_ID" + Environment.NewLine
                        + "					where (incom.STA_COMPLETE_QUANTITY is not null" + Environment.NewLine
                        + "						or inter.STA_COMPLETE_QUANTITY is not null)" + Environment.NewLine
                        + "					and pivot.ORD_ID in (select REF_ID from TRK_TRACKING where REF_TYPE_ID=1 and REF_ACN_ID=-67 and NO_LONGER_VALID=0 and NO_ACTIVE_FOLLOWING=0)" + Environment.NewLine
                        + "					group by ORD_ID" + Environment.NewLine
                        + ") vk on vk.ORD_ID=ord.ORD_ID" + Environment.NewLine;
                    // CROSS APPLY drops every order that has no matching stock-link row, even when
                    // progress or delivery data exists for it.
                    req += $"cross apply {staInfos}" + Environment.NewLine
                        + "where 1 = 1" + Environment.NewLine;
                    // The id filter always reads the XML @Ids list, even for a single id, so every
                    // call needs a SQL Server connection; with any other type the throw below is
                    // caught and null comes back.
                    req += $"and ord.ord_id IN (Select traESB_S.control.value('.', 'int') as ORD_ID" + Environment.NewLine
                         + "From @Ids.nodes('/int') AS traESB_S(control))" + Environment.NewLine;
                    var cmdBase = cnxObject.GetCommand(req);
                    var cnxObjectMssql = cnxObject as ConnectionMsSqlBase;
                    if (cnxObjectMssql != null)
                    {
                        cnxObjectMssql.AddIdListParameter(cmdBase, ordIds, "@Ids");
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("cnxObject");
                    }
                    dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);

                    return new Order_Table(dt);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            // An empty id set, both flags off or an error all give null.
            return null;
        }

        /// <summary>
        /// Looks orders up by their numbers grouped under company ids;
        /// GetFirstKeyItemFromDictionary reduces the dictionary to the values used below, and one
        /// uniqueKeyCount test picks both the SQL text and the parameters.
        /// </summary>
        public static Order_Table GetByNumbers(Dictionary<int, HashSet<string>> orderNumbers, OrderExpandMode expandMode, ConnectionFlavorBase cnxObject = null)
        {
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                (int length, int uniqueKeyCount, int uniquekey, string prefix, HashSet<string> suffixes, List<TabGenericStringString> firstKeyGenericItemList) = NormeLin.Base.Stock.Helper.GetFirstKeyItemFromDictionary(orderNumbers);
                // A length of 0 skips the query and the shared adapter, and the method ends with
                // null.
                if (length != 0)
                {
                    string condition;
                    // One company key: the numbers are matched inside @CPY_ID, with str1 as
                    // ORD_NUMBER and str2 as ORD_AUTO_NUMBER.
                    if (uniqueKeyCount == 1)
                    {
                        condition = "join @generic_Tab sub on orders.ORD_NUMBER = sub.str1";
                        condition += Environment.NewLine + "			and orders.ORD_AUTO_NUMBER = sub.str2";
                        condition += Environment.NewLine + "            and orders.CPY_ID = @CPY_ID";
                        //Nécessaire notament si l'order est importé via le excel lu par erp plm, sinon on a pas un ord_auto_number
                        condition += Environment.NewLine + "         	or (sub.str2 is null and sub.str1 = orders.ord_NUMBER and orders.CPY_ID = @CPY_ID)" + Environment.NewLine;
                    }
                    else
                    {
                        // Several company keys: each row of @generic_Tab holds an auto number in
                        // str1 and a company id in str2.
                        condition = "join @generic_Tab sub on sub.str1 = orders.ORD_AUTO_NUMBER";
                        // When the item count differs from the key count, the same auto number
                        // appears under more than one company, so the company id must match too.
                        if (length != orderNumbers.Count)
                        {
                            //Plusieurs ordres avec un seul et même auto number -> on prends en plus cpyid
                            condition += Environment.NewLine + "        and sub.str2 = orders.CPY_ID";
                        }
                    }

                    // No status or production filter is applied, so orders of every status come
                    // back; the condition is a join, which GetOrdersQuery places before WHERE.
                    string req = GetOrdersQuery(OrderStatusFilter.None, OrderProductionChangeFilter.None, expandMode, null, condition, null);

                    DbCommand cmdBase = cnxObject.GetCommand(req);

                    var cnxObjectMssql = cnxObject as ConnectionMsSqlBase;
                    if (cnxObjectMssql != null)
                    {
                        // The parameter kind must follow the same uniqueKeyCount branch as the
                        // join text above, or the columns of @generic_Tab will not line up.
                        if (uniqueKeyCount == 1)
                        {
                            // @CPY_ID receives uniquekey, the single company key, and @generic_Tab
                            // receives the suffix strings.
                            cnxObjectMssql.AddIntParameter(cmdBase, "CPY_ID", uniquekey);
                            cnxObjectMssql.AddStringListParameter(cmdBase, "generic_Tab", suffixes);
                        }
                        else
                        {
                            // Each item of firstKeyGenericItemList becomes a row of @generic_Tab
                            // carrying its own str1 and str2 values.
                            cnxObjectMssql.AddGenericListParameter(cmdBase, "generic_Tab", firstKeyGenericItemList);
                        }
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("cnxObject");
                    }
                    dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt);
                    return new Order_Table(dt);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return null;
        }
        /// <summary>
        /// Retourne les enregistrement pour stock WH
        /// </summary>
        public static Order_Table GetForDashboard(int companyId, DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmdBase;
            if (cnxObject == null)
            {
                // This method uses PlmMain by default, unlike the rest of the class, and rethrows
                // after logging.
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable dt = null;
            try
            {
                // Positive statuses are filtered by delivery date and negative ones by start date.
                // Only the date part of the bounds is used, and both ends are included.
                string req = "select * from vm_DashboardOrderCost " +
                    "where ((OrderStatus >= 4 and ORD_DELIVERY_DATE >= @StartDate and ORD_DELIVERY_DATE <= @EndDate) " +
                    "or (OrderStatus <= -4 and ORD_START_DATE >= @StartDate and ORD_START_DATE <= @EndDate))" + Environment.NewLine
                    + $" {(companyId > 0 ? "and CPY_CUSTOMER = @CompanyId" : "")} ";
                cmdBase = cnxObject.GetCommand(req);
                cnxObject.AddDateParameter(cmdBase, "StartDate", startDate.Date);
                cnxObject.AddDateParameter(cmdBase, "EndDate", endDate.Date);
                // CompanyId is declared only when companyId is positive, matching the clause added
                // to the text; zero or less returns rows of all companies.
                if (companyId > 0)
                {
                    cnxObject.AddIntParameter(cmdBase, "CompanyId", companyId);
                }
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt, false);
                return new Order_Table(dt);

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                throw ex;
            }

        }

        public static Order_Table GetByDetailIds(HashSet<int> odtIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable dt = null;
            try
            {
                if (odtIds != null && odtIds.Any())
                {
                    // As in GetOrdersByIds, one id goes as a plain int parameter on any
                    // connection, while two or more use the XML @Ids list and need SQL Server; the
                    // SQL text and the parameter are chosen by the same test.
                    int? firstValue = odtIds.Count == 1 ? odtIds.First() : (int?)null;
                    // The query starts from the detail table, so an order comes back once for each
                    // of its detail ids in the set: two detail ids of the same order give that
                    // order twice.
                    string req = "select ORD.* from ODT_ORDER_DETAIL ODT" + Environment.NewLine
                        + "join ORD_ORDER ORD on ORD.ORD_ID = ODT.ORD_ID" + Environment.NewLine;
                    if (firstValue == null)
                    {
                        req += "where ODT.ODT_ID in (Select odt_S.control.value('.', 'int') as ODT_ID" + Environment.NewLine
                        + "From @Ids.nodes('/int') AS odt_S(control))";
                    }
                    else
                    {
                        req += "where ODT.ODT_ID = @ODT_ID";
                    }
                    DbCommand cmd = cnxObject.GetCommand(req);
                    if (firstValue != null)
                    {
                        cnxObject.AddIntParameter(cmd, "ODT_ID", firstValue.Value);
                    }
                    else
                    {
                        var cnxObjectMssql = cnxObject as ConnectionMsSqlBase;
                        if (cnxObjectMssql != null)
                        {
                            cnxObjectMssql.AddIdListParameter(cmd, odtIds, "@Ids");
                        }
                        else
                        {
                            // This throw is inside the try, so it ends as a logged null result.
                            throw new ArgumentOutOfRangeException("cnxObject");
                        }
                    }

                    dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
                    return new Order_Table(dt);
                }
                // A null or empty set returns null without reaching the database or changing the
                // shared adapter.
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Finds orders of one company whose detail lines use one of the given stock items with an
        /// exact stock length and width, and whose start date lies in the given range; the shape of
        /// the stock filter depends on the size of staIds.
        /// </summary>
        public static Order_Table GetOrdersForStockToTerm(int cpyId, HashSet<int> staIds, DateTime startDate, DateTime endDate, double length, double width, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmdBase;
            ConnectionMsSqlBase cnxObjectMssql;
            SP_DataTable dt = null;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // The interpolated text holds one of two stock filters, an XML join followed by "WHERE
            // 1 = 1" for two or more ids, or a WHERE on @StaId for one, so the fixed "and" clauses
            // after them follow a WHERE in both cases; a null staIds throws at the first Count.
            string req = $@"SELECT ORD.* FROM ORD_ORDER ORD
                INNER JOIN ODT_ORDER_DETAIL ODT ON ODT.ORD_ID = ORD.ORD_ID
                {(staIds.Count > 1 ? "INNER JOIN (Select traESB_S.control.value('.', 'int') as STA_ID From @staIds.nodes('/int') AS traESB_S(control)) x ON x.STA_ID = ODT.STA_ID WHERE 1 = 1" : "")}
                {(staIds.Count == 1 ? "WHERE ODT.STA_ID = @StaId " : "")} 
                and ORD.CPY_ID = @CpyId 
                and ORD.ORD_START_DATE >= @startDate and ORD.ORD_START_DATE < @endDate
                and ODT.ODT_STOCK_LENGTH = @length and ODT.ODT_STOCK_WIDTH = @width";
            cmdBase = cnxObject.GetCommand(req);
            cnxObject.AddIntParameter(cmdBase, "CpyId", cpyId);
            // The parameters follow the same Count tests as the text: StaId for one id here, the
            // XML @staIds list for more further down.
            if (staIds.Count == 1)
            {
                cnxObject.AddIntParameter(cmdBase, "StaId", staIds.First());
            }
            // These bounds keep their time of day: the range includes startDate and excludes
            // endDate, so an order starting exactly at endDate is left out.
            cnxObject.AddDateParameter(cmdBase, "startDate", startDate);
            cnxObject.AddDateParameter(cmdBase, "endDate", endDate);
            // Length and width are compared with = against the stored values, so only exact
            // matches count.
            cnxObject.AddDoubleParameter(cmdBase, "length", length);
            cnxObject.AddDoubleParameter(cmdBase, "width", width);
            if (staIds.Count > 1)
            {
                cnxObjectMssql = cnxObject as ConnectionMsSqlBase;
                if (cnxObjectMssql != null)
                {
                    cnxObjectMssql.AddIdListParameter(cmdBase, staIds, "@staIds");
                }
                else
                {
                    throw new ArgumentOutOfRangeException("cnxObject");
                }
            }
            // No try block here, so errors reach the caller.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt, false, false);
            return new Order_Table(dt);
        }

        //Enregistrement des modifications
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // SP_Order_Delete runs through the connection's DeleteAll, and the shared adapter is
            // left as it was.
            cnxObject.DeleteAll("SP_Order_Delete");
        }

        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // The count comes from SP_Order_NbRecords, not from any table already loaded in
            // memory.
            return cnxObject.GetRowCount("SP_Order_NbRecords");
        }

        public static void Save(Order_Table tblOrder, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // tblOrder is passed together with the shared adapter; which rows are written, and
            // how, is decided by SaveTable and that adapter's commands.
            cnxObject.SaveTable(dataAdapter, tblOrder);
        }

        /// <summary>
        /// Supprime des enregistrements Order avec les Ids passés dans un Order_Table (cnxObject pour gerer les transactions)
        /// </summary>
        public static int DeleteByIds(HashSet<int> orderIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            if (orderIds != null)
            {
                if (orderIds.Any())
                {
                    if (cnxObject is ConnectionMsSqlBase cnxObjectMssql)
                    {
                        // The ids go to SP_Order_DeleteFromIds as an array under the name Ids, and
                        // the method returns the integer that DeleteByIds reports.
                        return cnxObjectMssql.DeleteByIds("SP_Order_DeleteFromIds", "Ids", orderIds.ToArray());
                    }
                    throw new ArgumentOutOfRangeException("cnxObject");
                }
            }
            // A null or empty set throws here, as does a connection that is not SQL Server.
            throw new ArgumentOutOfRangeException("orderIds");
        }

        /// <summary>
        /// Refreshes order-level fields from the detail lines as they are in the database when it
        /// runs; nothing is read back into memory.
        /// </summary>
        public static void UpdateOrderFromDetails(HashSet<int> ordIds, bool isValuationEnabled, bool isApprovalEnabled, ConnectionFlavorBase cnxObject = null)
        {
            string req;
            DbCommand cmd;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            try
            {
                // A null or empty set does nothing and raises nothing.
                if (ordIds != null && ordIds.Any())
                {
                    // The single-id test drives three places that must agree: the XML join or the
                    // @ordId filter in the text, and which of the two parameters is added below.
                    int? firstValue = ordIds.Count == 1 ? ordIds.First() : (int?)null;
                    // Stamps the edit date and editor on each listed order and, when enabled,
                    // copies statuses derived from its lines, counting only lines whose state is
                    // not 3. Valuation takes the highest line value. Approval takes the common
                    // value when all lines agree, else @OrdApprovalStatus: lines at 2 and 2 give
                    // 2, lines at 1 and 2 give 0. Orders with no counted lines are absent from tt,
                    // so the inner join leaves them untouched, edit date included.
                    req = "UPDATE ORD SET ORD.ORD_LAST_EDIT_DATE = @OrdLastEditDate, ORD.ORD_LAST_EDIT_PERSON_ID = @OrdLastPersonId" + Environment.NewLine +
                    $"{(isValuationEnabled ? ", ORD.ORD_VALUATION_STATUS = tt.MaxValuationStatus" + Environment.NewLine : "")}" +
                    $"{(isApprovalEnabled ? ", ORD.ORD_APPROVAL_STATUS = CASE WHEN tt.MinApprovalStatus = tt.MaxApprovalStatus THEN tt.MaxApprovalStatus ELSE @OrdApprovalStatus END" + Environment.NewLine : "")}" +
                    " FROM ORD_ORDER ORD INNER JOIN ( " + Environment.NewLine +
                    "SELECT ODT.ORD_ID, max(ODT.ODT_APPROVAL_STATUS) as MaxApprovalStatus, min(ODT.ODT_APPROVAL_STATUS) as MinApprovalStatus" + Environment.NewLine +
                    $"{(isValuationEnabled ? ", max(ODT.ODT_VALUATION_STATUS) as MaxValuationStatus" + Environment.NewLine : "")}" +
                    "FROM ODT_ORDER_DETAIL ODT" + Environment.NewLine +
                    $"{(firstValue == null ? "INNER JOIN (Select traESB_S.control.value('.', 'int') as ORD_ID From @Ids.nodes('/int') AS traESB_S(control)) ids on ids.ORD_ID = ODT.ORD_ID" + Environment.NewLine : "")}" +
                    "WHERE ODT.ODT_LINE_STATE != 3" + Environment.NewLine +
                    $"{(firstValue != null ? "AND ODT.ORD_ID = @ordId" + Environment.NewLine : "")}" +
                    "group by ODT.ORD_ID) tt on tt.ORD_ID = ORD.ORD_ID";

                    cmd = cnxObject.GetCommand(req);
                    if (firstValue != null)
                    {
                        cnxObject.AddIntParameter(cmd, "ordId", firstValue.Value);
                    }
                    else
                    {
                        var cnxObjectMssql = cnxObject as ConnectionMsSqlBase;
                        if (cnxObjectMssql != null)
                        {
                            cnxObjectMssql.AddIdListParameter(cmd, ordIds, "@Ids");
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("cnxObject");
                        }
                    }
                    // @OrdApprovalStatus is declared only when the approval branch that uses it is
                    // in the SQL.
                    if (isApprovalEnabled)
                    {
                        // 0 is the value written when the lines disagree on their approval status.
                        cnxObject.AddIntParameter(cmd, "OrdApprovalStatus", 0);
                    }
                    // DateTime.Now is the local time of the running process;
                    // CloseOrderDetailStatus stamps its edit date the same way.
                    cnxObject.AddDateTimeParameter(cmd, "OrdLastEditDate", DateTime.Now);
                    // The editor defaults to the current user id. A parametered connection
                    // replaces it with its user id, even when that is 0.
                    int? lastPersonId = CurrentUser.ID > 0 ? (int?)CurrentUser.ID : (int?)null;
                    if (cnxObject is ParametredConnectionMsSql parametredCnx)
                    {
                        lastPersonId = parametredCnx.UsrId;
                    }
                    cnxObject.AddIntParameter(cmd, "OrdLastPersonId", lastPersonId);

                    // The update runs directly on the command with no adapter involved, so the
                    // shared adapter keeps its value.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller cannot tell whether the update
                // ran.
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Closes the given detail lines of one order, and the order as well when canCloseOrder is
        /// set, through stored procedures, then returns the table they produce; there is no try
        /// block, so failures reach the caller.
        /// </summary>
        public static DataTable CloseOrderDetailStatus(int ordId, HashSet<int> orderDetailIds, int? empId, bool canCloseOrder, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmdBase;
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            string reqSP = "SP_Order_Detail_CloseStatusByIds";
            if (canCloseOrder)
            {
                // With canCloseOrder, the order-level procedure is added after the line procedure,
                // so the lines are closed before the order is.
                reqSP += ", SP_Order_CloseStatusById";
            }
            // DBNull.Value is the starting value, the standard ADO.NET form of a database null, so
            // the parameter carries a null when no user id is found.
            object userId = DBNull.Value;
            // The editor is the current user, replaced by a positive UsrId from a parametered
            // connection, and DBNull when neither applies.
            if ((CurrentUser.ID > 0))
            {
                userId = CurrentUser.ID;
            }
            // The double negation is a type test, so the block runs only for a
            // ParametredConnectionMsSql; unlike UpdateOrderFromDetails, a UsrId of 0 or less keeps
            // the current user.
            if (!((cnxObject as ParametredConnectionMsSql) == null))
            {
                int usrId = ((ParametredConnectionMsSql)cnxObject).UsrId;
                if (usrId > 0)
                {
                    userId = usrId;
                }
            }
            cmdBase = cnxObject.GetCommand(reqSP);
            cnxObject.AddIntParameter(cmdBase, "@OrdId", ordId);
            cnxObject.AddIntParameter(cmdBase, "@OrdEmpId", empId);
            // The Closed values of the order status and of the line state are passed as integers.
            cnxObject.AddIntParameter(cmdBase, "@OrdStatus", (int)OrderStatusValue.Closed);
            cnxObject.AddIntParameter(cmdBase, "@OdtLineState", (int)OrderDetailLineState.Closed);
            // Milliseconds are removed from the close date. The last edit date keeps them.
            cnxObject.AddDateTimeParameter(cmdBase, "@OrdCloseDate", DateTime.Now.RemoveMs());
            cnxObject.AddDateTimeParameter(cmdBase, "@OrdLastEditDate", DateTime.Now);
            cnxObject.AddParameter(cmdBase, "@OrdLastEditPersonId", userId);
            ConnectionMsSqlBase cnxObjectMssql = cnxObject as ConnectionMsSqlBase;
            // Any connection type other than SQL Server throws here, outside any try, so the
            // caller sees ArgumentOutOfRangeException.
            if (cnxObjectMssql != null)
            {
                // orderDetailIds is copied into a new set, so a null value throws here.
                cnxObjectMssql.AddIdListParameter(cmdBase, new HashSet<int>(orderDetailIds), "@Ids");
            }
            else
            {
                throw new ArgumentOutOfRangeException("cnxObject");
            }
            SP_DataTable dt = null;
            // The shared adapter is replaced by the one from this procedure call, so a Save after
            // this method writes through that adapter.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt, false, false);
            return dt;
        }

        /// <summary>
        /// Has no try block, so query errors reach the caller; GetOrderAutoNumber, which calls it,
        /// logs them.
        /// </summary>
        public static int GetNextOrderNumber(int cpyId, int year, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            // cpyId and year are integers formatted into the text rather than sent as parameters,
            // and every SELECT below repeats this same filter.
            string yearfilter = string.Format("and cpy_id = {0}", cpyId);
            // A year of 2000 or less, including the 0 passed when the prefix has no year token,
            // numbers across all years.
            if (year > 2000)
            {
                yearfilter += string.Format(" and year(ord_edition_date) = {0}", year);
            }

            // The next number is the highest ORD_NUMBER below 20000 plus one, within the company
            // and, if a year is given, within that year. For example, with 5, 6 and 7 the result
            // is 8.
            string text = "declare @nextNumber int" + Environment.NewLine +
                            "select @nextNumber = max(ORD_NUMBER) + 1 from ORD_ORDER where ORD_NUMBER is not null and ORD_NUMBER < 20000 " + yearfilter + Environment.NewLine +
                            "if (@nextNumber is null) " +
                            "select @nextNumber = min(t1.ORD_NUMBER) + 1 " +
                            "from ORD_ORDER t1 " +
                            "where t1.ORD_NUMBER is not null and t1.ORD_NUMBER > 0 and t1.ORD_NUMBER < 20000 " + yearfilter + " " +
                            "and not exists (select 1 from ORD_ORDER t2 where t2.ORD_NUMBER = t1.ORD_NUMBER + 1 " + yearfilter + ")" + Environment.NewLine +
                            "select @nextNumber";

            // The batch declares a variable, computes it and selects it, so ExecuteScalar reads
            // that last single value. Numbers of 20000 or more are ignored: existing numbers 5 and
            // 25000 give 6. The number is only read, nothing is reserved, so two calls before
            // either order is saved return the same value.
            DbCommand cmdBase = cnxObject.GetCommand(text);
            // A null result, such as when the company has no orders yet, becomes 1.
            return cmdBase.ExecuteScalar().ToInt32(1);
        }

        /// <summary>
        /// Builds the next auto number for a company from its prefix template and the order date;
        /// an empty string means no template or a caught failure.
        /// </summary>
        public static string GetOrderAutoNumber(int cpyId, DateTime orderDate, ConnectionFlavorBase cnxObject = null)
        {
            string req;
            DbCommand cmdBase;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            string strRetour = string.Empty;
            try
            {
                SP_DataTable dtTemp = null;

                // The company's prefix template decides both whether an auto number is made and
                // whether numbering is counted per year.
                req = "SELECT CPY_PREFIX_AUTONUMBER FROM CPY_COMPANY WHERE CPY_ID = @CPY_ID";

                cmdBase = cnxObject.GetCommand(req);

                cnxObject.AddIntParameter(cmdBase, "CPY_ID", cpyId);

                // This read replaces the shared adapter, and the nested GetNextOrderNumber call
                // does not change it.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dtTemp, false, false);

                if (dtTemp != null && dtTemp.Rows.Count > 0)
                {
                    string temp = dtTemp.Rows[0]["CPY_PREFIX_AUTONUMBER"].ToStringValue();
                    // A null, empty or blank prefix leaves the result as string.Empty without
                    // computing a number.
                    if (!string.IsNullOrWhiteSpace(temp))
                    {
                        int filterYear = 0;
                        // When the prefix contains {yyyy}, numbering restarts every year, counted
                        // by edition year.
                        if (temp.IndexOf("{yyyy}") >= 0)
                        {
                            filterYear = orderDate.Year;
                        }
                        int nextOrderNumber = GetNextOrderNumber(cpyId, filterYear, cnxObject);
                        // The template, the next number and the order date go to
                        // Helper.GetAutoNumber, whose return value becomes the result.
                        strRetour = NormeLin.Base.Stock.Helper.GetAutoNumber(temp, nextOrderNumber, orderDate);

                    }

                }
            }
            catch (LogicException ex)
            {
                // A LogicException is logged and rethrown to the caller; any other exception is
                // logged and the empty string is returned.
                Log.WriteLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return strRetour;
        }

        /// <summary>
        /// The second argument, true, turns any direct call to this method into a compile error.
        /// </summary>
        [Obsolete("Ceci est un test", true)]
        public static string GetAutoOrderNumberFromParam(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmdBase;
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }
            string strRetour = string.Empty;
            try
            {
                string req;
                SP_DataTable dtTemp = null;
                req = "SP_Order_SelectAutoNumber";
                // The procedure depends on the connection type: a ParametredConnectionMsSql uses
                // SP_Order_SelectAutoNumber, any other type uses
                // SP_Order_SelectAutoNumberNoUserId.
                if (cnxObject as ParametredConnectionMsSql == null)
                {
                    req = "SP_Order_SelectAutoNumberNoUserId";
                }
                cmdBase = cnxObject.GetCommand(req);
                cnxObject.AddDateTimeParameter(cmdBase, "Now", DateTime.Now);
                // The test is on CurrentCompany.ID, not on cpyId: when no current company is set,
                // CpyId goes as null whatever cpyId holds.
                if (CurrentCompany.ID > 0)
                {
                    cnxObject.AddIntParameter(cmdBase, "CpyId", cpyId);
                }
                else
                {
                    cnxObject.AddIntParameter(cmdBase, "CpyId", (int?)null);
                }
                int? usrId;
                if (cnxObject as ParametredConnectionMsSql == null)
                {
                    usrId = (int?)null;
                }
                else
                {
                    usrId = ((ParametredConnectionMsSql)cnxObject).UsrId;
                }
                // UsrId is sent to both procedures, as null when the connection is not
                // parametered.
                cnxObject.AddIntParameter(cmdBase, "UsrId", usrId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dtTemp, false, false);
                if (dtTemp != null && dtTemp.Rows.Count > 0)
                {
                    // The template comes from TUA_VALUE and the number from ORD_NUMBER of the
                    // first row, and the date used is the current time, not an order date.
                    string temp = dtTemp.Rows[0]["TUA_VALUE"].ToStringValue();
                    int nextOrderNumber = dtTemp.Rows[0]["ORD_NUMBER"].ToInt32();
                    strRetour = NormeLin.Base.Stock.Helper.GetAutoNumber(temp, nextOrderNumber, DateTime.Now);
                }
            }
            catch (LogicException ex)
            {
                Log.WriteLog(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return strRetour;
        }

        /// <summary>
        /// Reads a single value with ExecuteScalar; there is no try block, so database errors reach
        /// the caller.
        /// </summary>
        public static int GetCompanyId(int ordId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // The company is taken from the order first, then from the supplier-site address, then
            // from the supplier company address. The result is 0 when none is found.
            string req = "select isnull(cpy.cpy_id,isnull(sap2.cpy_id,sap1.cpy_id)) as cpy_id" + Environment.NewLine;
            req += "from ord_order ORD" + Environment.NewLine;
            req += "left outer join cpy_company cpy on cpy.cpy_id = ord.cpy_id" + Environment.NewLine;
            // Every join is a left outer join, so an order whose supplier links are missing still
            // produces a result, with nulls in those columns.
            req += "left outer join supSite_Address suppcy on suppCpy.SuppCpy_ID = ord.suppCpy_id" + Environment.NewLine;
            req += "left outer join sap_supplier_address sap1 on sap1.sap_id = suppcy.sap_id" + Environment.NewLine;
            req += "left outer join sites_address suppcom on suppcom.COMSITE_ID = ord.COMSITE_ID_SUPPLIER" + Environment.NewLine;
            req += "left outer join sap_supplier_address sap2 on sap2.sap_id = suppcom.sap_id" + Environment.NewLine;
            req += "where ord.ORD_ID = @ordId";
            DbCommand cmdBase = cnxObject.GetCommand(req);
            cnxObject.AddIntParameter(cmdBase, "ordId", ordId);
            return cmdBase.ExecuteScalar().ToInt32(0);
        }

        /// <summary>
        /// Returns the pair (supplier orders, customer orders) from two separate count queries run
        /// one after the other on the same connection.
        /// </summary>
        public static (double, double) GetOrdersIndicator(int companyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            double nbSuppOrder = 0;
            double nbCustOrder = 0;
            try
            {
                SP_DataTable dt = null;
                // Both queries alias their count as nbOrder, so one column name reads either
                // result.
                string colAs = "nbOrder";
                // The first count covers supplier orders, where status 11 counts only when the
                // supplier belongs to the same company. The second covers customer orders, where
                // status 11 counts only when it does not.
                string req = $"select count(*) as {colAs}	from ORD_ORDER ord" + Environment.NewLine
                    + "left outer join cpy_company cpy1 on cpy1.COM_ID_SUPPLIER = ord.SUP_ID and cpy1.CPY_ID = ord.CPY_ID" + Environment.NewLine
                    + "where ord.IS_SUPPLIER_ORD = @isSupplierOrd  and ((ord.ORD_STATUS = 10 or (ord.ORD_STATUS = 11 and cpy1.COM_ID_SUPPLIER is not null)))" + Environment.NewLine
                    + $"{(companyId > 0 ? "and ord.CPY_ID = @companyId" : "")} ";
                DbCommand cmdBase = cnxObject.GetCommand(req);
                // IS_SUPPLIER_ORD is 1 for the first count and 0 for the second; apart from that,
                // the two queries differ only in the null test on cpy1.
                cnxObject.AddIntParameter(cmdBase, "isSupplierOrd", 1);
                // @companyId is declared only together with its clause; the default of -1, or any
                // value below 1, counts orders of all companies.
                if (companyId > 0)
                {
                    cnxObject.AddIntParameter(cmdBase, "companyId", companyId);
                }
                // Each count query replaces the shared adapter in turn.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt, false, false);
                if (dt != null && dt.Rows.Count > 0)
                {
                    nbSuppOrder = dt.Rows[0][colAs].ToDouble();
                }
                // The second query reuses dt and cmdBase; for example, 3 matching supplier orders
                // and 5 matching customer orders make the method return (3, 5).
                req = $"select count(*) as {colAs}	from ORD_ORDER ord" + Environment.NewLine
                    + "left outer join cpy_company cpy1 on cpy1.COM_ID_SUPPLIER = ord.SUP_ID and cpy1.CPY_ID = ord.CPY_ID" + Environment.NewLine
                    + "where ord.IS_SUPPLIER_ORD = @isSupplierOrd  and ((ord.ORD_STATUS = 10 or (ord.ORD_STATUS = 11 and cpy1.COM_ID_SUPPLIER is null)))" + Environment.NewLine
                    + $"{(companyId > 0 ? "and ord.CPY_ID = @companyId" : "")} ";
                cmdBase = cnxObject.GetCommand(req);
                cnxObject.AddIntParameter(cmdBase, "isSupplierOrd", 0);
                if (companyId > 0)
                {
                    cnxObject.AddIntParameter(cmdBase, "companyId", companyId);
                }
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt, false, false);
                if (dt != null && dt.Rows.Count > 0)
                {
                    nbCustOrder = dt.Rows[0][colAs].ToDouble();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            // On error, whatever counts were already read are returned, with 0 for the rest.
            return (nbSuppOrder, nbCustOrder);
        }

        /// <summary>
        /// Counts the orders that have at least one detail line in the Modified state, for one
        /// company when companyId is positive and for all companies otherwise.
        /// </summary>
        public static int GetOrdersChangedByProductionIndicator(int companyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            int count = 0;
            try
            {
                SP_DataTable dt = null;
                string colAs = "countOrderWithStatusChange";
                string req = $"select count(distinct ORD_ID) as {colAs}	from vk_order_ordt" + Environment.NewLine
                    + "where ODT_LINE_STATE = @lineStateModified" + Environment.NewLine
                    + $"{(companyId > 0 ? "and CPY_ID = @CpyId" : "")} ";
                var cmdBase = cnxObject.GetCommand(req);
                // The line state is compared with the integer value of
                // OrderDetailLineState.Modified.
                cnxObject.AddIntParameter(cmdBase, "lineStateModified", (int)OrderDetailLineState.Modified);
                if (companyId > 0)
                {
                    cnxObject.AddIntParameter(cmdBase, "CpyId", companyId);
                }
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmdBase, ref dt, false, false);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Orders are counted once each, however many of their lines are in the
                    // Modified state.
                    count = dt.Rows[0][colAs].ToInt32(0);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and the count stays 0, the same value as when no order has a
                // changed line.
                Log.WriteLog(ex);
            }
            return count;
        }

        #region private functions       

        /// <summary>
        /// Only returns SQL text, without running it, for a caller to execute; the text lists the
        /// stock rows linked as destinations from the source stock staId under the tracking
        /// conditions below.
        /// </summary>
        public static string GetLockRequestFromStaId(int staId)
        {
            // NOCOUNT keeps row-count messages out of the result when this text is run as a batch.
            string req = string.Empty + "SET NOCOUNT ON" + Environment.NewLine;
            req += "Declare @action_id_sent int = -66 " + Environment.NewLine;
            req += "Declare @action_id_expected int = -65 " + Environment.NewLine;
            // The semicolon before WITH ends any earlier statement in the batch, which SQL Server
            // requires before a common table expression.
            req += ";WITH next_drafted as (" + Environment.NewLine;
            req += "	SELECT child.* FROM STA_STOCK child" + Environment.NewLine;
            req += "	inner join STA_STOCK_LINK link on link.STA_ID_DEST = child.STA_ID" + Environment.NewLine;
            req += "	inner join TRK_TRACKING trkChild on trkChild.ACTION_TRK_ID = child.ACTION_TRK_ID" + Environment.NewLine;
            req += "	left outer join TRK_TRACKING trks on trks.STA_ID = link.STA_ID_SOURCE" + Environment.NewLine;
            // A child qualifies when its source stock has no tracking row and the child's own
            // tracking step equals @action_id_expected, or when the source's tracking step equals
            // @action_id_sent.
            req += "	WHERE ((trks.REF_ACN_ID IS null and trkChild.REF_ACN_ID = @action_id_expected) OR trks.REF_ACN_ID = @action_id_sent)" + Environment.NewLine;
            // staId is an int, so writing it straight into the SQL text can only produce digits.
            req += "	AND link.STA_ID_SOURCE = " + staId.ToString() + Environment.NewLine;
            // The left join to the source's tracking rows can repeat a child, and DISTINCT
            // collapses identical rows into one.
            req += ") SELECT distinct * FROM next_drafted" + Environment.NewLine;
            return req;
        }

        private static string GetOrdersQuery(OrderStatusFilter ordStatusFilter, OrderProductionChangeFilter orderProductionChangeFilter, OrderExpandMode expandMode, string colsToTake = null, string condition = null, string parameters = null)
        {
            // Each flag is tested on its own, so any combination works; with none set, only the
            // order columns are selected and no APPLY block is added.
            bool odt = expandMode.HasFlag(OrderExpandMode.Details);
            bool sta = expandMode.HasFlag(OrderExpandMode.Stock);
            bool spe = expandMode.HasFlag(OrderExpandMode.Specification);
            bool pjt = expandMode.HasFlag(OrderExpandMode.Project);
            string req = "select orders.*" + Environment.NewLine;

            if (odt)
            {
                // The column names in the select list are the aliases given to the APPLY blocks
                // further down, so changing one means changing the other.
                req = req + ", ODTS.ODT_DETAIL" + Environment.NewLine;
            }
            if (sta)
            {
                req = req + ", STAS.STA_DETAIL" + Environment.NewLine;
            }
            if (spe)
            {
                req = req + ", SPES.SPE_DETAIL" + Environment.NewLine;
            }
            if (pjt)
            {
                req = req + ", PJTA.PRJ_DETAIL" + Environment.NewLine;
            }
            // colsToTake is pasted straight after the last column, so it must start with a comma.
            if (!string.IsNullOrEmpty(colsToTake))
            {
                req = req + colsToTake + Environment.NewLine;
            }
            req = req + "from ORD_ORDER orders" + Environment.NewLine;
            if (odt)
            {
                // Each expanded part comes back as a single JSON text column per order, ODT_DETAIL
                // and so on, not as extra rows.
                req += "cross apply (SELECT ods.* FROM ODT_ORDER_DETAIL ODS" + Environment.NewLine; //Avec Odt
                req += "           left outer join TRK_TRACKING trk on trk.ACTION_TRK_ID = ods.ACTION_TRK_ID" + Environment.NewLine;
                req += "           where ODS.ORD_ID = orders.ORD_ID" + Environment.NewLine;
                // Details without tracking are kept. Tracked details are kept only when their
                // tracking step matches TEC_ACN_ID.
                req += "             and (trk.ACTION_TRK_ID is null or trk.REF_ACN_ID = ods.TEC_ACN_ID)" + Environment.NewLine;
                req += "           for json auto" + Environment.NewLine;
                req += "          ) odts (ODT_DETAIL)" + Environment.NewLine;
            }
            if (sta)
            {
                req += "cross apply (SELECT stas.* FROM STA_STOCK stas" + Environment.NewLine; //Avec stock
                // Stock items are reached through the order's detail lines, so an item used by two
                // lines of the order appears twice in STA_DETAIL.
                req += "           join ODT_ORDER_DETAIL STA_ODT on STA_ODT.STA_ID = stas.STA_ID" + Environment.NewLine;
                req += "           where STA_ODT.ORD_ID = orders.ORD_ID" + Environment.NewLine;
                req += "           for json auto" + Environment.NewLine;
                req += "          ) stas (STA_DETAIL)" + Environment.NewLine;
            }
            if (spe)
            {
                req += "cross apply (SELECT Spes.* FROM SPE_SPECIFICATION Spes" + Environment.NewLine; //Avec spe
                // As with stock, specifications are reached through the detail lines, so one
                // shared by several lines repeats in SPE_DETAIL.
                req += "           join ODT_ORDER_DETAIL SPE_ODT on SPE_ODT.SPE_ID = Spes.SPE_ID" + Environment.NewLine;
                req += "           where SPE_ODT.ORD_ID = orders.ORD_ID" + Environment.NewLine;
                req += "           for json auto" + Environment.NewLine;
                req += "          ) Spes (SPE_DETAIL)" + Environment.NewLine;
            }
            if (pjt)
            {
                req += "cross apply (SELECT pjta.* FROM PRJ_PROJECT PJTa" + Environment.NewLine; //Avec pjt
                // The project comes from the order's own PRJ_ID, not from its detail lines.
                req += "           where PJTa.PRJ_ID = orders.PRJ_ID" + Environment.NewLine;
                req += "           for json auto" + Environment.NewLine;
                req += "          ) PJTa (PRJ_DETAIL)" + Environment.NewLine;
            }
            // The condition goes before WHERE, so it must be a join clause. Filter text belongs in
            // parameters instead.
            if (!string.IsNullOrEmpty(condition))
            {
                req = req + condition + Environment.NewLine;
            }
            // "where 1 = 1" lets every filter after it begin with "and".
            req = req + "where 1 = 1" + Environment.NewLine;
            if (ordStatusFilter != OrderStatusFilter.None) //filtre status
            {
                // Status values are written into the text as literal integers, so the SQL text
                // differs for each filter combination.
                var ordStatus = ordStatusFilter.ToOrderStatusList();
                // The status values are integers from the enum and are written into the SQL text,
                // not sent as parameters.
                req += $" and orders.ORD_STATUS in ({string.Join(",", ordStatus.Select(sta => (int)sta))}) " + Environment.NewLine;
            }
            if (orderProductionChangeFilter != OrderProductionChangeFilter.None) //filtre Changelist
            {
                var ordChange = orderProductionChangeFilter.ToOrderProductionChangeList();
                // Production change types follow the same pattern as statuses: the filter expands
                // to a list whose integer values are written into an IN clause.
                req += $" and orders.ORD_PRODUCTION_CHANGE_TYPE in ({string.Join(",", ordChange.Select(chg => (int)chg))}) " + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(parameters))
            {
                // parameters is appended after all filters, so it must begin with "and"; callers
                // use it for a single-id test or a company test.
                req += parameters + Environment.NewLine;
            }
            // Every query built here sorts with the newest edition date first.
            req += "ORDER BY orders.ORD_EDITION_DATE DESC";
            return req;
        }

        #endregion
    }
}
