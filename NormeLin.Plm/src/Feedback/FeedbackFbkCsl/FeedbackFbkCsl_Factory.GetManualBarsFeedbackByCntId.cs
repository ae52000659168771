using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

// ReSharper disable BadParensSplitLineExpressionAlign
namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {

        #region GetManualBarsFeedback

        #region GetManualBarsFeedbackByCntId

        /// <summary>
        /// A appeler pour tri au début de l'inventaire pour les barres de production qui seront seulement consommées le jour même
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="cntId"></param>
        /// <returns></returns>
        public static FeedbackFbkCsl_Table GetManualBarsFeedbackByCntId(int cpyId, int cntId)
        {
            string query;
            DbCommand command;
            SP_DataTable tbl = null;
            // The first placeholder is written ?@CpyId both here and in AddParameter; the two
            // spellings must stay identical for the value to bind.
            query = @"CALL SP_GetManualBarsFeedbackByCntId(?@CpyId, ?CntId);";
            command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(command, "?@CpyId", DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(command, "?CntId", System.Data.DbType.Int32, cntId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out tbl, false, false);
            return new FeedbackFbkCsl_Table(tbl);
        }

        #endregion GetManualBarsFeedbackByCntId

        #region GetManualBarsFeedbackByComId

        /// <summary>
        /// A Appeler pour le consolidation des commentaires de barres de production
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="comId"></param>
        /// <returns></returns>
        public static FeedbackFbkCsl_Table GetManualBarsFeedbackByComId(int cpyId, int comId)
        {
            string query;
            DbCommand command;
            SP_DataTable tbl = null;
            // Same ?@CpyId spelling as the counter variant; keep the CALL text and the
            // AddParameter name in step.
            query = @"CALL SP_GetManualBarsFeedbackByComId(?@CpyId, ?ComId);";
            command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(command, "?@CpyId", DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(command, "?ComId", System.Data.DbType.Int32, comId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out tbl, false, false);
            return new FeedbackFbkCsl_Table(tbl);

        }

        #endregion GetManualBarsFeedbackByComId

        #endregion GetManualBarsFeedback


        #region EmployeeToConsolid

        #region GetEmployeeToConsolid

        /// <summary>
        /// La requête suivante Récupère les données employeurs pour enregistrement en database
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static DataTable GetEmployeeToConsolid(int cpyId)
        {
            string query;
            DbCommand command;
            SP_DataTable tbl = null;
            query = @"CALL SP_GetEmployeeToConsolid(?CpyId);";
            command = ConnexionManager.PlmMain.GetCommand(query);
            // A 1200-second timeout because this procedure may run long; the command default would
            // cut it short.
            command.CommandTimeout = 1200;
            // The parameter name differs in case from ?CpyId in the CALL text; binding relies on
            // the provider matching names without regard to case.
            ConnexionManager.PlmMain.AddParameter(command, "?cpyId", DbType.Int32, cpyId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out tbl, false, false);
            return tbl;
        }

        #endregion GetEmployeeToConsolid

        #endregion EmployeeToConsolid


        #region GetFbkCslToConsolid

        /// <summary>
        /// Récupère les feedback des sessions avec un flag IsConsolid=0. Prend en compte la totale journée mais ce n'est pas grave
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static HashSet<int> GetFbkCslToConsolid(int cpyId)
        {
            // Zero or a negative company id is rejected before any database call is made.
            if (cpyId <= 0)
            {
                throw new System.ArgumentOutOfRangeException(nameof(cpyId));
            }
            DbCommand command;
            HashSet<int> ffcIdList;
            string query = @"CALL SP_GetFbkCslToConsolid(?CpyId);";
            command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(command, "?CpyId", System.Data.DbType.Int32, cpyId);
            // A 600-second timeout allows the procedure to scan a full day of sessions.
            command.CommandTimeout = 600;
            IDataReader dr = ConnexionManager.PlmMain.GetReader(command);
            int ffcId;
            ffcIdList = new HashSet<int>();
            using (dr)
            {
                while (dr.Read())
                {
                    // A null or unconvertible id reads as -1 and is skipped, so such rows never
                    // enter the result; the HashSet also drops duplicate ids, so each session id
                    // appears once.
                    ffcId = dr[0].ToInt32(-1);
                    if (ffcId != -1)
                    {
                        ffcIdList.Add(ffcId);
                    }
                }
            }
            return ffcIdList;
        }

        #endregion GetFbkCslToConsolid


        #region UpdateEmployeForFfcList

        /// <summary>
        /// Cette requête met à jour employe3 pour chaque feedback de la liste
        /// </summary>
        /// <param name="ffcIdList"></param>
        /// <returns></returns>
        public static int UpdateEmployeForFfcList(HashSet<int> ffcIdList, IEnumerable<ITabNameAndColId> equivList)
        {
            string query;
            DbCommand command;
            query = @"CALL SP_UpdateEmployeForFfcList(?FfcIdList, ?EquivList);";
            command = ConnexionManager.PlmMain.GetCommand(query);
            // The whole id set is sent as one list parameter, so the update runs in a single round
            // trip whatever the number of feedbacks; the name has no ? prefix, unlike the other
            // parameters.
            ConnexionManager.PlmMain.AddIntListParameter(command, "FfcIdList", ffcIdList);
            ConnexionManager.PlmMain.AddTabNameAndColIdListParameter(command, "EquivList", equivList);
            // Returns the row count reported by the non-query execution.
            return ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, false);
        }

        #endregion UpdateEmployeForFfcList


        #region InsertEmployeeEquivForEquivList

        /// <summary>
        /// Cette requête met à jour employe3 pour chaque feedback de EquivList
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="equivList">List des users à ajouter</param>
        /// <returns></returns>
        public static int InsertEmployeeEquivForEquivList(int cpyId,
            IEnumerable<ITabNameAndColId> equivList)
        {
            // Zero or a negative company id is rejected before any database call is made.
            if (cpyId <= 0)
            {
                throw new System.ArgumentOutOfRangeException(nameof(cpyId));
            }
            DbCommand command;
            string query = @"CALL SP_InsertEmployeeEquivForEquivList(?CurrUserId, ?CpyId, ?EquivList);";
            command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(command, "?CpyId", cpyId);
            // The current user's id is sent along so the procedure receives who added the
            // equivalences.
            ConnexionManager.PlmMain.AddIntParameter(command, "?CurrUserId", CurrentUser.ID);
            ConnexionManager.PlmMain.AddTabNameAndColIdListParameter(command, "EquivList", equivList);
            return ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, false);
        }

        #endregion InsertEmployeeEquivFotEquivList


        #region GetBarCutForEvvetiaExport

        /// <summary>
        /// Cette fonction retourne les données pour l'export Evvetia. voir SP_GetBarCutForEvvetiaExport
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="lnkId">L'id du lien qui défini l'endroit où on trouvera le fichier d'export</param>
        /// <param name="lastId">Dernier id pris en compte par l'export</param>
        /// <param name="projectPrefix">Le préfix du projet par défaut ""</param>
        /// <returns></returns>
        public static FeedbackFbkCsl_Table GetBarCutForEvvetiaExport(int cpyId, int lnkId, int lastId, string projectPrefix)
        {
            // The placeholders are bound out of their CALL order below; each is matched by name,
            // so the binding order does not decide which value reaches which argument.
            string query = @"CALL SP_GetBarCutForEvvetiaExport(?CpyId,"+
                            @"?FeedbackType," +
                                @"?ExportId," +
                                @"?LastId," +
                                @"?ProjectPrefix);";
            DbCommand command;
            SP_DataTable tbl = null;
            command = ConnexionManager.PlmMain.GetCommand(query);

            //Le dernier id exporté
            ConnexionManager.PlmMain.AddIntParameter(command, "?LastId", lastId);

            //L'id du lien qui défini le chemin d'accès du ficher à exporter
            ConnexionManager.PlmMain.AddIntParameter(command, "?ExportId", lnkId);
            ConnexionManager.PlmMain.AddIntParameter(command, "?CpyId", cpyId);

            //Le pefix du projet
            ConnexionManager.PlmMain.AddParameter(command, "?ProjectPrefix", System.Data.DbType.String, projectPrefix);

            //export effectué sur la barre de mise au profil
            ConnexionManager.PlmMain.AddIntParameter(command, "?ProductGroup", FFC_TYP_G_DEFAULT);
            // ?ProductGroup and ?ProductGroup2 are bound but not named in the CALL text, so the
            // procedure receives only the five listed placeholders.
            ConnexionManager.PlmMain.AddIntParameter(command, "?ProductGroup2", 97);
            // FeedbackType is always 0 here; it is not taken from the caller.
            ConnexionManager.PlmMain.AddIntParameter(command, "?FeedbackType", 0);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out tbl, false, false);
            return new FeedbackFbkCsl_Table(tbl);
        }

        #endregion GetBarCutForEvvetiaExport


        #region GetFeedbackPlateWithNestingError

        /// <summary>
        /// Cette fonction retourne les feedback à l'origine de l'exception dévécue dans nesting3
        /// </summary>
        /// <returns></returns>
        public static DataTable GetFeedbackPlateWithNestingError(int companyId = -1)
        {
            string query;
            DbCommand command;
            SP_DataTable tbl = null;
            // The base query text comes from GetFeedbackPlateWithNestingErrorQuery, and the WHERE
            // clause is appended to it, so that text must end where a WHERE can follow.
            query = GetFeedbackPlateWithNestingErrorQuery(companyId);
            // The filter references ?CompanyId and, like the parameter, is only added when
            // companyId > 0; with the default -1 no company filter applies.
            if (companyId > 0)
            {
                query += @"WHERE Bil.CompanyId=?CompanyId;" + System.Environment.NewLine;
            }
            command = ConnexionManager.PlmMain.GetCommand(query);
            command.CommandTimeout = 500;
            if (companyId > 0)
            {
                ConnexionManager.PlmMain.AddParameter(command, "?CompanyId", DbType.Int32, companyId);
            }
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out tbl);
            return tbl;
        }

        #endregion GetFeedbackPlateWithNestingError

        #region GetFbkProductionQtyDetailForRenrimexExport

        /// <summary>
        /// Returns production quantities for the given parts at one workstation, keyed by Part and
        /// TinId.
        /// </summary>
        public static DataTable GetFbkProductionQtyDetailForRenrimexExport(IEnumerable<ITabGenericStringString> partList,
            string workstationName)
        {
            string query;
            DbCommand command;
            SP_DataTable tbl = null;
            query = @"CALL SP_GetFbkProductionQtyDetailForRenrimexExport(?PartList, ?Emplacement);";
            command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddGenericListParameter(command, "?PartList", partList);
            ConnexionManager.PlmMain.AddStringParameter(command, "?Emplacement", workstationName);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out tbl);
            // Part and TinId together form the primary key, so callers can use Rows.Find on that
            // pair; if the procedure returns two rows with the same Part and TinId, setting the
            // key throws, and if either column is absent, building the key fails.
            tbl.PrimaryKey = new DataColumn[] {tbl.Columns["Part"], tbl.Columns["TinId"]};
            return tbl;
        }

        #endregion GetFbkProductionQtyDetailForRenrimexExport

        #region GetFeedBackNForToday

        /// <summary>
        /// Cette sp retourne les feedbacks d'une journée
        /// </summary>
        /// <returns></returns>
        public static DataTable GetFeedBackNForToday()
        {
            string query;
            DbCommand command;
            SP_DataTable tbl = null;
            // Takes no parameters; the procedure itself decides which day counts as today.
            query = @"CALL SP_GetFeedBackNForToday();" + System.Environment.NewLine;
            command = ConnexionManager.PlmMain.GetCommand(query);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out tbl);
            return tbl;

        }

        #endregion GetFeedBackNForToday


        #region TableBasic

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            string query;
            query = "CALL SP_GetFeedbacksCsl()";
            // Fills the supplied table in place with every row returned by SP_GetFeedbacksCsl.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(query, out dataAdapter));
        }

        #endregion TableBasic

    }
}
