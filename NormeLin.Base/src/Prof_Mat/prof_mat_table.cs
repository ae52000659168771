using System;
using System.Data;

namespace NormeLin.Base.Prof_Mat
{
    /// <summary>
    /// Profile–material–company entries keyed on three ids; FindByPrfAndMat searches only the rows
    /// already loaded.
    /// </summary>
    public class Prof_Mat_Table : Table<Prof_Mat_Row>
    {
        #region Constructors (2) 

        public Prof_Mat_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Prof_Mat_Table() : base()
        {
        }
        #endregion Constructors 

        #region Methods (2) 
        protected override void SetDescription()
        {
            nomTable = ed.azm(171328);
            sChampId = "";
            CreateColumn();
            // Three-column key: one row per profile, material and company combination.
            CreateKey(ed.azm(171337), ed.azm(171344), ed.azm(171355));
            CreateStandardColumn(ed.azm(171298), ed.azm(171306), ed.azm(171314), ed.azm(171319));
        }

        protected override void GoFactorySave()
        {
            Prof_Mat_Factory.Save(this);
        }
        #endregion Methods 

        #region Methods (1) 


        /// <summary>
        /// Recherche un profil du plan à partir de son numéro d'id et du numéro d'id dans Prof_MAt.
        /// </summary>
        /// <param name="prfId">Numéro d'id de Prof.</param>
        /// <param name="matId">Numéro d'id de Mat.</param>
        /// <returns></returns>
        public Prof_Mat_Row FindByPrfAndMat(int prfId, int matId)
        {
            // The filter is built by concatenating the two integers; because they are ints, the
            // text stays numeric and cannot alter the expression.
            DataRow[] t = SelectDataRows(ed.azm(171320) + prfId.ToString() + ed.azm(171270) + matId.ToString());
            // No match returns null rather than an empty row.
            if (t.Length == 0) 
                return null;
            // With several matches, for example the same profile and material under two companies,
            // only the first row is returned.
            return t[0].ToSpRow() as Prof_Mat_Row;
        }
        #endregion Methods 
    }

    /// <summary>
    /// Class layer for table factory Prof_Mat_Factory.
    /// </summary>
    public static class Prof_Mat_Factory
    {
        #region Fields (1) 

        /// <summary>
        /// Fournisseur de données spécifique pour cette table.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;
        #endregion Fields 

        #region Methods (5) 

        public static Prof_Mat_Table GetAll()
        {
            // Passing the adapter by reference makes it the one Save will use.
            return (new Prof_Mat_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(171281), ref dataAdapter)));
        }
        public static Prof_Mat_Table GetTblEmpty()
        {
            // Fetches by id -1 to get the column layout with no rows, on the assumption that no
            // record uses that id, and keeps the adapter so new rows can be saved.
            return (new Prof_Mat_Table(ConnexionManager.PlmMain.GetSPById(ed.azm(171294), ed.azm(170727), -1, ref dataAdapter, "")));
        }

        /// <summary>
        /// Méthode GetById.
        /// </summary>
        /// <param name="prfId">Numéro identifiant de Prof.</param>
        /// <param name="matId">Numéro identifiant de Mat.</param>
        /// <param name="cpyId">Numéro identifiant de Cpy.</param>
        /// <returns>Table contenant les enregistrements.</returns>
        public static Prof_Mat_Table GetById(int prfId, int matId, int cpyId)
        {
            Prof_Mat_Table t;
            SP_DataTable tbl = null;
            try
            {
                // The two fragments are joined with no separator, so each must carry its own
                // spacing.
                string sql = ed.azm(170734);
                sql += ed.azm(173813);
                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(173795), DbType.Int32, prfId);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(173724), DbType.Int32, matId);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(173716), DbType.Int32, cpyId);
                // Replaces the shared adapter, so saves go through whichever query ran last.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                t = new Prof_Mat_Table(tbl);
            }
            catch (Exception ex)
            {
                // Errors are logged and reported to the caller as null.
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
            return t;
        }

        /// <summary>
        /// Méthode GetByCpyId.
        /// </summary>
        /// <param name="cpyId">Numéro identifiant de Cpy.</param>
        /// <returns>Table contenant les enregistrements.</returns>
        public static Prof_Mat_Table GetByCpyId(int cpyId)
        {
            Prof_Mat_Table t;
            SP_DataTable tbl = null;
            try
            {
                string sql = ed.azm(173695);
                sql += ed.azm(173989);
                sql += ed.azm(173968);
                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(173960), DbType.Int32, cpyId);
                // Same adapter handover as GetById; only the company filter differs.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                t = new Prof_Mat_Table(tbl);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
            return t;
        }

        /// <summary>
        /// Méthode GetProfMatForMaterial.
        /// </summary>
        /// <param name="matId">Numéro identifiant de Metal.</param>
        /// <param name="cpyId">Numéro identifiant de Cpy.</param>
        /// <returns>Table contenant les enregistrements.</returns>
        public static Prof_Mat_Table GetProfMatForMaterial(int matId, int cpyId)
        {
            Prof_Mat_Table t;
            SP_DataTable tbl = null;
            try
            {
                string sql = ed.azm(173902);
                sql += ed.azm(173385);
                sql += ed.azm(173324);
                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(173852), DbType.Int32, matId);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(173284), DbType.Int32, cpyId);
                // This lookup also becomes the source of the adapter used by Save.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                t = new Prof_Mat_Table(tbl);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
            return t;
        }
        #endregion Methods 

        #region Methods (2) 


        /// <summary>
        /// Méthode GetProfMatForProfile.
        /// </summary>
        /// <param name="prfId">Numéro identifiant de Prf.</param>
        /// <param name="cpyId">Numéro identifiant de Cpy.</param>
        /// <returns>Table contenant les enregistrements.</returns>
        public static Prof_Mat_Table GetProfMatForProfile(int prfId, int cpyId)
        {
            Prof_Mat_Table t;
            SP_DataTable tbl = null;
            try
            {
                string sql = ed.azm(172705);
                sql += ed.azm(172645);
                sql += ed.azm(172592);
                System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(172701), DbType.Int32, prfId);
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(172584), DbType.Int32, cpyId);
                // Loading by profile replaces the adapter used by later saves.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                t = new Prof_Mat_Table(tbl);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
            return t;
        }

        /// <summary>
        /// Méthode Save.
        /// </summary>
        /// <param name="table"></param>
        public static void Save(Prof_Mat_Table table)
        {
            // Writes through the adapter from the most recent load; with no earlier load it is
            // null.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, table);
        }
        #endregion Methods 
    }
}
