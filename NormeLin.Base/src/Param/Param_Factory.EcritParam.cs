/*
 * Stores per-company settings as rows of the CLIENT_PARAM table and loads the shared Param
 * settings from them. EcritParam inserts one row, choosing which value column is filled and how
 * the value is typed from a one-letter type code. TryRestoreIntParamValue updates a numeric value
 * only if it still holds an expected value. InitParam reads each setting through ValeurParam with
 * a fallback, converts it and assigns it to Param, and in 64-bit processes also loads the remoting
 * manager and passes it the unit. EcritParam and TryRestoreIntParamValue use
 * ConnexionManager.PlmMain when no connection is given.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin.Base.Param
{
    using Param = ValvoNia.Base.Param;

    /// <summary>
    /// Class pour le param factory
    /// </summary>
    public static partial class Param_Factory
    {
        // Defaults of the product code formats when NVC_CODE_FORMAT / NVP_CODE_FORMAT are not set. Chosen values (no part
        // holds the originals): empty, as ValvoNia.Base.Param starts them.
        private const string DefaultCatalogCodeFormat = "";
        private const string DefaultProgarlaVelFormat = "";

        /// <summary>
        /// Écriture d'un paramètre
        /// </summary>
        public static bool EcritParam(int cpyId, string paramName, string paramType, object paramValue, ConnectionFlavorBase cnxObject = null)
        {
            // Both writing methods resolve the connection the same way, so a null argument always
            // targets the main connection.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            // The five listed columns are numeric, string and datetime value slots after the key
            // columns; each type code fills exactly one slot and leaves the other two NULL.
            string cmd = "INSERT INTO CLIENT_PARAM (CPY_ID, PRM_NAME,PRM_NUMERIC_VALUE,PRM_STRING_VALUE,PRM_DATETIME_VALUE)" + Environment.NewLine;
            // Only a string of exactly one character is matched; a null, empty or longer string
            // (for example "IN") ends up returning false before any database work is done.
            if (paramType != null)
                switch (paramType.Length == 1 ? paramType[0] : ' ')
                {
                    case 'B':
                    case 'F':
                    case 'I':
                        cmd += "VALUES (@CPYID, @PRMNAME, @PRMVALUE,NULL,NULL";
                        break;
                    // C and P go to PRM_STRING_VALUE.
                    case 'C':
                    case 'P':
                        cmd += "VALUES (@CPYID, @PRMNAME, NULL,@PRMVALUE,NULL";
                        break;
                    case 'D':
                        cmd += "VALUES (@CPYID, @PRMNAME, NULL,NULL,@PRMVALUE";
                        break;
                    // X fills the same last slot as D, with line breaks in the SQL text, but its
                    // value is bound as Xml below rather than DateTime.
                    case 'X':
                        cmd += "VALUES (@CPYID, @PRMNAME, NULL"
                              + Environment.NewLine
                              + ",NULL"
                              + Environment.NewLine
                              + ",@PRMVALUE";
                        break;
                    default: return false;
                }
            else return false;
            // Closes the VALUES list opened by whichever case matched; unknown codes have already
            // returned.
            cmd += ")";

            try
            {
                DbCommand cmdEcritParam = cnxObject.GetCommand(cmd);
                cnxObject.AddParameter(cmdEcritParam, "@CPYID", DbType.Int32, cpyId);
                cnxObject.AddParameter(cmdEcritParam, "@PRMNAME", DbType.String, paramName);

                // Any paramType reaching this point is one of the letters accepted above, so one
                // case always matches and @PRMVALUE is always bound.
                if (paramType != null)
                    switch (paramType.Length == 1 ? paramType[0] : ' ')
                    {
                        case 'X':
                            cnxObject.AddParameter(cmdEcritParam, "@PRMVALUE", DbType.Xml, paramValue);
                            break;
                        case 'B':
                        case 'F':
                        case 'I':
                            cnxObject.AddParameter(cmdEcritParam, "@PRMVALUE", DbType.Int32, paramValue);
                            break;
                        case 'C':
                        case 'P':
                            cnxObject.AddParameter(cmdEcritParam, "@PRMVALUE", DbType.String, paramValue);
                            break;
                        case 'D':
                            cnxObject.AddParameter(cmdEcritParam, "@PRMVALUE", DbType.DateTime, paramValue);
                            break;

                    }
                // Success means the database reported at least one affected row.
                return cnxObject.ExecDbCommandNonQuery(cmdEcritParam, false) > 0;
            }
            catch { return false; }

        }
        /// <summary>
        /// Tente de restaurer la valeur d'un paramètre client, comme <see cref="EcritParam"/> mais avec vérification de la valeur actuelle
        /// </summary>
        public static bool TryRestoreIntParamValue(int cpyId, string paramName, int expectedCurrentValue, int restoredValue, ConnectionFlavorBase cnxObject = null)
        {
            // Unlike EcritParam, this method has no try/catch, so errors while building or running
            // the command reach the caller.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            // The WHERE clause makes this a compare-and-set: with expected 5 and restored 3, a row
            // holding 5 becomes 3 and true is returned; if the row now holds 6, or no row exists
            // for this company and name, nothing changes and false is returned. No row is ever
            // inserted.
            string cmd = @"UPDATE CLIENT_PARAM SET PRM_NUMERIC_VALUE=@PRMVALUE WHERE CPY_ID=@CPYID AND PRM_NAME=@PRMNAME AND PRM_NUMERIC_VALUE=@PRMCURRENTVALUE";
            DbCommand updateCmd;

            updateCmd = cnxObject.GetCommand(cmd);
            cnxObject.AddParameter(updateCmd, "@PRMVALUE", DbType.Int32, restoredValue);
            cnxObject.AddParameter(updateCmd, "@CPYID", DbType.Int32, cpyId);
            cnxObject.AddParameter(updateCmd, "@PRMNAME", DbType.String, paramName);
            cnxObject.AddParameter(updateCmd, "@PRMCURRENTVALUE", DbType.Int32, expectedCurrentValue);

            return cnxObject.ExecDbCommandNonQuery(updateCmd, false) > 0;
        }

        /// <summary>
        /// Initialisation des Paramètres
        /// </summary>
        public static void InitParam(bool loadManager = true)
        {
            // Each flag is true only when the stored value converts to exactly 1, so a stored 2
            // reads as false; a value Convert.ToInt32 cannot parse throws and stops the rest of
            // the initialisation.
            Param.Contract = Convert.ToInt32(ValeurParam("CONTRAT", 0)) == 1;
            Param.Surface = Convert.ToInt32(ValeurParam("SURFACE", 1)) == 1;

            Param.Unite = (ValvoNia.Base.Enums.Unite)Convert.ToInt32(ValeurParam("UNITE", 1));

            // Remoting is set up only in a 64-bit process and only when the caller asks for it;
            // Param.Unite must already be read, since it is pushed to the remoting control.
            if (Environment.Is64BitProcess && loadManager)
            {
                ValvoNia.Base.Remoting.RemotingManager.Load();

                // A failure in SetUnite is logged under UNITE_REMOTING_INVALIDE and does not stop
                // the remaining settings from loading.
                if (ValvoNia.Base.Remoting.RemotingManager.IsLoaded)
                    try { ValvoNia.Base.Remoting.RemotingManager.RemotingControl.SetUnite(Param.Unite); } catch (Exception ex) { ValvoNia.Base.Log.WriteLog(ex, "UNITE_REMOTING_INVALIDE"); }
            }

            Param.UniteDefaut = Convert.ToInt32(ValeurParam("UNITE_DEFAUT", 1)) == 1;

            Param.PostImportAsync = Convert.ToInt32(ValeurParam("POST_IMPORT_ASYNC", 0)) == 1;

            Param.TreatmentStrict = Convert.ToInt32(ValeurParam("RIGUEUR_TRAITEMENT", 0)) == 1;
            Param.ProductStrict = Convert.ToInt32(ValeurParam("RIGUEUR_PRODUIT", 0)) == 1;
            Param.MaterialStrict = Convert.ToInt32(ValeurParam("RIGUEUR_MATERIAUX", 0)) == 1;
            Param.MainLanguage = ValeurParam("LANGUE", 0).ToEnumType<ValvoNia.Base.Enums.Langue>();
            Param.BackendServiceFolder = ValeurParam("BACKEND_SERVICE_FOLDER", string.Empty).ToString().Trim().AddSlashToDirectory();
            Param.ImportRecalc3D = Convert.ToInt32(ValeurParam("RECALC_3D", 0)) == 1;
            Param.UnitRnd = Convert.ToInt32(ValeurParam("UNITE_ARRONDI", 0));
            Param.ProductCatalogCodeFormat = (ValeurParam("NVC_CODE_FORMAT", DefaultCatalogCodeFormat).ToString().Trim());

            Param.sBaseFolder = ValeurParam("BASE_FOLDER", string.Empty).ToString().Trim().AddSlashToDirectory();
            Param.ProductProgarlaVelFormat = (ValeurParam("NVP_CODE_FORMAT", DefaultProgarlaVelFormat).ToString().Trim());

            Param.PaintingStrict = Convert.ToInt32(ValeurParam("RIGUEUR_PEINTURE", 0)) == 1;

            Param.BackupFolder = ValeurParam("FOLDER_BACKUP", string.Empty).ToString().Trim().AddSlashToDirectory();

            Param.ProfileStrict = Convert.ToInt32(ValeurParam("RIGUEUR_PROFIL", 0)) == 1;

            // The electronic document management settings are read only in debug mode or when the
            // PartManager module is absent; otherwise those two Param values are not assigned
            // here.
            if (Variables.IsModeDebug || !ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.PartManager))
            {
                Param.ElectronicDocumentManagement = Convert.ToInt32(ValeurParam("GDE_GLOBAL_ACTIF", 0)) == 1;
                Param.ElectronicDocumentManagementFolder = ValeurParam("GDE_GLOBAL_FOLDER", string.Empty).ToString().Trim().AddSlashToDirectory();
            }
            Param.BlueprintManagement = Convert.ToInt32(ValeurParam("GESTION_PLAN", 0)) == 1;



            Param.Quarantine = Convert.ToInt32(ValeurParam("QUARANTAINE_ACTIVE", 0)) == 1;
            // Falls back to the string "FFFFFF" when the parameter is not set.
            Param.ProjectNameSubBar = ValeurParam("NC_NOM_PROJET_SOUS_BARRE", "FFFFFF").ToString().Trim();

            Param.PlateNestingAppName = ValeurParam("NOMAPPLI_DEBIT", string.Empty).ToString().Trim();
            // When the usual lookup gives an empty name, a second lookup uses the five-argument
            // overload of ValeurParam with 0 and nulls.
            if (string.IsNullOrEmpty(Param.PlateNestingAppName))
            {
                object oValue = ValeurParam(0, "NOMAPPLI_DEBIT", null, null, null);
                string sValue = oValue?.ToStringValue(null) ?? string.Empty;
                // Only when that second value is also null or whitespace is the default applied;
                // string.Format writes the enum member name, giving "ActcutCore.V10000".
                if (string.IsNullOrWhiteSpace(sValue))
                    Param.PlateNestingAppName = string.Format("ActcutCore.{0}", ValvoNia.Base.Enums.ActcutVersion.V10000);
            }
            Param.IgnoreConsolid = Convert.ToInt32(ValeurParam("PARAM_IGNORECONSOLID", 0)) == 1;

            Param.SupervisorAutoRefreshDelay = Convert.ToInt32(ValeurParam("REFRESH_FREQ", 0));

            // Falls back to -1 when unset; the cast does not check that the number is a defined
            // ArchiveManagement member.
            Param.ArcManagement = (ValvoNia.Base.Enums.ArchiveManagement)Convert.ToInt32(ValeurParam("DOSSIER_ARCHIVE", -1));

            Param.SupervisorAutoRefresh = Convert.ToInt32(ValeurParam("REFRESH_STATUS", 0)) == 1;

            Param.CncBar = Convert.ToInt32(ValeurParam("NC_BARRE", 0)) == 1;

            Param.SpInfoVersion = Convert.ToInt32(ValeurParam("SPINFO_VERSION", 0));

            // Unlike the other flags, any positive value enables this one, so 2 also reads as
            // true.
            Param.Send2Cloud = Convert.ToInt32(ValeurParam("SPINFO_SCO", 0)) > 0;

            Param.QRCodeManagement = Convert.ToInt32(ValeurParam("PARAM_QRCODE", 0)) == 1;


            Param.PrintExportFolder = ValeurParam("EXPORT_IMPRESSION_DIR", string.Empty).ToString().Trim();

            Param.PrintExportRename = Convert.ToInt32(ValeurParam("EXPORT_IMPRESSION_RENOMMER", 0)) == 1;

            Param.PrintExportExcel = Convert.ToInt32(ValeurParam("EXPORT_SUIVI_EXCEL", 0));

            // The late-feedback delay is assigned only when the ProductionManager module is
            // present; otherwise Param keeps its current value.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager))
                Param.FbkLateWarningDelay = Convert.ToInt32(ValeurParam("DELAI_CONTROLE_RETOURS", 0));

            Param.SubContracting = Convert.ToInt32(ValeurParam("SUB_CONTRACTING", 0)) == 1;

            Param.SubContractingFolderExport = ValeurParam("SUB_CONTRACTING_FOLDER_EXPORT", string.Empty).ToString().Trim().AddSlashToDirectory();

            Param.MoodStatus = (ValvoNia.Base.Enums.MoodStatus)Convert.ToInt32(ValeurParam("BHV_STATUT", 0));

            // Falls back to 100 when unset, whereas most numeric settings here fall back to 0.
            Param.FeedbackMaxBloc = Convert.ToInt32(ValeurParam("FEEDBACK_MAX_BLOC", 100));

            Param.MetAutoCheckAgiFile = (Convert.ToInt32(ValeurParam("SP_MET_CHECK_AGI", 0))) == 1;

            Param.TestEnv = Convert.ToInt32(ValeurParam("TEST_ENV", 0)) == 1;

            Param.DefaultValuationProfileUnit = Convert.ToInt32(ValeurParam("DEFAULT_PROFILE_VALUATION", 0));
            Param.DefaultStockUnit = (ValvoNia.Base.Enums.Unite)Convert.ToInt32(ValeurParam("DEFAULT_STOCK_UNIT", 0));

            Param.FeedbackBarWeight = (ValvoNia.Base.Enums.BarWeight)Convert.ToInt32(ValeurParam("FEEDBACK_BAR_WEIGHT", 0));
        }
    }
}
