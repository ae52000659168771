/*
 * Loads, counts, deletes and saves customer-address rows through the main connection or a given
 * one. GetAll and GetByCliId each store the data adapter they used in one static field that all
 * callers share. Save writes a table back through whichever adapter was stored last, so a table
 * should be saved before another load replaces that adapter.
 */
using System;
using System.Data;
using System.Data.Common;

using ValvoNia.Base.Data;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Filter;
using ZalneBex.Enums;

namespace NormeLin.Base.Customer_Address
{


    public static class Customer_Address_Factory
    {
        /// <summary>
        /// Shared by every caller and overwritten by each GetAll or GetByCliId call; Save depends
        /// on it matching the table being saved.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static Customer_Address_Table GetAll()
        {
            return new Customer_Address_Table(ConnexionManager.PlmMain.GetSPAll(global::ed.azm(239733), ref dataAdapter));
        }

        public static Customer_Address_Table GetByCliId(int cliId, ConnectionMsSql cnxObject = null)
        {
            var sSql = default(string);
            var cmd = default(DbCommand);

            // With no connection given, the query runs on the main connection.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            var dt = default(SP_DataTable);

            // The query text is built from seven resolved strings, each followed by a newline.
            sSql = "";
            sSql += global::ed.azm(245728) + Environment.NewLine;
            sSql += global::ed.azm(245304) + Environment.NewLine;
            sSql += global::ed.azm(245302) + Environment.NewLine;
            sSql += global::ed.azm(239711) + Environment.NewLine;
            sSql += global::ed.azm(245323) + Environment.NewLine;
            sSql += global::ed.azm(245330) + Environment.NewLine;
            sSql += global::ed.azm(245261) + Environment.NewLine;

            cmd = cnxObject.GetCommand(sSql);
            // The customer id is passed as an Int32 parameter, not written into the query text.
            cnxObject.AddParameter(cmd, global::ed.azm(245315), DbType.Int32, cliId);
            // The call fills dt through the ref argument and returns the adapter, which is kept so
            // Save can write these rows back.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

            return new Customer_Address_Table(dt);
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(global::ed.azm(245023));
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(global::ed.azm(259651));
        }

        public static void Save(Customer_Address_Table tblCustomerAddress)
        {
            // Uses the adapter from the most recent load, not one tied to this table.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblCustomerAddress);
        }
    }
}
