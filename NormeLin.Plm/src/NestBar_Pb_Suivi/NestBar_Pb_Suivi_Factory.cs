/*
 * Reads and writes rows of NESTBAR_PB_SUIVI through ConnexionManager.PlmMain. Each loader fills an
 * SP_DataTable, wraps it in NestBar_Pb_Suivi_Table and keeps the data adapter that filled it in
 * one static field. GetAll takes every row, GetByNesId takes the rows of one nest's bars, and
 * GetByMefId takes the rows of every bar linked to a feeder. Save writes back through whichever
 * adapter the latest load left, so a table should be saved before another load replaces that
 * adapter. GetByNesId and GetByMefId log any exception and return null, while the other methods
 * catch nothing.
 */
using lmdat = NormeLin;

namespace NormeLin.Plm.NestBar_Pb_Suivi
{
    public static class NestBar_Pb_Suivi_Factory
    {
        /// <summary>
        /// Shared by every loader: each load overwrites it and Save reuses it, so it stays null
        /// until a loader has run.
        /// </summary>
        static System.Data.Common.DbDataAdapter _nestbarPbSuivi_dataAdapter;

        public static NestBar_Pb_Suivi_Table GetAll()
        {
            // Passed by ref so GetSPAll can replace the stored adapter with the one for this
            // table; if its result isn't an SP_DataTable, the cast throws InvalidCastException,
            // which nothing here catches.
            return new NestBar_Pb_Suivi_Table((SP_DataTable)ConnexionManager.PlmMain.GetSPAll("NESTBAR_PB_SUIVI", ref _nestbarPbSuivi_dataAdapter));

        }

        /// <summary>
        /// Matches state rows whose BAR_ID belongs to a NESTBAR row carrying the given NES_ID.
        /// </summary>
        public static NestBar_Pb_Suivi_Table GetByNesId(int nesId)
        {
            try
            {
                string sql = "";
                sql = sql + "SELECT  NESTBAR_PB_SUIVI.* " + System.Environment.NewLine;
                sql = sql + "FROM    NESTBAR_PB_SUIVI " + System.Environment.NewLine;
                // If the hinted index IX_NESTBAR_1 is renamed or dropped, SQL Server rejects the
                // query, and the method logs the error and returns null.
                sql = sql + "INNER JOIN NESTBAR WITH (INDEX=IX_NESTBAR_1) ON NESTBAR.BAR_ID = NESTBAR_PB_SUIVI.BAR_ID " + System.Environment.NewLine;
                sql = sql + "WHERE NESTBAR.NES_ID = @NES_ID " + System.Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "NES_ID", nesId);

                lmdat.SP_DataTable dt = null;

                // dt starts null and is filled through ref; the returned adapter replaces the
                // shared one, so Save now targets this query.
                _nestbarPbSuivi_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new NestBar_Pb_Suivi_Table(dt);
            }
            catch (System.Exception ex)
            {
                // Any failure in building or running the query ends up here, so callers must check
                // the result for null.
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the progress states of every nestbar linked to the given MOFeeder.
        /// </summary>
        /// <param name="mefId"></param>
        /// <returns></returns>
        public static NestBar_Pb_Suivi_Table GetByMefId(int mefId)
        {
            try
            {
                //Fetches every pb/progress state for every nestbar related to the MOFeeder.
                string sql = "";
                sql += "SELECT  NESTBAR_PB_SUIVI.* " + System.Environment.NewLine;
                sql += "FROM    NESTBAR_PB_SUIVI " + System.Environment.NewLine;
                sql += "INNER JOIN NESTBAR WITH (INDEX=IX_NESTBAR_1) ON NESTBAR.BAR_ID = NESTBAR_PB_SUIVI.BAR_ID " + System.Environment.NewLine;
                // The path runs from bar to nest, to program relation, to program, to feeder
                // relation, to feeder, with no DISTINCT. For example, if one nest belongs to two
                // programs of feeder 5, each of its state rows comes back twice.
                sql += "INNER JOIN NESTBAR_PBM_PROGRAM_REL WITH (INDEX=IX_NESTBAR_PBM_PROGRAM_REL_2 ) ON NESTBAR_PBM_PROGRAM_REL.NES_ID = NESTBAR.NES_ID " + System.Environment.NewLine;
                sql += "INNER JOIN NESTBAR_PBM_PROGRAM WITH (INDEX=PK_NESTBAR_PBM_PROGRAM) ON NESTBAR_PBM_PROGRAM.NPP_ID = NESTBAR_PBM_PROGRAM_REL.NPP_ID " + System.Environment.NewLine;
                sql += "INNER JOIN MOFEEDER_PROGRAM_REL WITH (INDEX=IX_MOFEEDER_PROGRAM_REL_2 ) ON MOFEEDER_PROGRAM_REL.NPP_ID  = NESTBAR_PBM_PROGRAM.NPP_ID " + System.Environment.NewLine;
                sql += "INNER JOIN MOFEEDER WITH (INDEX=IX_MOFEEDER_1) ON MOFEEDER.MEF_ID = MOFEEDER_PROGRAM_REL.MEF_ID " + System.Environment.NewLine;
                sql += "WHERE MOFEEDER.MEF_ID = @MEF_ID " + System.Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "MEF_ID", mefId);

                lmdat.SP_DataTable dt = null;

                // Replaces the shared adapter as GetByNesId does, so the next Save uses this
                // query's adapter.
                _nestbarPbSuivi_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new NestBar_Pb_Suivi_Table(dt);
            }
            catch (System.Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex);
                return null;
            }
        }

        public static void DeleteAll()
        {
            // Removes every row of the database table, not only the loaded ones, and catches
            // nothing.
            ConnexionManager.PlmMain.DeleteAll("NESTBAR_PB_SUIVI");
        }

        public static int NbEnregistrement()
        {
            // Counts rows in the database table, whatever has been loaded.
            return ConnexionManager.PlmMain.GetRowCount("NESTBAR_PB_SUIVI");
        }

        public static void Save(NestBar_Pb_Suivi_Table table)
        {
            // Uses the adapter from the most recent load, not one tied to the table passed in;
            // before any load that adapter is null.
            ConnexionManager.PlmMain.SaveTable(_nestbarPbSuivi_dataAdapter, table);
        }
    }
}
