/*
 * Reads template rows by id, by TOL_COR value or all at once, and saves edited tables. Every load
 * hands the static adapterXls to the call that fills it, either by ref or by assignment. Save
 * always writes through that field, so the last load decides which adapter a save uses, whatever
 * table is passed.
 */
namespace NormeLin.Plm.Xls_Template
{
    public static class Xls_Template_Factory
    {
        private static System.Data.Common.DbDataAdapter adapterXls;

        public static Xls_Template_Table GetById(int xlsId)
        {
            // Uses the same stored procedure as GetAll, here filtered by XLS_ID; the ref adapter
            // can be replaced by the call.
            return new Xls_Template_Table( 
                ConnexionManager.PlmMain.GetSPById(
                    "SP_SELECT_XLS_TEMPLATE",
                    "XLS_ID",
                    xlsId,
                    ref adapterXls,
                    ""
                    )
                );
        }

        public static Xls_Template_Table GetByTolCor(int tolCor)
        {
            NormeLin.SP_DataTable dt = null;
            System.Data.Common.DbCommand cmd;
            string sSql = "";

            sSql += "SELECT" + System.Environment.NewLine;
            sSql += "    DORREVIK_WCBML.XLS_ID," + System.Environment.NewLine;
            sSql += "    DORREVIK_WCBML.XLS_NAM," + System.Environment.NewLine;
            sSql += "    DORREVIK_WCBML.TOL_COR," + System.Environment.NewLine;
            sSql += "    DORREVIK_WCBML.XLS_DES," + System.Environment.NewLine;
            sSql += "    DORREVIK_WCBML.XLS_FILE" + System.Environment.NewLine;
            sSql += "FROM" + System.Environment.NewLine;
            sSql += "    DORREVIK_WCBML" + System.Environment.NewLine;
            sSql += "WHERE" + System.Environment.NewLine;
            // Templates with TOL_COR null or 0 always come back, plus those equal to the argument.
            // For example, tolCor 5 gives rows with null, 0 or 5, while tolCor 0 gives only the
            // null and 0 rows.
            sSql += "    ( isnull( DORREVIK_WCBML.TOL_COR, 0 ) = 0 )" + System.Environment.NewLine;
            sSql += "    OR ( DORREVIK_WCBML.TOL_COR = @TOL_COR )" + System.Environment.NewLine;
            sSql += "ORDER BY" + System.Environment.NewLine;
            sSql += "    DORREVIK_WCBML.XLS_NAM" + System.Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSql);            
            ConnexionManager.PlmMain.AddParameter(cmd, "@TOL_COR", System.Data.DbType.Int32, tolCor);
            // The adapter built for this parameterised command becomes the shared one that Save
            // uses.
            adapterXls = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            
            return new Xls_Template_Table(dt);
        }

        public static Xls_Template_Table GetAll()
        {
            return new Xls_Template_Table(
                ConnexionManager.PlmMain.GetSPAll(
                    "SP_SELECT_XLS_TEMPLATE",
                    ref adapterXls
                    )
                );
        }

        public static void Save(Xls_Template_Table tblWsTool)
        {
            ConnexionManager.PlmMain.SaveTable(adapterXls, tblWsTool);
        }
    }
}
