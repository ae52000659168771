/*
 * Static data access for the BASECOMPOSITION rows through ConnexionManager.PlmMain. Each of the
 * three loads wraps its result in a Component_Table and replaces the shared adapter field with the
 * one it used. Save writes a table back through its own adapter, or through that field when the
 * table has none. DeleteAll and NbEnregistrement work on the whole table, and ExtendValidity gives
 * the open-ended rows of a product an end revision.
 */
using System;
using System.Data.Common;
using NormeLin.Base.Composite;


namespace NormeLin.Base.Component
{
    public static class Component_Factory
    {
        /// <summary>
        /// Shared by every load in this class and overwritten by each one; Save uses it only for a
        /// table that carries no adapter of its own.
        /// </summary>
        static DbDataAdapter adapter;

        public static Component_Table GetAll()
        {
            return new Component_Table(ConnexionManager.PlmMain.GetSPAll("SP_GET_COMPOSITION_ALL", ref adapter));
        }

        public static Component_Table GetById(int iIdComponent)
        {
			return new Component_Table(ConnexionManager.PlmMain.GetSPById("SP_GET_COMPOSITION_ID", "@BASECOMPOSITION_ID", iIdComponent, ref adapter));
        }

        /// <summary>Retourne la décomposition d'un produit à une révision donnée</summary>
        public static Component_Table GetByPidRev(int pId, int rev)
        {
            DbCommand cm = null;
            Component_Table tbl = null;
            SP_DataTable dt=null;
            try
            {
                String sql = "SELECT X.CMP_ID, X.PRD_PID, X.PRD_CID, X.CMP_REV_START, X.CMP_REV_END, X.CMP_QTE, X.CMP_CID_CREATE, X.CMP_DATE_CREATE, X.CMP_CID_UPDATE, X.CMP_DATE_UPDATE " +
                             Environment.NewLine + "FROM PLM.BASECOMPOSITION X" +
                             Environment.NewLine + "WHERE X.PRD_PID = @PID";
                             
                // With rev above 0, only rows whose window holds rev are kept: CMP_REV_START at
                // most rev, and CMP_REV_END null, 0 or at least rev. For rev 4, a row with start 2
                // and end 0 is kept, and a row with start 1 and end 3 is dropped. A rev of 0 or
                // below returns every row of the product.
                if (rev> 0)
                {
                    sql += Environment.NewLine + "AND X.CMP_REV_START <= @REV" +
                           Environment.NewLine + "AND (COALESCE(X.CMP_REV_END, 0) = 0 OR X.CMP_REV_END >= @REV)";
                }
                cm = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cm, "@PID", System.Data.DbType.Int32, pId);
                // This must use the same test as the SQL above; otherwise the query would name
                // @REV without a value, or the command would carry a parameter the query never
                // uses.
                if (rev > 0)
                    ConnexionManager.PlmMain.AddParameter(cm, "@REV", System.Data.DbType.Int32, rev);

                // Overwrites the shared adapter, so a later Save of a table lacking its own
                // adapter goes through this command.
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cm, ref dt);
                tbl = new Component_Table(dt);

                return tbl;
            }
            catch
            {
                
                // Any failure while building or running the query yields null instead of an
                // exception, so callers must test for null.
                return null;
            }
            
            
        }

		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("BASECOMPOSITION");
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("BASECOMPOSITION");
		}

		public static void Save(Component_Table tblComponent)
		{
            ConnexionManager.PlmMain.SaveTable(tblComponent.DbDataAdapter ?? adapter, tblComponent);
		}

        static public bool ExtendValidity(int prdID, int newRevNum)
        {
            try
            {
                // Rows of the product whose CMP_REV_END is null or 0 get newRevNum, and rows
                // already closed keep their end. For example, ends 0, null and 3 become newRevNum,
                // newRevNum and 3.
                String sql = "UPDATE PLM.BASECOMPOSITION X " +
                             " SET X.CMP_REV_END = @REVEND" +
                             " WHERE X.PRD_PID = @PID" +
                             " AND coalesce(X.CMP_REV_END, 0) = 0"; // On ne veut pas touter les produits sur lesquels ce compo autorise une évolution de révision !
                DbCommand cm = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cm, "@PID", System.Data.DbType.Int32, prdID);
                ConnexionManager.PlmMain.AddParameter(cm, "@REVEND", System.Data.DbType.Int32, newRevNum);
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cm, false);
                return true;
            }
            catch
            {
                // True only means no exception was raised; a product with no open rows also
                // returns true.
                return false;
            }
        }

    }
}
