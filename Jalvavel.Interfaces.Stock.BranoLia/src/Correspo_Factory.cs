/*
 * Reads and saves rows of the per-company correspo table, and reads related product, profile and
 * material data. Each table query builds SQL on the schema name, fills an SP_DataTable and stores
 * the adapter that produced it in the shared static dataAdapter field. Save later writes a
 * Correspo_Table back through that adapter, so a save has to follow the query whose adapter it
 * needs, with no other table query in between. CorrectCleProdSp normalizes a '¤'-separated product
 * key string. The two id-list lookups run parameterised queries through ConnexionManager.PlmMain
 * and leave dataAdapter alone.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.MySQL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
    public static partial class Correspo_Factory
    {
        /// <summary>
        /// Shared by all callers as a static: each Get method and GetTableProduits replace it, and
        /// Save uses whatever is stored at that moment. Once another table is loaded, the adapter
        /// of the table loaded before it is lost.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        #region TABLE
        #region Public

        #region Les TableCorrespo

        /// <summary>
        /// Returns a correspo table with its columns but no rows, so new rows can be added and
        /// saved through the adapter this call stores.
        /// </summary>
        public static Correspo_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                DbCommand cmd = null;
                SP_DataTable dataTable = null;

                // The condition 1 <> 1 is never true, so MySQL returns only the column layout.
                string sqlString = "SELECT * FROM " + BranoLiaConstante.ServerBranoLiaName + ".correspo WHERE 1 <> 1;";

                cmd = MySQLConnexionManager.Connexion.GetCommand(sqlString);

                // Fills dataTable through the ref argument and keeps the returned adapter for a
                // later Save.
                dataAdapter = MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref dataTable, false);

                return new Correspo_Table(dataTable);
            }

            catch (Exception ex)
            {
                // Logs the exception with the method signature, then throw; rethrows the same
                // exception with its stack trace intact; the other query methods follow the same
                // pattern.
                Log.WriteLog(ex, "public static Correspo_Table GetEmptyTable()");
                throw;
            }
        }

        /// <summary>
        /// Loads every row of correspo and stores its adapter, so a Save made right after this call
        /// writes back to the full table.
        /// </summary>
        public static Correspo_Table GetAll()
        {
            try
            {
                DbCommand cmd = null;
                SP_DataTable dataTable = null;

                //On crée notre sqlstring pour récupérer les info dans la table
                string sqlString = "SELECT * FROM " + BranoLiaConstante.ServerBranoLiaName + ".correspo;";

                cmd = MySQLConnexionManager.Connexion.GetCommand(sqlString);

                //On rempli la table avec la methode du package NormeLin
                dataAdapter = MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref dataTable, false);

                return new Correspo_Table(dataTable);
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex, "public static Correspo_Table GetAll()");
                throw;
            }
        }

        /// <summary>
        /// Selects the rows that have no product key yet, where pro_produit_CleProd is NULL or 0.
        /// Both tests are needed because in SQL a NULL never equals 0.
        /// </summary>
        public static Correspo_Table GetMultipleCleProduits()
        {
            try
            {
                DbCommand cmd = null;
                SP_DataTable dataTable = null;

                //On crée notre sqlstring pour récupérer les info dans la table
                string sqlString = "SELECT * FROM " + BranoLiaConstante.ServerBranoLiaName + ".correspo WHERE pro_produit_CleProd IS null OR pro_produit_CleProd = 0;";

                cmd = MySQLConnexionManager.Connexion.GetCommand(sqlString);

                //On rempli la table avec la methode du package NormeLin
                dataAdapter = MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref dataTable, false);

                return new Correspo_Table(dataTable);
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex, "public static Correspo_Table GetMultipleCleProduits()");
                throw;
            }
        }

        /// <summary>
        /// Narrows the rows without a product key to those whose sProdBars column holds a value.
        /// </summary>
        public static Correspo_Table GetStockCleProduitsBarsWithoutCorrespo()
        {
            try
            {
                DbCommand cmd = null;
                SP_DataTable dataTable = null;

                //On crée notre sqlstring pour récupérer les info dans la table
                string sqlString = "SELECT * FROM " + BranoLiaConstante.ServerBranoLiaName + ".correspo WHERE (pro_produit_CleProd IS null OR pro_produit_CleProd = 0) AND sProdBars IS NOT null";

                cmd = MySQLConnexionManager.Connexion.GetCommand(sqlString);

                //On rempli la table avec la methode du package NormeLin
                dataAdapter = MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref dataTable, false);

                return new Correspo_Table(dataTable);
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex, "public static Correspo_Table GetStockCleProduitsBarsWithoutCorrespo()");
                throw;
            }
        }

        /// <summary>
        /// Uses the same filter as the bars query, except that sProdNetLength must hold a value
        /// instead of sProdBars.
        /// </summary>
        public static Correspo_Table GetStockCleProduitsPlatesWithoutCorrespo()
        {
            try
            {
                DbCommand cmd = null;
                SP_DataTable dataTable = null;

                //On crée notre sqlstring pour récupérer les info dans la table
                string sqlString = "SELECT * FROM " + BranoLiaConstante.ServerBranoLiaName + ".correspo WHERE (pro_produit_CleProd IS null OR pro_produit_CleProd = 0) AND sProdNetLength IS NOT null";

                cmd = MySQLConnexionManager.Connexion.GetCommand(sqlString);

                //On rempli la table avec la methode du package NormeLin
                dataAdapter = MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref dataTable, false);

                return new Correspo_Table(dataTable);
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex, "public static Correspo_Table GetStockCleProduitsPlatesWithoutCorrespo()");
                throw;
            }
        }

        /// <summary>
        /// Hands the table to SaveTable together with the adapter stored by the most recent query.
        /// There is no try/catch here, so a failure reaches the caller without being logged.
        /// </summary>
        public static void Save(Correspo_Table tblCorrespo)
        {
            MySQLConnexionManager.Connexion.SaveTable(dataAdapter, tblCorrespo);
        }

        #endregion

        #region Les DataTable

        /// <summary>
        /// Loads the company's pro_produit table and also stores its adapter in dataAdapter, which
        /// replaces the adapter of any correspo table loaded before.
        /// </summary>
        public static DataTable GetTableProduits()
        {
            try
            {
                DbCommand cmd = null;

                SP_DataTable table = null;

                // Unlike ServerBranoLiaName this strips a lower-case "_plm" and adds no "BranoLia_"
                // prefix, so it addresses the company's own product schema.
                string sqlString = "SELECT * FROM " + Variables.DatabaseName.Replace("_plm", "") + "_" + CurrentCompany.ID + ".pro_produit";

                cmd = MySQLConnexionManager.Connexion.GetCommand(sqlString);

                //On rempli la table avec la methode du package NormeLin
                dataAdapter = MySQLConnexionManager.Connexion.GetSPTableEtDataAdapter(cmd, ref table, false);

                // Keying on pro_produit_ID lets callers look up a product row with Rows.Find.
                table.PrimaryKey = new DataColumn[] { table.Columns["pro_produit_ID"] };

                return table;
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex, "public static DataTable GetTableProduits()");
                throw;
            }
        }

        #endregion

        #endregion

        #endregion

        #region FUNCTIONS
        #region Public

        #region CORRESPO

        /// <summary>
        /// Normalizes a key of up to four '¤'-separated parts (S_ID, P_ID, M_ID, Com_Key_ID) and
        /// returns the cleaned string. It returns DBNull.Value when the first part, or any
        /// non-empty later part, has no leading integer, so the result can go straight into a
        /// DataRow field. Parts after the fourth are ignored. For example, "12x¤0¤5¤7" gives
        /// "12¤¤5¤7": 12x is trimmed to 12, the zero P_ID leaves an empty slot, and M_ID and
        /// Com_Key_ID keep their places.
        /// </summary>
        public static object CorrectCleProdSp(string cleProd)
        {
            int prodint;
            string str;
            bool isProdint;

            // Split yields at least one element for any string, and a null cleProd throws here.
            string[] spParse = cleProd.Split('¤'); //S_ID

            if (spParse.Length > 0)
            {
                string Result = string.Empty;

                str = spParse[0];

                isProdint = int.TryParse(str, out prodint); //produit ID

                // Drops one trailing character at a time until the rest parses, so "12x" becomes
                // 12, while "x12" shrinks to an empty string and fails.
                while (isProdint == false && str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                    isProdint = int.TryParse(str, out prodint);
                }

                if (isProdint)
                {
                    // Unlike the later parts, the first part is kept even when it is zero or
                    // negative.
                    Result = prodint.ToString();

                    if (spParse.Length > 1)
                    {
                        prodint = -1;
                        str = spParse[1]; //P_ID
                        // An empty P_ID skips parsing and leaves isProdint true from the first
                        // part, so the key continues. A non-empty P_ID with no leading digits sets
                        // isProdint to false and the method ends with DBNull.
                        if (str != string.Empty)
                        {
                            isProdint = int.TryParse(str, out prodint);
                            while (isProdint == false && str.Length > 0)
                            {
                                str = str.Substring(0, str.Length - 1);
                                isProdint = int.TryParse(str, out prodint);
                            }
                        }
                        if ((isProdint))
                        {
                            // A zero or negative P_ID is dropped; its separator stays as an empty
                            // slot when more parts follow, so the later parts keep their places.
                            if (prodint > 0)
                            {
                                Result = Result + "¤" + prodint.ToString();
                            }
                            else if (spParse.Length > 2)
                            {
                                Result = Result + "¤";
                            }

                            if (spParse.Length > 2)
                            {
                                prodint = -1;
                                str = spParse[2]; //M_ID

                                // An empty M_ID is kept as a slot only when a Com_Key_ID follows,
                                // so "12¤3¤" returns "12¤3".
                                if (str != string.Empty || spParse.Length > 3)
                                {
                                    if (str != string.Empty)
                                    {
                                        isProdint = int.TryParse(str, out prodint);
                                        while (isProdint == false && str.Length > 0)
                                        {
                                            str = str.Substring(0, str.Length - 1);
                                            isProdint = int.TryParse(str, out prodint);
                                        }
                                    }
                                    if (isProdint)
                                    {
                                        // A non-empty M_ID adds its separator even when its value
                                        // is zero or negative, so "12¤3¤0" returns "12¤3¤" with a
                                        // trailing separator.
                                        if (prodint > 0 || str != string.Empty || spParse.Length > 3)
                                        {
                                            Result = Result + "¤";
                                            if (prodint > 0)
                                            {
                                                Result = Result + prodint.ToString();
                                            }
                                            if (spParse.Length > 3)
                                            {
                                                prodint = -1;
                                                str = spParse[3]; //Com_Key_ID
                                                if (str != string.Empty)
                                                {
                                                    isProdint = int.TryParse(str, out prodint);
                                                    while (isProdint == false && str.Length > 0)
                                                    {
                                                        str = str.Substring(0, str.Length - 1);
                                                        isProdint = int.TryParse(str, out prodint);
                                                    }
                                                    if (isProdint)
                                                    {
                                                        // A zero or negative Com_Key_ID is dropped together
                                                        // with its separator, since nothing follows it.
                                                        if (prodint > 0)
                                                        {
                                                            Result = Result + "¤" + prodint.ToString();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // isProdint reflects the last non-empty part examined. An unparsable later part
                // therefore turns the whole result into DBNull, even though Result already holds
                // the earlier parts.
                if (isProdint)
                {
                    return Result;
                }
                else
                {
                    return System.DBNull.Value;
                }
            }
            return System.DBNull.Value;
        }

        /// <summary>
        /// Returns the pro_IdentifiantProfile values listed in correspoprofilematiere for one
        /// product key, or an empty list when none match. It runs on ConnexionManager.PlmMain
        /// rather than MySQLConnexionManager.
        /// </summary>
        public static List<int> GetProfileIdsForCleProduit(string cleProduit)
        {
            DbCommand req = null;
            DbDataReader reader = null;
            string nomServeur = string.Empty;

            List<int> bradavanCleProduitDef = new List<int>();

            // Builds the same schema name as BranoLiaConstante.ServerBranoLiaName.
            nomServeur = "BranoLia_" + Variables.DatabaseName.Replace("_Plm", "") + "_" + CurrentCompany.ID.ToString();

            try
            {
                string sql = "SELECT pro_IdentifiantProfile FROM " + nomServeur + ".correspoprofilematiere where pro_IdentifiantPRO = @cleProduit";

                req = ConnexionManager.PlmMain.GetCommand(sql);

                DbParameter param = req.CreateParameter();
                param.ParameterName = "@cleProduit";
                // A null key is sent as DBNull. In SQL "= NULL" matches no row, so the list then
                // comes back empty.
                param.Value = (object)cleProduit ?? DBNull.Value;
                req.Parameters.Add(param);

                reader = ConnexionManager.PlmMain.GetReader(req);
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Each matching row adds one entry, so duplicate rows give duplicate ids.
                        bradavanCleProduitDef.Add(reader["pro_IdentifiantProfile"].ToInt32(0));
                    }
                }
                reader.Close();
                reader.Dispose();

                return bradavanCleProduitDef;
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex, "public static List<int> GetProfileIdsForCleProduit(string cleProduit)");
                throw;
            }
        }

        /// <summary>
        /// Works like GetProfileIdsForCleProduit, with the same key parameter and connection, but
        /// reads pro_IdentifiantMatiere from correspomatiereprofile, whose name puts the two words
        /// the other way round.
        /// </summary>
        public static List<int> GetMaterialIdsForCleProduit(string cleProduit)
        {
            DbCommand req = null;
            DbDataReader reader = null;
            string nomServeur = string.Empty;

            List<int> bradavanCleProduitDef = new List<int>();

            // This is the same schema name as BranoLiaConstante.ServerBranoLiaName, built inline.
            nomServeur = "BranoLia_" + Variables.DatabaseName.Replace("_Plm", "") + "_" + CurrentCompany.ID.ToString();

            try
            {
                string sql = "SELECT pro_IdentifiantMatiere FROM " + nomServeur + ".correspomatiereprofile where pro_IdentifiantPRO = @cleProduit";

                req = ConnexionManager.PlmMain.GetCommand(sql);

                DbParameter param = req.CreateParameter();
                param.ParameterName = "@cleProduit";
                param.Value = (object)cleProduit ?? DBNull.Value;
                req.Parameters.Add(param);

                reader = ConnexionManager.PlmMain.GetReader(req);

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        bradavanCleProduitDef.Add(reader["pro_IdentifiantMatiere"].ToInt32(0));
                    }
                }
                reader.Close();
                reader.Dispose();

                return bradavanCleProduitDef;
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex, "public static List<int> GetMaterialIdsForCleProduit(string cleProduit)");
                throw;
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
