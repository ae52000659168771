using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Plm.Enums;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    public static partial class FeedbackFbkCsl_Factory
    {
        /// <summary>
        /// Type G correspondant à la découpe des débits.
        /// </summary>
        public const Int32 FFC_TYP_G_CUT_LENGTH = 97;
        /// <summary>
        /// Type G correspondant à la solution par défaut.
        /// </summary>
        public const Int32 FFC_TYP_G_DEFAULT = 95;
        /// <summary>
        /// Type G correspondant à la solution par défaut.
        /// </summary>
        public const Int32 FFC_TYP_G_DEFAULT2 = 93;
        /// <summary>
        /// Type G correspondant au type atelier Traitement psolaire.
        /// </summary>
        public const Int32 FFC_TYP_G_DEFAULT3 = 96;
        /// <summary>
        /// Type G correspondant au type atelier Traitement psolaire.
        /// </summary>
        public const Int32 FFC_TYP_G_DEFAULT4 = 97;
        /// <summary>
        /// Type G correspondant à 0.
        /// </summary>
        public const Int32 FFC_TYP_G_ZERO = 0;
        /// <summary>
        /// Condition pour filtrer les FFC en fonction du type G.
        /// </summary>
        public const String FFC_TYP_G_CONDITION = "ISNULL(FFC.FFC_TYPE_G, @FFC_TYPE_G) IN (@FFC_TYPE_G, @FFC_TYPE_G_0)";
        /// <summary>
        /// Condition pour filtrer les FFC en fonction du type G.
        /// </summary>
        public const String FFC_TYP_G_CONDITION_PSR = "ISNULL(FFC.FFC_TYPE_G, @FFC_TYPE_G) IN (@FFC_TYPE_G, @FFC_TYPE_G_0,@FFC_TYPE_G2)";
        /// <summary>
        /// Condition pour filtrer les FFC en fonction du type G.
        /// </summary>
        public const String FFC_TYP_G_CONDITION_PSR_ALL = "ISNULL(FFC.FFC_TYPE_G, @FFC_TYPE_G) IN (@FFC_TYPE_G, @FFC_TYPE_G_0,@FFC_TYPE_G2,@FFC_TYPE_G3,@FFC_TYPE_G4)";

        /// <summary>
        /// Prépare la requête SQL pour Postgre (requête CSL qui est le debit ou l'on unité une
        /// unité corresond à une longuer de debit, le nombre de pièce est toujours à 1)
        /// </summary>
        /// <returns>L'instruction SQL.</returns>
        /// <remarks>SP_FEEDBACK_FBK_CSL depuis EXAPLM_P</remarks>
        private static string GetText_SP_FEEDBACK_FBK_CSL_Postgre()
        {
            // Concatenates the Postgre definition text of each schema, one per line, in this
            // order.
            var optb2 = new StringBuilder();
            optb2.AppendLine(ParamEC_ActivitySchema.ParamEC_ActivityPostgre);
            optb2.AppendLine(DefinitionTableSchema.DefinitionTablePostgre);
            optb2.AppendLine(DefinitionDataSchema.DefinitionDataPostgre);
            optb2.AppendLine(ExaOpBarAccessSchema.ExaOpBarAccessPostgre);
            optb2.AppendLine(ExaOpBarFeedbackSchema.ExaOpBarFeedbackPostgre);
            optb2.AppendLine(EngBarFeedbackSchema.EngBarFeedbackPostgre);
            optb2.AppendLine(ExaFabrianzJobSchema.ExaFabrianzJobPostgre);
            optb2.AppendLine(StampAssignmentSchema.StampAssignmentPostgre);
            optb2.AppendLine(CommunSchema.CommunPostgre);
            return optb2.ToString();
        }

        /// <summary>
        /// A single adapter shared by every read in this class. Each call replaces it, so it only
        /// ever belongs to the most recent query, including when calls run at the same time.
        /// </summary>
        private static DbDataAdapter sfcga;

        /// <summary>
        /// Renvoi la table FeedbackFbkCslTable en accédant par la procédure stockée.
        /// </summary>
        /// <returns>Données pour FeedbackFbkCslTable.</returns>
        public static FeedbackFbkCsl_Table GetAll()
        {
            // The stored procedure name is taken from this method's name at run time, so renaming
            // GetAll changes which procedure is called.
            return new FeedbackFbkCsl_Table(ConnexionManager.PlmMain.GetSPAll(System.Reflection.MethodBase.GetCurrentMethod().Name, ref sfcga));
        }

        /// <summary>
        /// Renvoi la table FeedbackFbkCslTable en accédant par la procédure stockée.
        /// </summary>
        /// <param name="iIdFeedbackFbkRaw">Id feedbackref Id.</param>
        /// <returns>Données pour FeedbackFbkCslTable.</returns>
        public static FeedbackFbkCsl_Table GetById(int iIdFeedbackFbkRaw)
        {
            // The procedure name comes from the method name and the parameter name from nameof, so
            // renaming either the method or iIdFeedbackFbkRaw changes what is sent to the
            // database.
            return new FeedbackFbkCsl_Table(ConnexionManager.PlmMain.GetSPById(System.Reflection.MethodBase.GetCurrentMethod().Name, nameof(iIdFeedbackFbkRaw), iIdFeedbackFbkRaw, ref sfcga));
        }

        /// <summary>
        /// Renvoi la table FeedbackFbkCslTable en accédant par la procédure stockée.
        /// </summary>
        /// <returns>Données pour FeedbackFbkCslTable.</returns>
        public static FeedbackFbkCsl_Table GetExistingRawKey(Int32 cpyId, String cnc, Int32 dat, Int32 tim)
        {
            SP_DataTable tab = null;
            String sqlText = null;
            DbCommand cmd = null;

            // sqlText starts as null. C# string concatenation treats null as empty, so the first
            // += yields plain "SELECT".
            sqlText += "SELECT" + System.Environment.NewLine;
            sqlText += "*" + System.Environment.NewLine;
            sqlText += "FROM FEEDBACK_RAW AS F" + System.Environment.NewLine;
            // A LEFT JOIN keeps raw feedback rows that have no matching bar access. For those rows
            // the OBA columns come back null.
            sqlText += "LEFT JOIN OP_BAR_ACCESS AS OBA ON ";
            sqlText += "OBA.OBA_CPY_ID = F.FBK_RAW_CPY_ID_FROM ";
            sqlText += "AND OBA.OBA_CODE = F.FBK_RAW_BAR_CODE ";
            sqlText += "AND OBA.OBA_COUNTER = F.FBK_RAW_BAR_COUNTER ";
            sqlText += "WHERE" + System.Environment.NewLine;
            // All four values together form the raw-file key: origin company, file name, date and
            // time as integers.
            sqlText += "F.FBK_RAW_CPY_ID_FROM = @iCpyId" + System.Environment.NewLine;
            sqlText += "AND F.FBK_RAW_FILENAME = @iFileName" + System.Environment.NewLine;
            sqlText += "AND F.FBK_RAW_DATE = @iDate" + System.Environment.NewLine;
            sqlText += "AND F.FBK_RAW_TIME = @iTime" + System.Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sqlText);
            ConnexionManager.PlmMain.AddParameter(cmd, "@iCpyId", DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@iFileName", DbType.String, cnc);
            ConnexionManager.PlmMain.AddParameter(cmd, "@iDate", DbType.Int32, dat);
            ConnexionManager.PlmMain.AddParameter(cmd, "@iTime", DbType.Int32, tim);
            // Exceptions are not caught here, unlike GetByCpyIdTop and GetManualEntry, so database
            // errors reach the caller.
            sfcga = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tab);

            return new FeedbackFbkCsl_Table(tab);
        }

        /// <summary>
        /// Renvoi la table FeedbackFbkCslTable en accédant par la procédure stockée.
        /// </summary>
        /// <param name="cpyId">Id du client d'origine.</param>
        /// <param name="top">Le nombre de retour désiré.</param>
        /// <returns>Données pour FeedbackFbkCslTable.</returns>
        public static FeedbackFbkCsl_Table GetByCpyIdTop(Int32 cpyId, Int32 top)
        {
            SP_DataTable tab = null;
            DbCommand cmd = null;

            try
            {
                /**************************************************************************************************************/
                // Commandes SQL :
                String sqlText = String.Format("SELECT TOP {0} * FROM FEEDBACK_FBK_CSL AS FFR" + System.Environment.NewLine, top);
                sqlText += "WHERE FFR.CPY_ID_FROM = @CPY_ID_FROM" + System.Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sqlText);

                // Données d'entrée obligatoire :
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID_FROM", DbType.Int32, cpyId);

                /**************************************************************************************************************/
                // Récupération des données :
                sfcga = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tab);

                /**************************************************************************************************************/
                // Renvoi du résultat :
                return new FeedbackFbkCsl_Table(tab);
            }
            catch
            {
                // Any failure returns null instead of throwing, so callers must test for null as
                // well as for an empty table.
                return null;
            }
        }

        /// <summary>
        /// Reads manual feedback entries from the V_MFB_CPY_ID view for one origin company and one
        /// MON_ID. Errors give null, the same as in GetByCpyIdTop.
        /// </summary>
        public static FeedbackFbkCsl_Table GetManualEntry(Int32 cpyId, Int32 monId)
        {
            SP_DataTable tab = null;
            DbCommand cmd = null;

            try
            {
                /**************************************************************************************************************/
                // Commandes SQL :
                String sqlText = Constantes.SQL_SELECT_ALL + System.Environment.NewLine;
                sqlText += "FROM V_MFB_CPY_ID AS FFR" + System.Environment.NewLine;
                sqlText += "WHERE FFR.CPY_ID_FROM = @CPY_ID_FROM" + System.Environment.NewLine;
                // There is no trailing newline, so any clause appended later would need its own
                // leading separator.
                sqlText += "AND FFR.MON_ID = @MON_ID";
                cmd = ConnexionManager.PlmMain.GetCommand(sqlText);

                // Données d'entrée obligatoire :
                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID_FROM", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@MON_ID", DbType.Int32, monId);

                /**************************************************************************************************************/
                // Récupération des données :
                sfcga = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tab);

                /**************************************************************************************************************/
                // Renvoi du résultat :
                return new FeedbackFbkCsl_Table(tab);
            }
            catch
            {
                // Any failure returns null rather than an exception.
                return null;
            }
        }

        /// <summary>
        /// Méthode qui récupère tous les feedback des bars liés a un objId pour un nombre de jour (défault = 1, peut aller jusqu'à 31)
        /// </summary>
        /// <param name="objId">L'objId à contrôler.</param>
        /// <param name="startDate">Date de filtrage du début.</param>
        /// <param name="endDate">Date du filtrage de la fin.</param>
        /// <param name="includeWaiting">if set to <c>true</c> [include waiting bars for employee feedbacks].</param>
        /// <param name="barAnalysisFilter">Filtre de l'analyse des barres</param>
        /// <returns>SP_DataTable contenant les données sur les widgets.</returns>
        public static FeedbackFbkCsl_Table GetBarsFeedback(Int32 objId, DateTime? startDate, DateTime? endDate, Boolean includeWaiting, BarAnalysisFilter barAnalysisFilter = BarAnalysisFilter.Workstation)
        {
            SP_DataTable tab = null;
            DbCommand cmd = null;
            // The column to filter on comes from the attribute on the enum value. If it is empty
            // there is nothing to filter on, so the method stops before any SQL is built.
            String filter = barAnalysisFilter.GetTableFieldAttribute();

            if (String.IsNullOrWhiteSpace(filter))
            {
                throw new ArgumentNullException(nameof(barAnalysisFilter));
            }

            // Only the date and type clauses are optional. Each is added only when its value is
            // set. For example, a start date with no end date adds ">= @iStartDate" and no upper
            // bound. The "frk." prefix and the waiting-type clause are added only when the filter
            // is not Feedback, and the waiting-type clause also needs includeWaiting to be false.
            var sqlWhere = String.Format("WHERE {0}OBJ_ID = @iObjId {2} {3} {4} {5}",
                                    String.Concat("frk.", filter, "").If(barAnalysisFilter != BarAnalysisFilter.Feedback),
                                    Traduction.TradWord(G9World.Theme.TXT_ATELIER),
                                    filter,
                                    "AND FBK_RAW_DATE >= @iStartDate ".If(startDate.HasValue),
                                    "AND FBK_RAW_DATE <= @iEndDate".If(endDate.HasValue),
                                    String.Format("{0}", " AND FBK_RAW_TYPE != @iBarTypeWaiting".If(!includeWaiting)).If(barAnalysisFilter != BarAnalysisFilter.Feedback));
            /**************************************************************************************************************/
            // Commandes SQL :

            String sqlText = sqlWhere;

            cmd = ConnexionManager.PlmMain.GetCommand(sqlText);
            // 300 seconds, which is five minutes, instead of the provider default.
            cmd.CommandTimeout = 300; //Requête longue, je mets à 5 min pour être sur de récupérer l'info

            /**************************************************************************************************************/
            // Données d'entrée obligatoire :
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@iObjId", objId);
            // Date parameters are added under the same HasValue tests that add their clauses, so
            // every placeholder in the text has a matching parameter.
            if (startDate.HasValue)
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@iStartDate", startDate.Value);
            if (endDate.HasValue)
                ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@iEndDate", endDate.Value);

            /**************************************************************************************************************/
            // Récupération des données :
            sfcga = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tab);

            /**************************************************************************************************************/
            // Renvoi du résultat :
            return new FeedbackFbkCsl_Table(tab);
        }
    }
}
