/*
 * Runs archive operations against PLM databases: moving a project by its COM_ID through a stored
 * procedure, checking that the archive procedures are present at an expected version, reinstalling
 * them, and walking a project's fabjobs. The move and the fabjob walk fall back to the main PLM
 * connection when none is given, while the check and the reinstall need explicit connections. The
 * check compares the caller's version with PROC_Version read from arc_procedures, and the
 * reinstall passes a version under that same parameter name.
 */
using System;
using System.Data.Common;
using System.Text;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Archiving
{
    public static class ArcMove_Factory
    {

        /**
         * Déplace tout un projet vers une archive
         */
        public static void MoveProject(int comId, ConnectionFlavorBase cnx = null)
        {
            // A null connection falls back to ConnexionManager.PlmMain, so callers can omit it.
            if(cnx == null)
                cnx = ConnexionManager.PlmMain;
            DbCommand cmd = cnx.GetStoredProcedureCommand("kCompanyProject_Move");
            cnx.AddParameter(cmd, "COM_ID", comId);
            cmd.ExecuteNonQuery();
        }

        /**
         * Test si les procedures de purge sont installées coorectement
         * dans la base d'arhive
         */
        public static bool ExistsProjectArcProc(string ver, ConnectionFlavorBase cnx)
        {
            object result = null;
            StringBuilder cmdText = new StringBuilder();
            // One batch yields four result sets: the version row, then one count for each of three
            // procedures.
            cmdText.AppendLine("Select PROC_Version from arc_procedures");

            cmdText.AppendLine("SELECT count(*) FROM sys.objects");
            cmdText.AppendLine("WHERE OBJECT_ID = OBJECT_ID(N'[dbo].[kPack_Move_Project]') AND type in (N'P', N'PC')");

            cmdText.AppendLine("SELECT count(*) FROM sys.objects");
            cmdText.AppendLine("  WHERE OBJECT_ID = OBJECT_ID(N'[dbo].[kCompanyProject_Move]') AND type in (N'P', N'PC')");

            cmdText.AppendLine("SELECT count(*) FROM sys.objects");
            cmdText.AppendLine("  WHERE OBJECT_ID = OBJECT_ID(N'[dbo].[kCompanyProject_Restaure]') AND type in (N'P', N'PC')");


            using (DbDataReader reader = cnx.GetCommand(cmdText.ToString()).ExecuteReader())
            {
                // Only the first column of the first row is kept; an empty arc_procedures leaves
                // result null, so the method returns false.
                if (reader.Read())
                    result = reader.GetValue(0);
                // Every later result set needs a row with a nonzero count; if
                // kCompanyProject_Restaure is missing, its count is 0 and false is returned before
                // the version is compared.
                while (reader.NextResult())
                    if (!reader.Read() || Convert.ToInt32(reader.GetValue(0)) == 0)
                        return false;
            }

            // The comparison is on strings: a stored 3 matches ver "3", but not "3.0".
            if (result != null)
                if (ver == result.ToString())
                    return true;
            return false;
        }

        /**
         * Réinstalle les procedures
         */
        public static void InstallProjectArcProc(ConnectionFlavorBase main, ConnectionFlavorBase arc, string ver)
        {
            ComArcGenerator cag = new ComArcGenerator(arc.DbName);
            DbCommand cmd = null;

            // Both scripts are generated for the archive database name, yet run on the main
            // connection, the drop script first.
            cmd = main.GetCommand(cag.DropScript);
            cmd.ExecuteNonQuery();
            cmd = main.GetCommand(cag.Script);
            cmd.ExecuteNonQuery();

            // ReinstallArcProc receives the generated script itself along with the archive
            // database name.
            cmd =  main.GetStoredProcedureCommand("ReinstallArcProc");
            main.AddParameter(cmd, "Script", cag.Script);
            main.AddParameter(cmd, "PROC_Version", ver);
            // The separators are passed as parameters so the procedure can split the script and
            // build its DROP statements from them.
            main.AddParameter(cmd, "Del", "DROP PROCEDURE ");
            main.AddParameter(cmd, "NewLine", Environment.NewLine);
            main.AddParameter(cmd, "GO", Environment.NewLine + "GO ");
            main.AddParameter(cmd, "Database", arc.DbName);
            cmd.ExecuteNonQuery();
        }

        /**
         * Construction des dependances pour un projet
         */
        public static void BuildProjectDependencies(int comId, ConnectionFlavorBase cnx = null)
        {
            var fabjobList = Fabjob.Fabjob_Factory.GetByComId(comId, cnx);
            // Fabjobs are fetched through cnx, but the project lookup for each MEF_ID takes no
            // connection.
            foreach (Fabjob.Fabjob_Row fj in fabjobList)
            {
                NormeLin.Base.Project.Project_Factory.GetByMefId(fj.MEF_ID.ToInt32());
            }
 
        }
    }
}
