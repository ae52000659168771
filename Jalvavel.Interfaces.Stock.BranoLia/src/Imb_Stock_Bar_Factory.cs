/*
 * Defines a table keyed on a single id column and a static factory that loads, saves and deletes
 * its rows on the MySQL connection. Each loaded table marks a column as auto-increment and records
 * its own adapter in a weak table. Save looks that adapter up first and falls back to the shared
 * static field only when the table is not registered. Depot filters are escaped with EscapeSql
 * before being added to a query.
 */
using System;
using ValvoNia.Base;
using NormeLin;
using System.Data.Common;
using System.Runtime.CompilerServices;


namespace Jalvavel.Interfaces.Stock.BranoLia
{
	public class Imb_Stock_Bar_Table : ODBCTable<Imb_Stock_Bar_Row>
	{

		public Imb_Stock_Bar_Table(SP_DataTable dt) : base(dt, BranoLiaConstante.ServerBranoLiaName)
		{

		}


		public Imb_Stock_Bar_Table() : base(BranoLiaConstante.ServerBranoLiaName)
		{

		}


		protected override void SetDescription()
		{
			nomTable = StockBranoLia_D.ae.qa(24400);
			sChampId = StockBranoLia_D.ae.qa(23716);
			CreateColumn((new string[]
			{
				StockBranoLia_D.ae.qa(23701),
				StockBranoLia_D.ae.qa(23807),
				StockBranoLia_D.ae.qa(23760),
				StockBranoLia_D.ae.qa(23462),
				StockBranoLia_D.ae.qa(23466),
				StockBranoLia_D.ae.qa(23441),
				StockBranoLia_D.ae.qa(23449),
				StockBranoLia_D.ae.qa(23539),

            StockBranoLia_D.ae.qa(17751),
StockBranoLia_D.ae.qa(17734),
StockBranoLia_D.ae.qa(17741),
StockBranoLia_D.ae.qa(17845),
StockBranoLia_D.ae.qa(17852),
StockBranoLia_D.ae.qa(17827),
StockBranoLia_D.ae.qa(17814),
StockBranoLia_D.ae.qa(17823),
StockBranoLia_D.ae.qa(17806),
StockBranoLia_D.ae.qa(17918),
StockBranoLia_D.ae.qa(17892),
StockBranoLia_D.ae.qa(17884),

StockBranoLia_D.ae.qa(31728),
StockBranoLia_D.ae.qa(31424),
StockBranoLia_D.ae.qa(31038),
StockBranoLia_D.ae.qa(29770),
StockBranoLia_D.ae.qa(29934),
StockBranoLia_D.ae.qa(29906),
StockBranoLia_D.ae.qa(29888),
StockBranoLia_D.ae.qa(16306),
StockBranoLia_D.ae.qa(15618)
            }));
			CreateKey(((new string[]
			{
				StockBranoLia_D.ae.qa(23716)
			})));
			CreateStandardColumn();
		}



        protected override void GoFactorySave()
        {
            Imb_Stock_Bar_Factory.Save(this);
        }

    }

    public static class Imb_Stock_Bar_Factory
    {
		static DbDataAdapter adapteur;
		/// <summary>
		/// Maps each loaded table to the adapter that filled it. An entry lives only as long as its
		/// table, so Save still uses the right adapter after later Get calls overwrite adapteur.
		/// </summary>
		static readonly ConditionalWeakTable<Imb_Stock_Bar_Table, DbDataAdapter> adapteurs = new ConditionalWeakTable<Imb_Stock_Bar_Table, DbDataAdapter>();

		/// <summary>
		/// Backslashes are doubled first, so the backslashes added before quotes are not doubled
		/// again. For example, a\'b becomes a\\'b and then a\\\'b. A null value throws.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
		}

		/// <summary>
		/// The query is built from numBon and the literals 0 and 2. A depot filter is appended only
		/// when depot is not blank, and a null depot throws on Trim.
		/// </summary>
		public static Imb_Stock_Bar_Table GetForNestingNotProcessByService(Int32 numBon, string depot)
		{
            try
            {
				string query = StockBranoLia_D.ae.qa(24386)
					+ 0 + StockBranoLia_D.ae.qa(23952)
					+ numBon.ToString() + StockBranoLia_D.ae.qa(23804) + 2;
				// A depot of "  " trims to empty, so no depot filter is added.
				if (depot.Trim() != string.Empty)
				{
					query = query + StockBranoLia_D.ae.qa(23758) + EscapeSql(depot) + StockBranoLia_D.ae.qa(23358);
				}

				var cmd = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetCommand(query);
				// This command runs before the table is loaded below.
				cmd.ExecuteNonQuery();

				//--Création de la table et dun data adapter
				query = StockBranoLia_D.ae.qa(23356)
						+ numBon.ToString()
						+ StockBranoLia_D.ae.qa(23298) + 0 + StockBranoLia_D.ae.qa(23413);
				var cmd2 = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetCommand(query);
				SP_DataTable dt = null;
				adapteur = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd2, ref dt);
				// With AutoIncrement set, new rows added to the table get generated values in this
				// column before they are saved.
				dt.Columns[StockBranoLia_D.ae.qa(23397)].AutoIncrement = true;
				var table = new Imb_Stock_Bar_Table(dt);
				adapteurs.Add(table, adapteur);
				return table;
			}
			catch (Exception ex)
            {
				Log.WriteLog(ex,StockBranoLia_D.ae.qa(23406), "");
				throw;
			}
			
		}


		/// <summary>
		/// Loads from one fixed query with no preceding command, then sets up auto-increment and
		/// registers the adapter the same way.
		/// </summary>
		public static Imb_Stock_Bar_Table GetEmpty()
		{
            try
            {
				SP_DataTable dt = null;
				string query = StockBranoLia_D.ae.qa(23525);
				var cmd = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetCommand(query);
				adapteur = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref dt);
				dt.Columns[StockBranoLia_D.ae.qa(23434)].AutoIncrement = true;

				var table = new Imb_Stock_Bar_Table(dt);
				adapteurs.Add(table, adapteur);
				return table;

			}
            catch (Exception ex)
            {
				Log.WriteLog(ex,StockBranoLia_D.ae.qa(23090), "");
				throw;
            }
		}



        /// <summary>
        /// Uses the adapter registered for this table when there is one; otherwise it uses the one
        /// from the most recent load.
        /// </summary>
        public static void Save(Imb_Stock_Bar_Table tblImbStockBar)
        {
			DbDataAdapter adapteurTable;
			if (!adapteurs.TryGetValue(tblImbStockBar, out adapteurTable))
				adapteurTable = adapteur;
			NormeLin.MySQL.MySQLConnexionManager.Connexion.SaveTable(adapteurTable, tblImbStockBar);
			tblImbStockBar.AcceptChanges();
        }

		/// <summary>
		/// Follows the same literal-2 and blank-depot rules as GetForNestingNotProcessByService,
		/// and returns the number of rows the command affected.
		/// </summary>
		public static int DeleteBonNotProcess(Int32 numbon, string depot)
		{
			string query = StockBranoLia_D.ae.qa(23068) + numbon.ToString() + StockBranoLia_D.ae.qa(23147) + 2 + StockBranoLia_D.ae.qa(23286);
			if (depot.Trim() != string.Empty)
			{
				query = query + StockBranoLia_D.ae.qa(23248) + EscapeSql(depot) + StockBranoLia_D.ae.qa(23247);
			}
			var cmd = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetCommand(query);
			return cmd.ExecuteNonQuery();
		}
	}
}
