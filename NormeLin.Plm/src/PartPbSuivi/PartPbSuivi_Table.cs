/*
 * Loads, saves and counts rows of the PART_PB_SUIVI table, and turns a part alarm plus its tool,
 * process or geometry problem rows into a translated text. The table class describes the columns
 * and key, and hands saving to the static factory. The factory keeps one shared data adapter: each
 * Get call replaces it, and Save writes through whichever adapter was stored last, so a Get must
 * come before a Save. GetProblemText reads no table; it picks a text layout from the alarm type
 * and returns null when that type has no layout or the matching input is missing.
 */
using System;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Production;
using ValvoNia.Cn;
using System.Data.Common;
using NormeLin.Plm.PartPbTool;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.PartPbProcess;
using NormeLin.Plm.PartPbGeometry;
using ValvoNia.Cad.Cam3D.PartData;

namespace NormeLin.Plm.PartPbSuivi
{
    /// <summary>
    /// Typed wrapper over PART_PB_SUIVI rows. The base Table class fills the columns through
    /// SetDescription and saves through GoFactorySave.
    /// </summary>
    public class PartPbSuivi_Table : Table<PartPbSuivi_Row>
    {
        /// <summary>
        /// Table name constant. SetDescription and the factory queries write the same literal
        /// directly rather than using this constant.
        /// </summary>
        public const string Name = "PART_PB_SUIVI";
        public const string KEY_PCE_ID = "PCE_ID";
        public const string KEY_PBS_TYP = "PBS_TYP";
        public const string KEY_PBS_CTRL = "PBS_CTRL";
        public const string KEY_PBS_DAT = "PBS_DAT";
        public const string KEY_USR_ID = "USR_ID";
        public const string KEY_USR_NAM = "USR_NAM";

        #region Constructeurs
        ///<summary>
        /// Constructeur d'un objet du type PartPbSuivi_Table contenant les lignes d'une table physique
        /// </summary>
        public PartPbSuivi_Table(SP_DataTable dt)
            : base(dt) { }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public PartPbSuivi_Table()
            : base()
        {
  
        }
        #endregion
        #region Fonctions Table Obligatoire
        /// <summary>
        /// Initialisation des colonnes de la table suivant la structure de la table mère.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "PART_PB_SUIVI";
            // PRE_ORD, PPB_ORD and PCE_ORD are the columns declared here; the KEY_ constants above
            // hold other names.
            CreateColumn("PRE_ORD", "PPB_ORD", "PCE_ORD");
            // The key is the pair PRE_ORD and PPB_ORD, so one PPB_ORD can appear once for each
            // PRE_ORD.
            CreateKey("PRE_ORD", "PPB_ORD");
            // Adds the base class's standard columns after the table's own columns.
            CreateStandardColumn();
        }
        #endregion
        /// <summary>
        /// Called by the base class on save; it goes through the factory so that the adapter from
        /// the last load is used.
        /// </summary>
        protected override void GoFactorySave()
        {
            PartPbSuivi_Factory.Save(this);
        }
    }

    public static class PartPbSuivi_Factory
    {
        /// <summary>
        /// Shared by all loads and by Save. Each GetAll, GetById or GetByComId call overwrites it,
        /// so Save always uses the adapter from the most recent load.
        /// </summary>
        private static System.Data.Common.DbDataAdapter _PRE_PART_DataAdapter = null;
 
        public static PartPbSuivi_Table GetAll()
        {
            // Loads every row and stores the adapter that GetSPAll returns, which a later Save
            // reuses.
            return new PartPbSuivi_Table(ConnexionManager.PlmMain.GetSPAll("PART_PB_SUIVI", out _PRE_PART_DataAdapter));
        }
        /// <summary>
        /// Despite the parameter name, the value is matched against PPB_ORD, not PCE_ID.
        /// </summary>
        public static PartPbSuivi_Table GetById(int pceId)
        {
            string text = string.Empty;

            DbCommand command = null;

            SP_DataTable dataTable = null;

            // The integer is appended as text. Because it is an int, only digits and a leading
            // minus sign can reach the SQL.
            text = text + "SELECT * FROM PART_PB_SUIVI WHERE PPB_ORD=" + pceId.ToString();
            command = ConnexionManager.PlmMain.GetCommand(text + Environment.NewLine);
            // Fills dataTable through the out parameter and keeps the adapter for Save.
            _PRE_PART_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dataTable);
            return new PartPbSuivi_Table(dataTable);
        }
        /// <summary>
        /// Returns the rows whose COM_ORD equals comId, passed as a typed int parameter.
        /// </summary>
        public static PartPbSuivi_Table GetByComId(int comId)
        {
            PartPbSuivi_Table opRet;
            SP_DataTable dataTable = null;

            try
            {
                string text = "SELECT * FROM PART_PB_SUIVI where COM_ORD = @COM_ORD";
                
                DbCommand command = ConnexionManager.PlmMain.GetCommand(text);
                ConnexionManager.PlmMain.AddIntParameter(command, "@COM_ORD", comId);
                _PRE_PART_DataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dataTable);
                opRet = new PartPbSuivi_Table(dataTable);
            }
            catch (Exception)
            {
                // The null assignment has no effect on the caller, because the exception is
                // rethrown and GetByComId returns nothing.
                opRet = null;
                throw;
            }

            return opRet;
        }
        /// <summary>
        /// Removes all rows of the table through the connection manager, with no filter.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("PART_PB_SUIVI");
        }
        public static int NbEnregistrement()
        {
            // Returns the row count that the connection manager reports for the whole table.
            return ConnexionManager.PlmMain.GetRowCount("PART_PB_SUIVI");
        }
        public static void Save(PartPbSuivi_Table table)
        {
            // Needs a prior Get call. With no Get call the adapter is still null, and after loads
            // of different sets it is the last one's adapter.
            ConnexionManager.PlmMain.SaveTable(_PRE_PART_DataAdapter, table);
        }

        /// <summary>
        /// Builds a display text for one alarm. errorType is cast to PartErrorAlarmMsgType, and the
        /// switch decides which of the optional lists matter. Tool rows serve BadToolingSpacing,
        /// process rows serve OptiBlockError and OptiLabelError, and geometry rows together with
        /// cam3D serve the part and CAM error types and BadCornerInPairedMode. Every branch leaves
        /// the result null when its list is null or empty.
        /// </summary>
        public static string GetProblemText(UnitConverter converter, string errorText, int errorType, PartPbTool_Row[] partPbToolList, PartPbProcess_Row[] partPbProcessList = null, PartPbGeometry_Row[] partPbGeometryList = null, global::ValvoNia.Cad.Cam3D.Cam3D cam3D = null)
        {
            string problemText = null;
            switch ((PartErrorAlarmMsgType)errorType)
            {
                // Problème de détourage d'outils
                case PartErrorAlarmMsgType.BadToolingSpacing:

                    // With no tool rows the result stays null, so the caller gets no header
                    // either.
                    if (partPbToolList != null && partPbToolList.Length > 0)
                    {
                        // The header is the translated "message" word, a colon, then the raw
                        // errorText.
                        problemText = string.Format("{0} : {1}", Traduction.TradWord("trad_message"), errorText);
                        // Each tool adds its hole type and its diameter, converted to the display
                        // unit, and then a newline. The header and the first tool's type have no
                        // separator between them, since only the tool lines end with NewLine.
                        foreach (PartPbTool_Row partPbTool in partPbToolList)
                        {
                            // Type de perçage
                            problemText += string.Format("{0} : {1}", Traduction.TradWord("trad_type"), Traduction.TradWord(((CamHoleType)partPbTool.PBT_TYP.ToInt32()).GetTradEnumKeyWord()));
                            // Message d'erreur
                            problemText += string.Format("{0} {1}{2}", Traduction.TradWord("trad_diameter"), converter.SetVal(partPbTool.PBT_DIA.ToDouble()), Traduction.TradWord(converter.sLibUnit()));
                            // Ligne de séparation avec un autre message problème
                            problemText += System.Environment.NewLine;
                        }
                    }
                    break;

                // Lists break-side messages from the process rows of Opticut and MacroLabel type.
                // Other tooling types are skipped.
                case PartErrorAlarmMsgType.OptiBlockError:
                    if (partPbProcessList != null && partPbProcessList.Length > 0)
                    {
                        StringBuilder builder = new StringBuilder();
                        foreach (PartPbProcess_Row partPbProcess in partPbProcessList)
                        {
                            // A PBT_TYPE that cannot be read as a ToolingType becomes None, so
                            // that row is ignored.
                            ToolingType type = (ToolingType)(partPbProcess.PBT_TYPE.ToEnumType(typeof(ToolingType), ToolingType.None));

                            if (type == ToolingType.Opticut || type == ToolingType.MacroLabel)
                            {
                                PartBreakSide breakSide = PartBreakSide.None;

                                // Opticut rows read the side from the BRK_SIDE column, while
                                // MacroLabel rows use the row's MACRO_BREAK_SIDE property.
                                if (type == ToolingType.Opticut)
                                {
                                    breakSide = (PartBreakSide)partPbProcess.BRK_SIDE.ToEnumType(typeof(PartBreakSide), PartBreakSide.None);
                                }
                                else if (type == ToolingType.MacroLabel)
                                {
                                    breakSide = partPbProcess.MACRO_BREAK_SIDE;
                                }

                                // Rows with no side add no line.
                                if (breakSide != PartBreakSide.None)
                                {
                                    string breakSideStr = null;
                                    switch (breakSide)
                                    {
                                        case PartBreakSide.Top:
                                            breakSideStr = "trad_top";
                                            break;
                                        case PartBreakSide.Down:
                                            breakSideStr = "trad_down";
                                            break;
                                        // Any side other than Top, Down or None stops the whole
                                        // method with InvalidOperationException.
                                        default:
                                            throw new InvalidOperationException();
                                    }

                                    string messageStr = null;
                                    // A database null leaves messageStr null, and that null is
                                    // what gets passed to TradWord.
                                    if (!partPbProcess.PBP_MSG.IsNullOrDbNull())
                                    {
                                        messageStr = partPbProcess.PBP_MSG.ToString().Trim();
                                    }
                                    // Example: an Opticut row with side Top and PBP_MSG "  abc "
                                    // gives the line "<translated top> : <translated abc>",
                                    // because the message is trimmed before it is translated.
                                    builder.AppendLine(string.Format("{0} : {1}", Traduction.TradWord(breakSideStr), Traduction.TradWord(messageStr)));
                                }
                            }
                        }
                        // The header is written as long as the list is not empty, even when no row
                        // matched and the builder holds nothing.
                        problemText = string.Format("{0} : {1}", Traduction.TradWord("trad_message"), errorText);
                        problemText += "\r\n";
                        problemText += builder.ToString();
                    }
                    break;
                // Like OptiBlockError, but only TextLabel rows count, and each adds only its
                // trimmed, translated message.
                case PartErrorAlarmMsgType.OptiLabelError:
                    if (partPbProcessList != null && partPbProcessList.Length > 0)
                    {
                        StringBuilder builder = new StringBuilder();
                        foreach (PartPbProcess_Row partPbProcess in partPbProcessList)
                        {
                            ToolingType type = (ToolingType)(partPbProcess.PBT_TYPE.ToEnumType(typeof(ToolingType), ToolingType.None));

                            if (type == ToolingType.TextLabel)
                            {
                                string messageStr = null;
                                if (!partPbProcess.PBP_MSG.IsNullOrDbNull())
                                {
                                    messageStr = partPbProcess.PBP_MSG.ToString().Trim();
                                }
                                builder.AppendLine(string.Format("{0}", Traduction.TradWord(messageStr)));
                            }
                        }
                        problemText = string.Format("{0} : {1}", Traduction.TradWord("trad_message"), errorText);
                        problemText += "\r\n";
                        problemText += builder.ToString();
                    }
                    break;
                // Nine alarm types share one path. Each maps to a PartErrorType, and only the
                // geometry rows of that type are reported.
                case PartErrorAlarmMsgType.PartError:
                case PartErrorAlarmMsgType.OptiCutError:
                case PartErrorAlarmMsgType.PartSequenceError:
                case PartErrorAlarmMsgType.DictionnaryMaterialError:
                case PartErrorAlarmMsgType.ProductionPartError:
                case PartErrorAlarmMsgType.CamUnknowPart:
                case PartErrorAlarmMsgType.CamErrorPart:
                case PartErrorAlarmMsgType.CamWarningPart:
                case PartErrorAlarmMsgType.CamWarningUnknowPart:
                    if (partPbGeometryList != null && partPbGeometryList.Length > 0)
                    {
                        PartErrorType currentError = PartErrorType.None;
                        // Every case in this outer group has a mapping here, so currentError
                        // leaves None only through these assignments.
                        switch ((PartErrorAlarmMsgType)errorType)
                        {
                            case PartErrorAlarmMsgType.PartError:
                                {
                                    currentError = PartErrorType.FinalPath;
                                }
                                break;
                            case PartErrorAlarmMsgType.PartSequenceError:
                                {
                                    currentError = PartErrorType.StrategyList;
                                }
                                break;
                            case PartErrorAlarmMsgType.OptiCutError:
                                {
                                    currentError = PartErrorType.MachiningException;
                                }
                                break;
                            case PartErrorAlarmMsgType.DictionnaryMaterialError:
                                {
                                    currentError = PartErrorType.Dictionnary;
                                }
                                break;
                            case PartErrorAlarmMsgType.ProductionPartError:
                                {
                                    currentError = PartErrorType.ProductionData;
                                }
                                break;
                            case PartErrorAlarmMsgType.CamUnknowPart:
                                {
                                    currentError = PartErrorType.CamUnknowPart;
                                }
                                break;
                            case PartErrorAlarmMsgType.CamErrorPart:
                                {
                                    currentError = PartErrorType.CamErrorPart;
                                }
                                break;
                            case PartErrorAlarmMsgType.CamWarningPart:
                                {
                                    currentError = PartErrorType.CamWarningPart;
                                }
                                break;
                            case PartErrorAlarmMsgType.CamWarningUnknowPart:
                                {
                                    currentError = PartErrorType.CamWarningUnknowPart;
                                }
                                break;
                        }

                        if (currentError != PartErrorType.None)
                        {
                            if (partPbGeometryList != null && partPbGeometryList.Length > 0)
                            {
                                // Without cam3D no text is built and the result stays null, even
                                // when geometry rows exist.
                                if (cam3D != null)
                                {
                                    problemText = string.Format("{0} : {1}", Traduction.TradWord("trad_message"), errorText) + "\r\n";
                                    // Only the first part of the project structure is searched for
                                    // existing errors.
                                    var part = cam3D.ProjectStructure.Parts.GetFirst();
                                    var partErrors = part.GetErrors();
                                    int numErrors = 0;
                                    foreach (PartPbGeometry_Row partPbGeometry in partPbGeometryList)
                                    {
                                        // PBG_TYP is compared as an int with the mapped
                                        // PartErrorType value.
                                        if (partPbGeometry.PBG_TYP.ToInt32() != (int)currentError)
                                        {
                                            continue;
                                        }

                                        numErrors++;
                                        // An error that the part already holds under the id
                                        // PBG_ORD supplies its own tooltip, and the row's stored
                                        // fields are not used.
                                        PartError targetErr = partErrors.GetItemById(partPbGeometry.PBG_ORD.ToInt32());
                                        if (targetErr != null)
                                        {
                                            problemText += targetErr.GetTooltipError();
                                            continue;
                                        }

                                        // Otherwise a PartError is rebuilt from the row.
                                        // Enum.Parse accepts either a member name or a numeric
                                        // string and throws on a value it cannot parse. ItemParent
                                        // links the error to the part's error list so that the
                                        // tooltip can be formatted.
                                        PartError err = new PartError()
                                        {
                                            Source = (PartErrorSourceType)Enum.Parse(typeof(PartErrorSourceType), partPbGeometry.PBG_SRC.ToString()),
                                            DetailedError = (PartDetailedErrorType)Enum.Parse(typeof(PartDetailedErrorType), partPbGeometry.PBG_DET.ToString()),
                                            ItemParent = part.GetErrors(),
                                            Error = (PartErrorType)Enum.Parse(typeof(PartErrorType), partPbGeometry.PBG_TYP.ToString()),
                                            ToolingId = partPbGeometry.PBT_ORD.ToInt32(),
                                            Message = partPbGeometry.PBG_MSG.ToString()
                                        };
                                        // The tooltips are joined directly, with no separator
                                        // added here.
                                        problemText += err.GetTooltipError();
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Reports only MachiningException rows whose detail is BadCornerInPaired, again
                // through the first part of cam3D.
                case PartErrorAlarmMsgType.BadCornerInPairedMode:
                    if (partPbGeometryList != null && partPbGeometryList.Length > 0)
                    {
                        if (cam3D != null)
                        {
                            problemText = string.Format("{0} : {1}", Traduction.TradWord("trad_message"), errorText) + "\r\n";
                            var part = cam3D.ProjectStructure.Parts.GetFirst();
                            var partErrors = part.GetErrors();
                            foreach (PartPbGeometry_Row partPbGeometry in partPbGeometryList)
                            {
                                if (partPbGeometry.PBG_TYP.ToEnumType<PartErrorType>() == PartErrorType.MachiningException &&
                                    partPbGeometry.PBG_DET.ToEnumType<PartDetailedErrorType>() == PartDetailedErrorType.BadCornerInPaired)
                                {
                                    PartError targetErr = partErrors.GetItemById(partPbGeometry.PBG_ORD.ToInt32());
                                    if (targetErr != null)
                                    {
                                        problemText += targetErr.GetTooltipError();
                                        continue;
                                    }

                                    // This is the same rebuild as the part-error path, except that
                                    // Message is not set from PBG_MSG.
                                    PartError err = new PartError()
                                    {
                                        Source = (PartErrorSourceType)Enum.Parse(typeof(PartErrorSourceType), partPbGeometry.PBG_SRC.ToString()),
                                        DetailedError = (PartDetailedErrorType)Enum.Parse(typeof(PartDetailedErrorType), partPbGeometry.PBG_DET.ToString()),
                                        ItemParent = part.GetErrors(),
                                        Error = (PartErrorType)Enum.Parse(typeof(PartErrorType), partPbGeometry.PBG_TYP.ToString()),
                                        ToolingId = partPbGeometry.PBT_ORD.ToInt32()
                                    };
                                    problemText += err.GetTooltipError();
                                }

                            }
                        }
                    }
                    break;
                // Any other alarm type produces text only at or above Customized; below that it
                // returns null.
                default:
                    if (errorType >= (int)PartErrorAlarmMsgType.Customized)
                    {
                        // Customized alarms use the "trad_PCDMsg" header in place of
                        // "trad_message".
                        problemText = string.Format("{0} : {1}", Traduction.TradWord("trad_PCDMsg"), errorText);

                        // Two line breaks follow the customized text. The other branches end their
                        // header with "\r\n" or with the last item instead.
                        problemText += System.Environment.NewLine + System.Environment.NewLine;
                    }
                    break;
            }

            // Null means that this alarm type, or the data given for it, produced no text.
            return problemText;
        }
    }



}
