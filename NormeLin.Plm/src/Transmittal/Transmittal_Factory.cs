using System;
using System.Linq;
using System.Data.Common;
using System.Text.RegularExpressions;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Transmittal
{
    public static partial class Transmittal_Factory
    {
        #region Usings
        #endregion

        /// <summary>
        /// DbDataAdaptater nécessaire pour mise à jour : initialisé par les fonctions GetEmpty, GetAll, GetById, GetByCpyId, GetByComId, GetByCpyIdAndProjectInfo
        /// </summary>
        private static DbDataAdapter _da;

        #region Variables for Count and Query manipulation
        private const string PROJECT = "{PROJECT}";
        /// <summary>
        /// Matches {PRONUM} or {PRONUM:fmt}; group 2 holds ":fmt", e.g. "{PRONUM:000}" gives the
        /// format "000".
        /// </summary>
        private const string TTL_NUM_PATTERN = @"{(PRONUM(:\w+)?)}"; //"PRONUM:00000"
        /// <summary>
        /// Matches {NUMBER} or {NUMBER:fmt}; this is filled from the table-wide row count, not the
        /// per-project count.
        /// </summary>
        private const string TTL_COM_NUM_PATTERN = @"{(NUMBER(:\w+)?)}"; //"TTLPRONUM:00000" "0:0000000"
        #endregion

        #region generic fonctions

        /// <summary>
        /// Obtenir une table transmittal_ vide (toutes les colonnes),
        /// qui ne connait donc que la structure mais pas les données.
        /// </summary>
        /// <remarks>Notez que le DbDataAdapteur localisé dans Transmittal_Factory est configuré pour cette table servant à la mise à jour de donnée</remarks>
        /// <returns>Retourne une table transmittal_ vide</returns>
        public static Transmittal_Table GetEmpty()
        {
            return new Transmittal_Table(ConnexionManager.PlmMain.GetEmptyDataTable(NormeLin.Plm.Transmittal.Transmittal_Query.qGetEmpty , ref _da));
        }

        /// <summary>
        /// Exécuter la query nommée qGetAll. Obtenir une table transmittal_ complète (toutes les colonnes, et toutes les données) 
        /// </summary>
        /// <returns>Retourne une table transmittal_ (toutes les colonnes, et toutes les données) </returns>
        public static Transmittal_Table GetAll()
        {
            return new Transmittal_Table(ConnexionManager.PlmMain.GetSPAll(NormeLin.Plm.Transmittal.Transmittal_Query.qGetAll , ref _da));
        }

        /// <summary>
        /// Exécuter la query nommée qGetById. Obtenir une table transmittal_ avec les données dont la PKEY est égale à l'ID spécifié
        /// </summary>
        /// <param name="id">PKEY à rechercher</param>
        /// <returns>Retourne une table transmittal_ avec les données dont la PKEY est égale à l'ID spécifié</returns>
        public static Transmittal_Table GetById(int id)
        {
            return new Transmittal_Table(ConnexionManager.PlmMain.GetSPById(NormeLin.Plm.Transmittal.Transmittal_Query.qGetById, Transmittal_Query.pIDTransmittal, id , ref _da));
        }

        public static Transmittal_Table GetByCpyId(int id)
        {
            return new Transmittal_Table(ConnexionManager.PlmMain.GetSPById(NormeLin.Plm.Transmittal.Transmittal_Query.qGetByCpyId, Transmittal_Query.pIDCompany, id, ref _da));
        }

        public static Transmittal_Table GetByComId(int id)
        {
            return new Transmittal_Table(ConnexionManager.PlmMain.GetSPById(NormeLin.Plm.Transmittal.Transmittal_Query.qGetByComId, Transmittal_Query.pIDProject, id, ref _da));
        }

        public static Transmittal_Table GetByCpyIdAndProjectInfo(int cpyId)
        {
            DbCommand lCmd = null;
            SP_DataTable lTable = null;
            // TTL_NUM is taken as stored, through TRANSMITTAL.*.
            String lExtraZZ = @"SELECT TRANSMITTAL.*, PROJECT.COM_NUM, PROJECT.COM_NAM " + Environment.NewLine;
            // When Param.Contract is set, the origin company name is added because project data is
            // replicated to every company; the join to OrigCpy is made in every case.
            if (ValvoNia.Base.Param.Contract)
                lExtraZZ += ", OrigCpy.CPY_NOM as OCPY_NOM " + Environment.NewLine; //Compagnie d'origine du projet,  LES DONNÉES DU PROJET SONT REPLIQUÉ À TOUTE LES COMPAGNIE DU SYSTÈME
            lExtraZZ += @"FROM TRANSMITTAL, PROJECT, company PrjCpy, COMPANY OrigCpy " + Environment.NewLine;
            lExtraZZ += @"WHERE TRANSMITTAL.COM_ID = PROJECT.COM_ID AND TRANSMITTAL.CPY_ID = @CPYID AND PROJECT.CPY_ID = prjcpy.CPY_ID and prjcpy.cpy_orig_id = OrigCpy.CPY_ID" + Environment.NewLine; //Prendre par jointure le projet correspondant à la compagnie
            lExtraZZ += @" ORDER BY COM_NUM, TTL_NUM ";
            lCmd = ConnexionManager.PlmMain.GetCommand(lExtraZZ);

            // The parameter name must match @CPYID in the WHERE clause.
            ConnexionManager.PlmMain.AddIntParameter(lCmd, Transmittal_Query.pIDCompany, cpyId);

            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(lCmd, ref lTable);
            // Columns taken from a join keep the database nullability, so they are relaxed here to
            // allow rows to be added or edited without these values.
            lTable.Columns[Transmittal_Table.Description.Fields.ADR_ID].AllowDBNull = true;
            if ((ValvoNia.Base.Param.Contract))
            {
                lTable.Columns["OCPY_NOM"].AllowDBNull = true;
                lTable.Columns["CPY_NOM"].AllowDBNull = true;
            }
            Transmittal_Table lRetour = new Transmittal_Table(lTable);
            // The joined select yields no key, so TTL_ID is set as the primary key explicitly.
            lRetour.SetPrimaryKey(Transmittal_Table.Description.Fields.TTL_ID);
            return lRetour;
        }

        #endregion

        #region specific 
        public static string QueryGetByComId(int comId)
        {
            String lStr = Transmittal_Query.qGetByComId;
            // The query text is formatted with the value, so {0} in qGetByComId receives comId
            // directly, not through a parameter.
            lStr = String.Format(lStr, comId);
            return lStr;
        }

        public static string QueryGetByCpyIdAndState(int cpyId, int comId, params TransmittalStatus[] statusList)
        {
            String lStr = null;
            String lWhere = null;
            String lStatus = null;
            String lJoins = null;
            // A comId of zero or less means all projects.
            if ( (comId > 0) )
                lWhere += String.Format(" AND TTL.COM_ID={0} ", comId);
            if (statusList != null && statusList.Length > 0)
            {
                // A null or empty statusList adds no status filter; one status gives a single
                // equality test, several give OR'ed tests.
                if (statusList.Length == 1)
                    lStatus = string.Format(" AND TTL.TTL_STA={0} ", (int)statusList[0]);
                else
                {
                    String lG = null;
                    foreach (TransmittalStatus st in statusList)
                    {
                        if (lG != null)
                            lG += " OR ";
                        lG += String.Format(" TTL.TTL_STA={0} ", (int)st);
                    }
                    lStatus = lStatus + @" AND ( " + lG + " ) " + Environment.NewLine;
                    // The document join is added only when more than one status is given.
                    lJoins = String.Concat(lJoins, @" left join document on TTL.DOC_NUM = document.doc_num ");
                }
            }
            // qGetByComId is filled with {0}=joins, {1}=cpyId, {2}=project filter and {3}=status
            // filter; null parts format as empty text.
            lStr += string.Format(Transmittal_Query.qGetByComId, lJoins, cpyId, lWhere, lStatus );
            return lStr;
        }
        
        
        /// <summary>
        /// Builds the next transmittal number from the pattern. Example: with a pattern
        /// "{PROJECT}-{PRONUM:000}", project "ABC" and 4 existing transmittals on it, the result is
        /// "ABC-005". ttlComCnt stays -1 when comId &lt;= 0.
        /// </summary>
        public static String GetNextNum(int cpyId, int comId, out int ttlComCnt)
        {
            String lPattern = Param.TransmittalNumberPattern;
            int lNb = -1;
            ttlComCnt = -1;
            NormeLin.Base.Project.Project_Row lProjectInfo = null;
            String lComNam = null, lComPattern = null;
            Match lMatchZZ = null;
            String lPatternZZ, lComPatternZZ;

            if (comId > 0)
            {
                // GetFirst is assumed to return a row; an unknown comId is not handled here.
                lProjectInfo = NormeLin.Base.Project.Project_Factory.GetById(comId).GetFirst();
                lComNam = lProjectInfo.COM_NAM.ToString().Trim(); //Au cas ou c'est null
                lComPattern = lProjectInfo.COM_TTL_NUM_PATTERN.ToString().Trim(); //Au cas ou c'est null
                // A non-blank project pattern overrides the global pattern.
                if (String.IsNullOrWhiteSpace(lComPattern) == false) //Vérifier si le pattern du project 
                {
                    if (lComPattern != lPattern)
                        lPattern = lComPattern;
                }
                // Counts the project's existing transmittals and adds 1; a failed count raises an
                // exception.
                ttlComCnt = GetCountForProject(comId) + 1;
            }
            else
                lComNam = String.Empty;

            // {PROJECT} is replaced before the regexes run, so a project name containing pattern
            // tokens would be processed as well.
            if (lPattern.Contains(PROJECT)) //Replace Project Name
                lPattern = lPattern.Replace(PROJECT, String.IsNullOrWhiteSpace(lComNam) == true ? "" : lComNam);

            Regex r = new Regex(TTL_NUM_PATTERN);

            if (r.IsMatch(lPattern))
            {
                lMatchZZ = r.Match(lPattern);
                lPatternZZ = lMatchZZ.Value;
                lComPatternZZ = "";
                // Groups.Count is always 3 for this regex; an unmatched group 2 is empty, which
                // gives the default ToString format.
                if (lMatchZZ.Groups.Count > 2)
                    lComPatternZZ = lMatchZZ.Groups[2].Value.Trim(':');
                // Replace changes every identical occurrence of the token, but only the first
                // matched form is used.
                lPattern = lPattern.Replace(lPatternZZ, ttlComCnt.ToString(lComPatternZZ));
            }

            Regex r2 = new Regex(TTL_COM_NUM_PATTERN);

            if (r2.IsMatch(lPattern))
            {
                // NbEnregistrement counts all transmittal rows in the table, so concurrent or
                // deleted rows can produce repeated or skipped numbers.
                lNb = NbEnregistrement();
                lMatchZZ = r2.Match(lPattern);
                String lPatternZZ2 = lMatchZZ.Value;
                String lComPatternZZ2 = "";
                if (lMatchZZ.Groups.Count > 2)
                    lComPatternZZ2 = lMatchZZ.Groups[2].Value.Trim(':');
                lPattern = lPattern.Replace(lPatternZZ2, (lNb + 1).ToString(lComPatternZZ2));
            }
            return lPattern;
        }

        /// <summary>
        /// Retourne le nombre de transmittal sur le projet en question
        /// </summary>
        /// <returns></returns>
        public static int GetCountForProject(int comId)
        {
            int lResult = -1;
            DbCommand lCmd = ConnexionManager.PlmMain.GetCommand(NormeLin.Plm.Transmittal.Transmittal_Query.q_GetCountForProject);
            ConnexionManager.PlmMain.AddIntParameter(lCmd, Transmittal_Query.pIDProject, comId);
            try
            {
                // A failed query is passed on to the caller.
                lResult = Convert.ToInt32(lCmd.ExecuteScalar());
            }
            catch
            {
                throw;
            }
            return lResult;
        }

        public static bool ExistingTransmittal(String num, out String message)
        {
            String lStr = Transmittal_Query.qGetByNum;
            DbCommand lCmd = null;
            DbDataReader lDr = null;
            lStr = lStr + @" and TRANSMITTAL.TTL_NUM = @TTLNUM " + System.Environment.NewLine;
            lCmd = ConnexionManager.PlmMain.GetCommand(lStr);
            ConnexionManager.PlmMain.AddStringParameter(lCmd, Transmittal_Query.pTTLNum, num);
            // Returns true both when the number exists and when the query fails; message tells the
            // two cases apart.
            try
            {
                lDr = ConnexionManager.PlmMain.GetReader(lCmd);
                if (lDr.HasRows == true)
                    message = "This transmittal already exit";
                else
                    message = null;
            }
            catch
            {
                message = "Error on request";
            }
            finally
            {
                if (lDr != null)
                {
                    lDr.Close();
                    lDr.Dispose();
                }
            }
            return (message != null);

        }

        public static Boolean RequiresRespByDate(int ttlId)
        {
            String lStr = Transmittal_Query.q_RequireRespByDate;
            DbCommand lCmd = null;
            Int64 lNb = 0;
            lCmd = ConnexionManager.PlmMain.GetCommand(lStr);
            ConnexionManager.PlmMain.AddIntParameter(lCmd, Transmittal_Query.pIDTransmittal, ttlId);
            try
            {
                lNb = Convert.ToInt64(lCmd.ExecuteScalar());
            }
            catch
            {
                //On cache l'erreur puisque par défaut le transmittal va retourner un résultat où la valeur sera non requise
            }
            return (lNb > 0);

        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(Plm.Transmittal.Transmittal_Table.Description.Name);
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(Plm.Transmittal.Transmittal_Table.Description.Name);
        }

        #endregion

        #region actions
        /// <summary>
        /// Mettre à jour les modifications faites à table transmittal_ dans la source de données.
        /// </summary>
        /// <param name="table">La table transmittal_ à mettre à jour</param>
        public static void Save(Transmittal_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(_da, table);
        } 
        #endregion
    }
}
