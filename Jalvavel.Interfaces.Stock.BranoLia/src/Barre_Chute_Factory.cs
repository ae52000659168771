/*
 * Defines a table of rows whose columns and two-column key are set in SetDescription, plus a
 * static factory that fills and saves it. Each Get method first runs a non-query command on the
 * PlmMain connection, built from the server name, a guid and a number. It then loads a table and
 * data adapter through the MySQL connection with a second query that carries the same guid. The
 * adapter goes into one static field, so Save writes through whichever adapter the most recent Get
 * call stored.
 */
using System;
using ValvoNia.Base;
using NormeLin;
using System.Data.Common;


namespace Jalvavel.Interfaces.Stock.BranoLia
{
    public class Barre_Chute_Table : ODBCTable<Barre_Chute_Row>
    {
		public Barre_Chute_Table(SP_DataTable dt) : base(dt, BranoLiaConstante.ServerBranoLiaName)
		{

		}



		public Barre_Chute_Table() : base(BranoLiaConstante.ServerBranoLiaName)
		{

		}


		protected override void SetDescription()
		{
			nomTable = StockBranoLia_D.ae.qa(24331);
			sChampId = "";
			CreateColumn((new string[]
			{
				StockBranoLia_D.ae.qa(24488),
				StockBranoLia_D.ae.qa(24473),
				StockBranoLia_D.ae.qa(24459),
				StockBranoLia_D.ae.qa(24562)
			}));
			// The key is made of two columns, not the single id field that sChampId would name.
			CreateKey((new string[]
			{
				StockBranoLia_D.ae.qa(24550),
				StockBranoLia_D.ae.qa(24557)
			}));
			CreateStandardColumn();
		}



        /// <summary>
        /// The table does not save itself: it hands itself to the factory, which writes it through
        /// the stored adapter.
        /// </summary>
        protected override void GoFactorySave()
        {
            Barre_Chute_Factory.Save(this);
        }

    }

 
    public static  class Barre_Chute_Factory
    {
		/// <summary>
		/// Shared by every table from this factory and overwritten by each GetForNesting or
		/// GetForFeedBack call; Save reads it, so a Get call must come first.
		/// </summary>
		static DbDataAdapter adapteur;

		/// <summary>
		/// Works in two steps: a write-side command keyed by numbon and guid, then a read of the
		/// rows tagged with that guid.
		/// </summary>
		public static Barre_Chute_Table GetForNesting(int numbon, string guid)
		{
            try
            {
	
				string query= StockBranoLia_D.ae.qa(24447) + BranoLiaConstante.ServerBranoLiaName + StockBranoLia_D.ae.qa(23989) + Environment.NewLine;
				DbCommand cmd;
				SP_DataTable dt = null;

				query = query + StockBranoLia_D.ae.qa(21990) + guid + StockBranoLia_D.ae.qa(21956) + Environment.NewLine;
				query = query + StockBranoLia_D.ae.qa(21926) + Environment.NewLine;
				query =	query +	StockBranoLia_D.ae.qa(22132)+ numbon.ToString();

				cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(query);


				cmd.ExecuteNonQuery();


				query = StockBranoLia_D.ae.qa(20927) + Environment.NewLine;
				query = query + StockBranoLia_D.ae.qa(20905) + Environment.NewLine;
				query = query  + StockBranoLia_D.ae.qa(21839) + guid+ StockBranoLia_D.ae.qa(21944);

				cmd = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetCommand(query);
				// dt is filled through the ref argument, and the returned adapter is kept for a
				// later Save.
				adapteur = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref dt);
				return new Barre_Chute_Table(dt);
            }
            catch (Exception ex)
            {
				// The exception is logged and then rethrown with its original stack trace, so
				// callers still see the failure.
				Log.WriteLog(ex,StockBranoLia_D.ae.qa(19859), "");
				throw;
            }
			

		}


		/// <summary>
		/// Same two-step shape as GetForNesting, keyed by ffcId instead of a bon number.
		/// </summary>
		public static Barre_Chute_Table GetForFeedBack(int ffcId, string guid)
		{
			try
			{

				string query = StockBranoLia_D.ae.qa(18692) + BranoLiaConstante.ServerBranoLiaName + StockBranoLia_D.ae.qa(18828) + Environment.NewLine;
				DbCommand cmd;
				SP_DataTable dt = null;

				query = query + StockBranoLia_D.ae.qa(18523) + guid + StockBranoLia_D.ae.qa(18505) + Environment.NewLine;
				query = query + StockBranoLia_D.ae.qa(18903) + Environment.NewLine;
				query = query + StockBranoLia_D.ae.qa(18606) + ffcId.ToString();

				cmd = NormeLin.ConnexionManager.PlmMain.GetCommand(query);


				cmd.ExecuteNonQuery();


				query = StockBranoLia_D.ae.qa(18529) + Environment.NewLine;
				query = query + StockBranoLia_D.ae.qa(18880) + Environment.NewLine;
				query = query + StockBranoLia_D.ae.qa(18442) + guid + StockBranoLia_D.ae.qa(18531);

				cmd = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetCommand(query);
				adapteur = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref dt);
				return new Barre_Chute_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex,StockBranoLia_D.ae.qa(18681), "");
				throw;
			}

		}




		public static void Save(Barre_Chute_Table tblChuteBarre)
        {
			NormeLin.MySQL.MySQLConnexionManager.Connexion.SaveTable(adapteur, tblChuteBarre);
			tblChuteBarre.AcceptChanges();
        }


		/// <summary>
		/// Runs one command built from the guid on the MySQL connection; the affected row count is
		/// discarded.
		/// </summary>
		public static void DeleteGuid(string guid)
		{
			string query = StockBranoLia_D.ae.qa(18228) + guid + StockBranoLia_D.ae.qa(18193);
			DbCommand cmd;
			cmd = NormeLin.MySQL.MySQLConnexionManager.Connexion.GetCommand(query);
			
			cmd.ExecuteNonQuery();

		}
	}
}
