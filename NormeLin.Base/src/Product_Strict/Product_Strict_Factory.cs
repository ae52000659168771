/*
 * Loads and saves PRODUCT_STRICT rows through ConnexionManager.PlmMain, keeping the data adapter
 * from the latest load in one shared static field so Save can write changes back. GetByName runs a
 * parameterized query on PRDS_NAME, and GetAll reads the whole table. Each load replaces the
 * stored adapter, so Save needs a prior load and always uses the adapter from whichever load ran
 * last.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace NormeLin.Base.Product_Strict
{
	public static class Product_Strict_Factory
	{
		private static DbDataAdapter adpt;

		public static Product_Strict_Table GetByName(string prdsName)
		{
            DbCommand dbCommand = null;
            Product_Strict_Table result;
            SP_DataTable dt = null;
            try
            {
                string strQuery = "SELECT * FROM PRODUCT_STRICT" + Environment.NewLine;

                strQuery = strQuery + "WHERE PRDS_NAME = :PRDS_NAME" + Environment.NewLine;
                dbCommand = ConnexionManager.PlmMain.GetCommand(strQuery);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "PRDS_NAME", DbType.String, prdsName);

                Product_Strict_Factory.adpt = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);
                result = new Product_Strict_Table(dt);
            }
            catch
            {
                result = null;
            }

			return result;
		}
		public static Product_Strict_Table GetAll()
		{
			return new Product_Strict_Table(ConnexionManager.PlmMain.GetSPAll("PRODUCT_STRICT", ref Product_Strict_Factory.adpt));
		}

		public static void Save(Product_Strict_Table tblProduct_Strict)
		{
			ConnexionManager.PlmMain.SaveTable(Product_Strict_Factory.adpt, tblProduct_Strict);
		}
	}
}
