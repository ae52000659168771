/*
 * Answers yes/no, count and revision-number questions about projects and parts stored in the
 * component, component_history and part tables, and builds and drops the tables used to compare
 * two revisions of a project. Every method follows the same pattern: it assembles SQL text, gets a
 * command from ConnexionManager.PlmMain, binds integer or string parameters, then reads either the
 * reader's HasRows flag or a scalar parsed with Int32.Parse. The only shared setting read here is
 * Param.bPreAssemblage, which adds validation filters in NeedRevision.
 * BuildTempoForRevisionComparaison is meant to be followed by DropTempoForRevisionComparaison once
 * the comparison is finished.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using ValvoNia.Base;
using NormeLin.Base.Messagerie;

namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory
    {
        /// <summary>
        /// Indique si un projet a un sous assemblage
        /// Note : uniquement assemblage et preassemblage
        /// </summary>
        /// <returns></returns>
        public static bool HaveSubAssembly(int comId)
        {
            DbCommand cmd = null;
            bool blRtn = true;

            DbDataReader rdr = null;
            try
            {
                // The query looks for child rows whose ccom2_ccom_id points at the given project
                // and whose ccom2_not_id is one of the two listed values; no column value is read,
                // only whether a row exists.
                string strRequete = @"" + Environment.NewLine;
                strRequete = strRequete + @"SELECT	ccom2_id" + Environment.NewLine;
                strRequete = strRequete + @"FROM dbo.component WHERE ccom2_ccom_id = @pm_ccom_id" + Environment.NewLine;
                strRequete = strRequete + @"AND    ccom2_not_id IN (2, 4);" + Environment.NewLine;
                
                cmd = ConnexionManager.PlmMain.GetCommand(strRequete);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pm_ccom_id", DbType.Int32, comId);
                
                rdr = ConnexionManager.PlmMain.GetReader(cmd);
                
                // The result is whether at least one matching row exists. An exception from the
                // query propagates to the caller after the finally block runs.
                blRtn = rdr.HasRows;
                
            }
            finally
            {
                // rdr stays null if GetCommand, AddParameter or GetReader throws, so the null
                // check keeps the finally block from failing and hiding the original exception.
                if (rdr != null)
                {
                    rdr.Close();
                    rdr.Dispose();
                }
            }

            return blRtn;
        }

        /// <summary>
        /// Test la nécéssitéde créer une nouvelle révision lors de la modification d'un projet
        /// </summary>
        /// <param name="iComId">Id du projet</param>
        /// <param name="iNoRevision">no de révision</param>
        /// <returns>Indique si une nouvelle révision est nécessaire</returns>
        public static bool NeedRevision(int iComId, int iNoRevision)
        {
            DbDataReader rdr = null;

            StringBuilder sbQuery = new StringBuilder();
            DbCommand cmd;
            bool bNeedReversion = false;

            // On construit d'abord une requête pour tester si il n'y a pas de révision ultérieure
            bNeedReversion = false;


            // First check: any row for this project whose revision is at or above the requested
            // number means a revision is needed.
            sbQuery.AppendLine(@"SELECT 1 FROM component");
            sbQuery.AppendLine(@"	WHERE ccom_id = @pm_ccom_id");
            sbQuery.AppendLine(@"	AND ccom_no_revision >= @pm_ccom_no_revision");

            // When Param.bPreAssemblage is set, only rows with a preassembly validation count. The
            // same filter is applied to the history query below, so both checks stay consistent.
            if (Param.bPreAssemblage)
            {
                sbQuery.AppendLine(@" AND (ccom_validation_preassemblage IS NOT NULL)");
            }
            sbQuery.AppendLine(@"	LIMIT 1;");

            cmd = ConnexionManager.PlmMain.GetCommand(sbQuery.ToString());
            ConnexionManager.PlmMain.AddParameter(cmd, "@pm_ccom_id", DbType.Int32, iComId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pm_ccom_no_revision", DbType.Int32, iNoRevision);
            try
            {
                rdr = ConnexionManager.PlmMain.GetReader(cmd);
                // A hit on the first query returns true straight away and the history query is
                // skipped.
                bNeedReversion = rdr.HasRows;
                if (!bNeedReversion)
                {
                    // The first reader is closed before a second reader is opened through the same
                    // connection manager.
                    rdr.Close();

                    // On construit la requêtes 
                    sbQuery.Length = 0;

                    sbQuery.AppendLine(@"SELECT ccomh_proj_files_hashcode AS hashcode,");
                    sbQuery.AppendLine(@"ccomh_not_id AS not_id");
                    sbQuery.AppendLine(@"	FROM component_history");
                    sbQuery.AppendLine(@"	WHERE ccomh_ccom_id = @pm_ccom_id");
                    sbQuery.AppendLine(@"	AND ccomh_no_revision = @pm_ccom_no_revision");

                    if (Param.bPreAssemblage)
                    {
                        sbQuery.AppendLine(@" AND (ccomh_validation_preassemblage IS NOT NULL)");
                    }
                    sbQuery.AppendLine(@"	LIMIT 1;");

                    cmd = ConnexionManager.PlmMain.GetCommand(sbQuery.ToString());
                    ConnexionManager.PlmMain.AddParameter(cmd, "@pm_ccom_id", DbType.Int32, iComId);
                    // The history check uses the previous revision. For example, iNoRevision = 3
                    // with no component row at revision 3 or above makes this query look for
                    // history revision 2 and return true if that row exists.
                    ConnexionManager.PlmMain.AddParameter(cmd, "@pm_ccom_no_revision", DbType.Int32, iNoRevision - 1);

                    rdr = ConnexionManager.PlmMain.GetReader(cmd);
                    bNeedReversion = rdr.HasRows;
                }
            }
            finally
            {
                // This closes whichever reader rdr refers to last, normally the history reader,
                // since the first one was already closed above.
                if (rdr != null)
                {
                    rdr.Close();
                    rdr.Dispose();
                }
            }

            return bNeedReversion;
        }

        /// <summary>
        /// Retourne le dernier numéro de révision pour le projet
        /// </summary>
        /// <param name="iComId"></param>
        /// <returns></returns>
        public static int NumeroRevisionActuel(int iComId)
        {
            DbCommand cmdMax = ConnexionManager.PlmMain.GetCommand(@"SELECT MAX(ccom2_no_revision) FROM component WHERE ccom_id = @pm_ccom_id");
            ConnexionManager.PlmMain.AddParameter(cmdMax, "@pm_ccom_id", DbType.Int32, iComId);

            int maxRevision;

            try
            {
                // MAX over no matching rows yields SQL NULL, which ExecuteScalar returns as
                // DBNull.Value. Its ToString() is an empty string, so Int32.Parse throws and the
                // catch returns -1.
                maxRevision = Int32.Parse(cmdMax.ExecuteScalar().ToString());
            }
            catch
            {
                // Any failure, whether a query error or an unparsable value, is reported as -1
                // rather than thrown, so callers must test for -1.
                maxRevision = -1;
            }
            return maxRevision;
        }

        /// <summary>
        /// Same pattern as NumeroRevisionActuel but on the part table. It returns the highest
        /// pce2_no_revision for the given pce_id, or -1 when none exists or the query fails.
        /// </summary>
        public static int NumeroRevisionActuelForPart(int pceId)
        {
            //On cherche la révision de la pièce seulement pas celle du dernier PCE_ID
            DbCommand cmdMax = ConnexionManager.PlmMain.GetCommand(@"SELECT MAX(pce2_no_revision) FROM part WHERE pce_id = @pm_pce_id");
            ConnexionManager.PlmMain.AddParameter(cmdMax, "@pm_pce_id", DbType.Int32, pceId);

            int maxRevision;

            try
            {
                maxRevision = Int32.Parse(cmdMax.ExecuteScalar().ToString());
            }
            catch
            {
                maxRevision = -1;
            }
            return maxRevision;
        }

        /// <summary>
        /// Counts the projects of a company, optionally narrowed to one cnt_id. It returns -1 on
        /// any error instead of throwing.
        /// </summary>
        public static int NbProject(int cpyId, int cntId)
        {
            string cmdStr = @"SELECT COUNT(1) FROM component WHERE cpy_id = @pm_cpy_id";

            // A cntId of zero or less leaves out the filter, so all projects of the company are
            // counted.
            if (cntId > 0)
            {
                cmdStr += @" AND cnt_id = @pm_cnt_id";
            }


            try
            {
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(cmdStr);
                ConnexionManager.PlmMain.AddParameter(cmd, "@pm_cpy_id", DbType.Int32, cpyId);
                // The second parameter is bound under the same condition that added its clause, so
                // the SQL text and the parameter list always match.
                if (cntId > 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@pm_cnt_id", DbType.Int32, cntId);
                }

                // COUNT always returns a row, so the parse only fails on a query error, which the
                // catch turns into -1.
                return Int32.Parse(cmd.ExecuteScalar().ToString());
            }

            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Indique si l'entreprise en parametre a deja un projet standard
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static bool HaveStdProject(int cpyId)
        {
            DbCommand cmd;

            // The two state ids come from Constantes and are placed directly in the SQL text. Only
            // the company id is a bound parameter.
            String requete = @"SELECT ccom_id FROM component"
                                + @" WHERE cpy_id = @pm_cpy_id"
                                + @" AND ccom_std = 1"
                                + @" AND (ccom_not_id = " + Constantes.constIdEtatAssemblage 
                                + @" OR ccom_not_id = " + Constantes.constIdEtatPreAssemblage + ")";
            requete += @" LIMIT 1 ";

            cmd = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pm_cpy_id", DbType.Int32, cpyId);

            DbDataReader rdr = null;
            bool bRet = false;

            try
            {
                rdr = ConnexionManager.PlmMain.GetReader(cmd);
                // Errors from GetReader are swallowed, so a failed query yields false, the same
                // answer as "no standard project".
                bRet = rdr.HasRows;
            }
            catch
            {
            }


            // Cleanup runs after the empty catch rather than in a finally block. It still always
            // runs here because the catch lets no exception escape.
            if (rdr != null)
            {
                rdr.Close();
                rdr.Dispose();
                rdr = null;
            }

            return bRet;
        }

        /// <summary>
        /// Indique si un projet est utilisable en standard
        /// </summary>
        /// <param name="comId"></param>
        /// <returns></returns>
        public static bool CanUsedAsStdProject(int comId)
        {
            string strRqt = "";
            // Un projet de niveau mère ne doit pas être prototype
            strRqt = @"SELECT COUNT(" + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + ".ccom_id) FROM " + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + " ";
            strRqt += @" INNER JOIN component ON component.ccom_id = " + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + ".ccom_id";
            // The view is joined to component so that the prototype flag, named by
            // constComponentsVar.Prototype, and ccom_std can be tested. Matching rows are
            // non-prototype, non-standard projects in the assembly state.
            strRqt += @" WHERE component." + constComponentsVar.Prototype + " = 0"

                + @" AND component.ccom_std = 0"
                + @" AND " + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + ".ccom_not_id = " + Constantes.constIdEtatAssemblage;

            strRqt += " AND " + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + ".ccom_id = @pm_ccom_id";
            // The last clause keeps only rows where the view's cpy_id equals the project's
            // ccom_faa_cpy_id.
            strRqt += " AND " + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + ".cpy_id = ccom_faa_cpy_id;";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strRqt);
            ConnexionManager.PlmMain.AddParameter(cmd, "@pm_ccom_id", DbType.Int32, comId);

            // There is no catch here, so a query error or a non-numeric result is thrown to the
            // caller.
            int iRtn = Int32.Parse(cmd.ExecuteScalar().ToString());

            // The project is considered usable as standard only when no row matches the conditions
            // above. One match makes the result false.
            return (iRtn == 0);
        }

        /// <summary>
        /// Indique si un projet standard peut être converti en projet perso/contrib
        /// </summary>
        /// <param name="comId">Id du projet</param>
        /// <returns></returns>
        public static bool CanConvertStdProjectToAnyOtherProjectType(int comId)
        {
            string strRqt = "";

            DbCommand cmd;

            strRqt = @"SELECT COUNT(" + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + ".ccom_id) FROM " + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage;
            strRqt += @" INNER JOIN component ON component.ccom_id = " + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + ".ccom_id ";
            // Unlike CanUsedAsStdProject, this counts prototype projects (flag = 1) and does not
            // filter on the assembly state.
            strRqt += @" WHERE component." + constComponentsVar.Prototype + " = 1 ";


            strRqt += @"AND " + Constantes.constNomVueDonneePublique_AssemblagePreAssemblage + ".ccom_id = @pm_ccom_id ";
            // Here the company test compares component.cpy_id with component.ccom_faa_cpy_id on
            // the component table itself.
            strRqt += @"AND component.ccom_std = 0 AND component.cpy_id=component.ccom_faa_cpy_id; ";

            cmd = ConnexionManager.PlmMain.GetCommand(strRqt);

            ConnexionManager.PlmMain.AddParameter(cmd, "@pm_ccom_id", DbType.Int32, comId);

            // Conversion is allowed only when the count is zero. Query errors propagate.
            return ( Int32.Parse(cmd.ExecuteScalar().ToString()) == 0);
        }

        /// <summary>
        /// Construit les tables de comparaison des projets entre les revisions passées en paramètres
        /// </summary>
        /// <param name="iComId"></param>
        /// <param name="iNumRevMin"></param>
        /// <param name="iNumRevMax"></param>
        public static void BuildTempoForRevisionComparaison(int iComId, int iNumRevMin, int iNumRevMax)
        {
            DbCommand cmd;

            // sRequeteProjectForRevision is called once per revision, first iNumRevMin and then
            // iNumRevMax, and each generated statement is executed as a non-query.
            string strRequete = sRequeteProjectForRevision(iComId.ToString(), iNumRevMin.ToString(), Constantes.constFuturePossessionVariableRequete);
            cmd = ConnexionManager.PlmMain.GetCommand(strRequete);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);

            // creation de la table en fonction des revisions spécifiées
            strRequete = sRequeteProjectForRevision(iComId.ToString(), iNumRevMax.ToString(), Constantes.constFuturePossessionVariableRequete);
            cmd = ConnexionManager.PlmMain.GetCommand(strRequete);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// Détruit les tables créées par la fonction BuildTempoForRevisionComparaison
        /// </summary>
        public static void DropTempoForRevisionComparaison()
        {
            DbCommand cmd;

            // DROP TABLE IF EXISTS lets this run even when the build step was never called or
            // stopped partway. The two drops are independent statements.
            String strQuery = "DROP TABLE IF EXISTS " + constComponentOldDiff + ";";

            cmd = ConnexionManager.PlmMain.GetCommand(strQuery);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);

            strQuery = "DROP TABLE IF EXISTS " + constComponentDiff + ";";

            cmd = ConnexionManager.PlmMain.GetCommand(strQuery);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// Indique si un projet existe déjà
        /// </summary>
        /// <param name="comNam">Nom du projet</param>
        /// <returns>true : un projet de ce nom existe , false : inverse</returns>
        public static bool ExisteProjectName(string comNam)
        {
            DbCommand cmd;
            bool bRet = false;

            // The name must match ccom_nam exactly as the database compares it. The value is bound
            // as a String parameter, not concatenated into the SQL text.
            cmd = ConnexionManager.PlmMain.GetCommand(
                @"SELECT ccom_id FROM component WHERE ccom_nam = @pm_ccom_nam;");

            ConnexionManager.PlmMain.AddParameter(cmd, "@pm_ccom_nam", DbType.String, comNam);

            // The reader is obtained before the try block, so if GetReader throws there is no
            // reader to close and the exception goes straight to the caller.
            DbDataReader rdr = ConnexionManager.PlmMain.GetReader(cmd);
            try
            {
                bRet = rdr.HasRows;
            }
            finally
            {
                rdr.Close();
                rdr.Dispose();
            }

            return bRet;
        }
    }
}
