/*
 * Loads, counts, saves and deletes DELIVERY rows, and computes the next delivery number for a
 * company. Each method falls back to NormeLin.ConnexionManager.Default when no connection is
 * given. The load methods store the data adapter they used in the shared static dtaCharge, and
 * Save writes a table back through that adapter. Id-list queries and deletes need a
 * ConnectionMsSqlBase and throw ArgumentOutOfRangeException for other connection types.
 * GetDeliveryAutoNumber reads the company's number pattern and uses GetNextDeliveryNumber to fill
 * it.
 */
using System.Collections.Generic;
using System;
using NormeLin.Base;
using NormeLin.Base.Delivery;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System.Linq;

namespace NormeLin.Base.Delivery
{
	/// <summary>
	/// Classe générée par le logiciel
	/// gestion des livraisons
	/// </summary>
	public static class Delivery_Factory
	{
		/// <summary>
		/// Shared by every method that loads data and replaced on each load, including the COMPANY
		/// lookup in GetDeliveryAutoNumber; Save uses whichever adapter was stored last, so a table
		/// should be saved before another load runs.
		/// </summary>
		static System.Data.Common.DbDataAdapter dtaCharge;


		/// <summary>
		/// Charge tous les deliverys
		/// </summary>
		public static Delivery_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{
            // A null connection means the default connection; every method below starts with the
            // same fallback.
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
            return new Delivery_Table(cnxObject.GetSPAll("Delivery_SP_GET_ALL", ref dtaCharge));
		}

		/// <summary>
		/// Charge un delivery par son ID
		/// </summary>
		/// <param name="idDelivery"></param>
		public static Delivery_Table GetById(int idDelivery, ConnectionFlavorBase cnxObject = null)
		{
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
            return new Delivery_Table(cnxObject.GetSPById("Delivery_SP_GET_BY_ID", "idDelivery", idDelivery, ref dtaCharge, ""));
		}

        /// <summary>
		/// Charge un bons de livraison par ses ID
		/// </summary>
		/// <param name="deliveryIds"></param>
		public static Delivery_Table GetByIds(HashSet<int> deliveryIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
            // Loading by a list of ids is only supported on the MsSql connection type; any other
            // type goes to the throw below, and this method does not catch it.
            ConnectionMsSqlBase conn = cnxObject as ConnectionMsSqlBase;
            if(conn != null)
            {
                return new Delivery_Table(conn.GetSPByIds("Delivery_SP_GET_BY_ORD_IDS", "idsDelivery", deliveryIds, ref dtaCharge, ""));
            }
            throw new ArgumentOutOfRangeException("Invalid type");
        }

		/// <summary>
		/// retourne une table sans ligne
		/// </summary>
		public static Delivery_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
		{
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
            return new Delivery_Table(cnxObject.GetEmptyDataTable("Delivery_SP_GET_EMPTY", ref dtaCharge));
		}

        /// <summary>
        /// Charge un delivery par ordre
        /// </summary>
        /// <param name="orderIds"></param>
        public static Delivery_Table GetByOrderIds(HashSet<int> orderIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;

            SP_DataTable Dt = null;
            try
            {
                // A null or empty set skips the query, so the method returns null instead of an
                // empty table.
                if (orderIds != null && orderIds.Any())
                {
                    // With exactly one id the query filters with a plain int parameter; with two
                    // or more it reads the ID column of a list parameter, so {7} becomes
                    // "dlv.ORD_ID = @idsOrder" and {7, 9} becomes the JOIN form.
                    int? orderId = (orderIds != null && orderIds.Count == 1) ? orderIds.First() : (int?)null;
                    string SQLString = "SELECT dlv.* from DELIVERY as dlv ";
                    if (orderId != null)
                    {
                        SQLString += "WHERE dlv.ORD_ID = @idsOrder ";
                    }
                    else
                    {
                        SQLString += "JOIN ORDERS as ord ON dlv.ORD_ID = ord.ORD_ID WHERE ord.ORD_ORIGIN IN (SELECT ID FROM @idsOrder) ";
                    }
                    SQLString += "ORDER BY DLV_DATE";
                    var cmd = cnxObject.GetCommand(SQLString);
                    if (orderId != null)
                    {
                        cnxObject.AddIntParameter(cmd, "@idsOrder", orderId.Value);
                    }
                    else
                    {
                        ConnectionMsSqlBase conn = cnxObject as ConnectionMsSqlBase;
                        if (conn != null)
                        {
                            conn.AddIdListParameter(cmd, orderIds, "@idsOrder");
                        }
                        else
                        {
                            // Thrown inside the try block, so the catch below logs it and the
                            // caller gets null.
                            throw new ArgumentOutOfRangeException("Invalid type");
                        }
                    }
                    // Also replaces the shared adapter, so a later Save goes through this query's
                    // adapter.
                    dtaCharge = cnxObject.GetSPTableEtDataAdapter(cmd, ref Dt);
                    return new Delivery_Table(Dt);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
            }
            return null;
        }

        /// <summary>
        /// Charge un delivery par detail
        /// </summary>
        /// <param name="dldIds"></param>
        public static Delivery_Table GetByDeliveryDetailIds(HashSet<int> dldIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;

            SP_DataTable Dt = null;
            try
            {
                if (dldIds != null && dldIds.Any())
                {
                    // Same split as GetByOrderIds: one detail id is bound as an int, and several
                    // are bound as a list read through "SELECT ID FROM".
                    int? detailid = (dldIds != null && dldIds.Count == 1) ? dldIds.First() : (int?)null;
                    string SQLString = "SELECT dlv.* FROM DELIVERY as dlv ";
                    if (detailid != null)
                    {
                        SQLString += "JOIN DELIVERY_DETAIL as dld ON dld.DLV_ID = dlv.DLV_ID WHERE dld.DLD_ID = @idsDeliveryDetail ORDER BY DLV_DATE";
                    }
                    else
                    {
                        // Joining through DELIVERY_DETAIL returns a delivery once for each
                        // matching detail row, so two detail ids on the same delivery give two
                        // rows.
                        SQLString += "JOIN DELIVERY_DETAIL as dld ON dld.DLV_ID = dlv.DLV_ID WHERE dld.DLD_ID IN (SELECT ID FROM @idsDeliveryDetail) ORDER BY DLV_DATE";
                    }

                    var cmd = cnxObject.GetCommand(SQLString);
                    if (detailid != null)
                    {
                        cnxObject.AddIntParameter(cmd, "@idsDeliveryDetail", detailid.Value);
                    }
                    else
                    {
                        ConnectionMsSqlBase conn = cnxObject as ConnectionMsSqlBase;
                        if (conn != null)
                        {
                            conn.AddIdListParameter(cmd, dldIds, "@idsDeliveryDetail");
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException("Invalid type");
                        }
                    }
                    dtaCharge = cnxObject.GetSPTableEtDataAdapter(cmd, ref Dt);
                    return new Delivery_Table(Dt);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
            }
            return null;
        }


        /// <summary>
        /// Supprime tous les deliverys
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
            cnxObject.DeleteAll("Delivery_SP_DEL_ALL");
		}

		/// <summary>
		/// Nombre total de denregistrement
		/// </summary>
		public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
		{
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
			// Counts by table name and does not use a stored procedure.
			return cnxObject.GetRowCount("DELIVERY");
		}

		/// <summary>
		/// sauvegarde d'un delivery
		/// </summary>
		public static void Save(Delivery_Table tblDelivery, ConnectionFlavorBase cnxObject = null)
		{
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
            cnxObject.SaveTable(dtaCharge, tblDelivery);
		}

        public static Delivery_Row GetByNumber(int ordId, string deliveryNumber, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
            try
            {
                SP_DataTable dt = null;
                string sqlQuery = @"SELECT * FROM DELIVERY WHERE ORD_ID = @ordId AND DLV_NUMBER = @number";
                var cmd = cnxObject.GetCommand(sqlQuery);
                cnxObject.AddIntParameter(cmd, "ordId", ordId);
                // The number is passed through StringFunctions.StringToRowFilter before it is
                // bound, and the order id is bound as an int.
                cnxObject.AddStringParameter(cmd, "number", StringFunctions.StringToRowFilter(deliveryNumber));
                dtaCharge = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
                // Only the first matching row is returned; any error is logged and null is
                // returned.
                return new Delivery_Table(dt).GetFirst();
            }
            catch(Exception exc) {
                Log.WriteLog(exc);
                return null;
            }
        }

        /// <summary>
        /// Returns one more than the smallest used numeric DLV_NUMBER whose successor is unused,
        /// which fills the first gap or else continues after the highest number.
        /// </summary>
        public static int GetNextDeliveryNumber(int cpyId, int year, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;

            // cpyId and year are ints, so formatting them straight into the WHERE clause yields
            // only digits.
            string activeCpyIdWhereClause = string.Format("CPY_ID = {0}", cpyId);
            // A year of 2000 or less, such as the 0 passed by GetDeliveryAutoNumber when the
            // pattern has no ~Y~, leaves out the year filter, so numbering runs across all years.
            if (year > 2000)
            {
                activeCpyIdWhereClause += string.Format(" AND YEAR(DLV_DATE) = {0}", year);
            }
            // Only numeric, non-empty DLV_NUMBER values count. For used numbers 1, 2, 3 and 5,
            // both 3 and 5 have no successor, MIN gives 3 and the result is 4. When the company
            // has no numeric number, the CASE yields 0 and the result is 1.
            string sqlQuery = @"SELECT (1 + (CASE WHEN EXISTS 
                                  (SELECT * FROM
                                    (SELECT CAST(DLV_NUMBER As int) AS NEXT_ID
                                    FROM [Delivery]
                                    WHERE " + activeCpyIdWhereClause + @" AND DLV_NUMBER IS NOT NULL AND DLV_NUMBER <> '' 
                                    AND ISNUMERIC(DLV_NUMBER) = 1
                                    UNION
                                    SELECT MIN(DLV_NUMBER) AS NEXT_ID 
                                    FROM (select CAST(DLV_NUMBER As int) as DLV_NUMBER from [DELIVERY]
                                    WHERE " + activeCpyIdWhereClause + @" AND DLV_NUMBER IS NOT NULL AND DLV_NUMBER <> '' 
                                    AND ISNUMERIC(DLV_NUMBER) = 1) as t1 LEFT OUTER JOIN (select CAST(DLV_NUMBER As int) as DLV_NUMBER from [DELIVERY]
                                    WHERE " + activeCpyIdWhereClause + @" AND DLV_NUMBER IS NOT NULL AND DLV_NUMBER <> '' 
                                    AND ISNUMERIC(DLV_NUMBER) = 1) as t2 ON (t1.DLV_NUMBER + 1 = t2.DLV_NUMBER) 
                                    WHERE t2.DLV_NUMBER IS NULL) AS N) AS NEXT_ID
                                  THEN (SELECT MIN(DLV_NUMBER) AS NEXT_ID 
                                        FROM (select CAST(DLV_NUMBER As int) as DLV_NUMBER from [DELIVERY]
                                        WHERE " + activeCpyIdWhereClause + @" AND DLV_NUMBER IS NOT NULL AND DLV_NUMBER <> '' 
                                        AND ISNUMERIC(DLV_NUMBER) = 1) as t1 LEFT OUTER JOIN (select CAST(DLV_NUMBER As int) as DLV_NUMBER from [DELIVERY]
                                        WHERE " + activeCpyIdWhereClause + @" AND DLV_NUMBER IS NOT NULL AND DLV_NUMBER <> '' 
                                        AND ISNUMERIC(DLV_NUMBER) = 1) as t2 ON t1.DLV_NUMBER + 1 = t2.DLV_NUMBER 
                                        WHERE t2.DLV_NUMBER IS NULL)
                                  ELSE 1
                                 END))";

            return cnxObject.GetCommand(sqlQuery).ExecuteScalar().ToInt32(1);
        }

        public static string GetDeliveryAutoNumber(int cpyId, DateTime deliveryDate, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;
            
            string nextDlvNumber = string.Empty;
            try
            {
                SP_DataTable dt = null;
                string sqlGetNumberPattern = @"SELECT CPY_ID, DLV_NUMBER_FORMAT FROM COMPANY WHERE CPY_ID = @CpyId";

                var cmd = cnxObject.GetCommand(sqlGetNumberPattern);
                cnxObject.AddIntParameter(cmd, "CpyId", cpyId);

                // Reads the company's DLV_NUMBER_FORMAT with a parameterised query; the extra
                // false arguments differ from the other loads.
                dtaCharge = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
                if (dt != null && dt.Rows.Count > 0)
                {
                    var numberPattern = dt.Rows[0]["DLV_NUMBER_FORMAT"].ToStringValue();
                    // A missing or blank pattern leaves the result as string.Empty and no number
                    // is computed.
                    if (!string.IsNullOrWhiteSpace(numberPattern))
                    {
                        int year = 0;
                        // Numbering restarts each year only when the pattern contains the ~Y~
                        // marker; otherwise year stays 0 and the count ignores the date.
                        if(numberPattern.IndexOf("~Y~") >= 0)
                        {
                            year = deliveryDate.Year;
                        }
                        var nextDlvId = Delivery_Factory.GetNextDeliveryNumber(cpyId, year, cnxObject);

                        // The pattern, the next number and the delivery date are handed to
                        // Stock.Helper.GetAutoNumber to build the final string.
                        nextDlvNumber = Stock.Helper.GetAutoNumber(numberPattern, nextDlvId, deliveryDate);
                    }
                }
            }
            catch (Jalvavel.Logic.Objects.Exceptions.LogicException exc)
            {
                Log.WriteLog(exc);
                throw exc;
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
            }

            return nextDlvNumber;
        }

        public static int DeleteByIds(HashSet<int> deliveryIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = NormeLin.ConnexionManager.Default;

            ConnectionMsSqlBase conn = cnxObject as ConnectionMsSqlBase;
            if(conn != null)
            {
                // The id set is copied to an array, and the returned count comes from the
                // connection's DeleteByIds.
                return conn.DeleteByIds("Delivery_SP_DEL_BY_IDS", "idsDelivery", deliveryIds.ToArray());
            }
            // Non-MsSql connections cannot delete by id list.
            throw new ArgumentOutOfRangeException("Invalid type");
        }
    }
}
