using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Ixmeto.Feedback
{
    public class Export : IFeedbackDataExport, ILinkExport
    {
        #region Attributes

        private FeatureInfo softProtect;

        private ExportOptions options;
        private bool readOnly;

        private bool isDebugMode;

        #endregion

        public bool HasOptions => true;

        public string Name => Strings.IxmetoFeedbackExportName;

        public bool IsDebugMode { get => isDebugMode; set => isDebugMode = value; }

        public Export()
        {
            if(Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

            options = new ExportOptions();

            Log.WriteLog(LogEventType.Information, Name + Strings.LinkExportInitialized, "", "");
        }
        
        private bool CheckProtection()
        {
            if (CheckLicense() == false && IsDebugMode == false)
                throw new ProtectException();
            return true;
        }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            try
            {
                if (!CheckProtection())
                    throw new ProtectException();

                if (options.LastExportDate == DateTime.Now.Date)
                    return;

                Log.WriteLog(LogEventType.Warning, Strings.ExportFolder + exportFolderPath + Strings.LastExport + options.LastExportDate.ToShortDateString(), "", "");

                var data = FeedbackFbkCsl_Factory.GetSinceLastProcessedFeedbackId(options.LastProcessedFeedbackId, options.Contract);

                var newMAX = 0;

                Log.WriteLog(LogEventType.Warning, Strings.DataTableRows + data.Count(), "", "");

                var userIdOld = string.Empty;
                var journeyOld = DateTime.MinValue;

                var DS_MO_RAPPORTS = new LES_MO_RAPPORTS();
                var lignes = new List<LIGNE>();
                List<MO_RAPPORT> MO_RAPPORTs = new List<MO_RAPPORT>();
                MO_RAPPORT report = null;

                var localIdOld = string.Empty;

                double nbTime = 0;
                foreach (FeedbackFbkCsl_Row f in data)
                {
                    if (f.FFC_OPE.ToString().Trim() != userIdOld || (f.FFC_DAT_FIN.ToDateTime(true).Date != journeyOld))
                    {
                        if (report != null)
                        {
                            if (lignes != null && lignes.Count > 0)
                            {
                                lignes[0].NB_HEURE_POUR_UN_JOUR = Math.Round((decimal)nbTime, 2, MidpointRounding.AwayFromZero);
                                report.LIGNES = lignes.ToArray();
                                MO_RAPPORTs.Add(report);
                                lignes.Clear();
                            }
                        }

                        userIdOld = f.FFC_OPE.ToString().Trim();
                        journeyOld = f.FFC_DAT_FIN.ToDateTime(true).Date;
                        localIdOld = string.Empty;
                        nbTime = 0;
                        report = new MO_RAPPORT
                        {
                            DATE = new DATE
                            {
                                ANNEE = (short)journeyOld.Year,
                                JOUR = (sbyte)journeyOld.Day,
                                MOIS = (sbyte)journeyOld.Month
                            },
                            EMPLOYE = userIdOld,
                            BASE_RECEPTRICE = options.BaseReceptrice,
                            TYPE_DE_RAPPORT = TYPE_DE_RAPPORT.JOURNEE_EMPLOYE,
                        };
                    }


                    if (f.FFC_COM.ToString().Trim() != localIdOld)
                    {
                        localIdOld = f.FFC_COM.ToString().Trim();
                        var l = new LIGNE
                        {
                            CENTRE_DE_COUT = localIdOld,
                            EMPLOYE = userIdOld,
                        };
                        nbTime += f.FFC_RMT1.ToDouble(0) / 3600;
                        lignes.Add(l);
                    }
                    else
                    {
                        nbTime += f.FFC_RMT1.ToDouble(0) / 3600;
                    }
                }

                if (report != null && lignes != null && lignes.Count > 0)
                {
                    lignes[0].NB_HEURE_POUR_UN_JOUR = Math.Round((decimal)nbTime, 2, MidpointRounding.AwayFromZero);
                    report.LIGNES = lignes.ToArray();
                    MO_RAPPORTs.Add(report);
                }

                if (MO_RAPPORTs.Count > 0)
                {
                    DS_MO_RAPPORTS.MO_RAPPORT = MO_RAPPORTs.ToArray();

                    var xt = new XmlWriterSettings();
                    xt.Indent = true;
                    xt.IndentChars = "	";
                    xt.Encoding = Encoding.GetEncoding(Strings.TextEncoding);
                    xt.NewLineHandling = NewLineHandling.Entitize;

                    var xml = new XmlSerializer(typeof(LES_MO_RAPPORTS));
                    using (MemoryStream ms = new MemoryStream())
                    {
                        XmlWriter w = XmlWriter.Create(ms, xt);
                        xml.Serialize(w, DS_MO_RAPPORTS);
                        var xmlStr = Encoding.GetEncoding(Strings.TextEncoding).GetString(ms.ToArray());

                        var filePath = Path.Combine(exportFolderPath, Strings.LesEnregistrements + DateTime.Now.ToString(Strings.twelveHourNotationStandardString) + Strings.XMLExtension);
                        Log.WriteLog(LogEventType.Warning, Strings.EnregistrementLength + xmlStr.Length, "", "");
                        using (var fs = new StreamWriter(filePath, false, Encoding.GetEncoding(Strings.TextEncoding)))
                        {
                            fs.Write(xmlStr);
                        }
                    }
                }
                if (data.Count > 0)
                {
                    newMAX = data.Max(f => f.FFC_ID.ToInt32(0));
                    if (newMAX > options.LastProcessedFeedbackId)
                        options.LastProcessedFeedbackId = newMAX;
                }

                options.LastExportDate = DateTime.Now.Date;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Error, ex.Message, "", "");
            }
            finally
            {
                Log.WriteLog(LogEventType.Warning, Strings.Terminez, "", "");
            }
        }
        public DialogResult ShowDialogOptions()
        {
            if (CheckProtection() == false)
                throw new ProtectException();

            DialogResult result = DialogResult.None;
            using (var form = new FormExportOptionsManager(options, readOnly))
            {
                if (IsDebugMode)
                    form.SetTitle(Name + Strings.ConfigManager + form.Form.Text);

                form.Load();
                result = form.ShowDialog();
            }
            return result;
        }
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var exp = options as ExportOptions;
                if (exp == null)
                    throw new ArgumentOutOfRangeException();
                this.options = exp;
            }
        }
        public LinkOptions GetOptions()
        {
            return options;
        }
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (options == null)
                options = new ExportOptions();
        }
        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }

    [Serializable()]
    public class ExportOptions : LinkOptions
    {
        #region Attributes

        private DateTime lastExportDate;
        private int lastProcessedFeedbackId;
        private string baseReceptrice;

        private bool contract;

        #endregion

        #region Properties

        public DateTime LastExportDate { get => lastExportDate; set => lastExportDate = value; }
        public int LastProcessedFeedbackId { get => lastProcessedFeedbackId; set => lastProcessedFeedbackId = value; }
        public string BaseReceptrice { get => baseReceptrice; set => baseReceptrice = value; }
        public bool Contract { get => contract; set => contract = value; }

        #endregion

        public ExportOptions()
        {
            this.lastExportDate = DateTime.MinValue.Date;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class VENTILATION
    {

        private string cODE_ENGINField;

        private string lOCALISATION_PHASEField;

        private string nOTESField;

        private decimal nB_HEUREField;

        private string cODE_OUVRAGEField;

        private string cODE_RESSOURCEField;

        private string cODE_RESSOURCE_MATERIELField;

        private string cODE_RESSOURCE_MAIN_OEUVREField;

        public string CODE_ENGIN
        {
            get
            {
                return this.cODE_ENGINField;
            }
            set
            {
                this.cODE_ENGINField = value;
            }
        }

        public string LOCALISATION_PHASE
        {
            get
            {
                return this.lOCALISATION_PHASEField;
            }
            set
            {
                this.lOCALISATION_PHASEField = value;
            }
        }

        public string NOTES
        {
            get
            {
                return this.nOTESField;
            }
            set
            {
                this.nOTESField = value;
            }
        }

        public decimal NB_HEURE
        {
            get
            {
                return this.nB_HEUREField;
            }
            set
            {
                this.nB_HEUREField = value;
            }
        }

        public string CODE_OUVRAGE
        {
            get
            {
                return this.cODE_OUVRAGEField;
            }
            set
            {
                this.cODE_OUVRAGEField = value;
            }
        }

        public string CODE_RESSOURCE
        {
            get
            {
                return this.cODE_RESSOURCEField;
            }
            set
            {
                this.cODE_RESSOURCEField = value;
            }
        }

        public string CODE_RESSOURCE_MATERIEL
        {
            get
            {
                return this.cODE_RESSOURCE_MATERIELField;
            }
            set
            {
                this.cODE_RESSOURCE_MATERIELField = value;
            }
        }

        public string CODE_RESSOURCE_MAIN_OEUVRE
        {
            get
            {
                return this.cODE_RESSOURCE_MAIN_OEUVREField;
            }
            set
            {
                this.cODE_RESSOURCE_MAIN_OEUVREField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class MO_RAPPORT
    {

        private string bASE_RECEPTRICEField;

        private string cENTRE_DE_COUTField;

        private string cOMMENTAIREField;

        private DATE dATEField;

        private DESTINATION dESTINATIONField;

        private string eMPLOYEField;

        private string nUMERO_DE_BONField;

        private TYPE_DE_RAPPORT tYPE_DE_RAPPORTField;

        private string uTILISATEUR_SAISIEField;

        private LIGNE[] lIGNESField;

        public string BASE_RECEPTRICE
        {
            get
            {
                return this.bASE_RECEPTRICEField;
            }
            set
            {
                this.bASE_RECEPTRICEField = value;
            }
        }

        public string CENTRE_DE_COUT
        {
            get
            {
                return this.cENTRE_DE_COUTField;
            }
            set
            {
                this.cENTRE_DE_COUTField = value;
            }
        }

        public string COMMENTAIRE
        {
            get
            {
                return this.cOMMENTAIREField;
            }
            set
            {
                this.cOMMENTAIREField = value;
            }
        }

        public DATE DATE
        {
            get
            {
                return this.dATEField;
            }
            set
            {
                this.dATEField = value;
            }
        }

        public DESTINATION DESTINATION
        {
            get
            {
                return this.dESTINATIONField;
            }
            set
            {
                this.dESTINATIONField = value;
            }
        }

        public string EMPLOYE
        {
            get
            {
                return this.eMPLOYEField;
            }
            set
            {
                this.eMPLOYEField = value;
            }
        }

        public string NUMERO_DE_BON
        {
            get
            {
                return this.nUMERO_DE_BONField;
            }
            set
            {
                this.nUMERO_DE_BONField = value;
            }
        }

        public TYPE_DE_RAPPORT TYPE_DE_RAPPORT
        {
            get
            {
                return this.tYPE_DE_RAPPORTField;
            }
            set
            {
                this.tYPE_DE_RAPPORTField = value;
            }
        }

        public string UTILISATEUR_SAISIE
        {
            get
            {
                return this.uTILISATEUR_SAISIEField;
            }
            set
            {
                this.uTILISATEUR_SAISIEField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("LIGNE", IsNullable = false)]
        public LIGNE[] LIGNES
        {
            get
            {
                return this.lIGNESField;
            }
            set
            {
                this.lIGNESField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class LIGNE
    {

        private string cENTRE_DE_COUTField;

        private string cOMMENTAIREField;

        private string eMPLOYEField;

        private decimal nB_HEURE_POUR_UN_JOURField;

        private decimal nB_TRAJETField;

        private decimal nB_TRANSPORTField;

        private TACHE[] tACHESField;

        private VENTILATION[] vENTILATIONSField;

        private INDEMNITE[] iNDEMNITESField;

        private string cODE_ZONE_DEPLACEMENTField;

        public string CENTRE_DE_COUT
        {
            get
            {
                return this.cENTRE_DE_COUTField;
            }
            set
            {
                this.cENTRE_DE_COUTField = value;
            }
        }

        public string COMMENTAIRE
        {
            get
            {
                return this.cOMMENTAIREField;
            }
            set
            {
                this.cOMMENTAIREField = value;
            }
        }

        public string EMPLOYE
        {
            get
            {
                return this.eMPLOYEField;
            }
            set
            {
                this.eMPLOYEField = value;
            }
        }

        public decimal NB_HEURE_POUR_UN_JOUR
        {
            get
            {
                return this.nB_HEURE_POUR_UN_JOURField;
            }
            set
            {
                this.nB_HEURE_POUR_UN_JOURField = value;
            }
        }

        public decimal NB_TRAJET
        {
            get
            {
                return this.nB_TRAJETField;
            }
            set
            {
                this.nB_TRAJETField = value;
            }
        }

        public decimal NB_TRANSPORT
        {
            get
            {
                return this.nB_TRANSPORTField;
            }
            set
            {
                this.nB_TRANSPORTField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("TACHE", IsNullable = false)]
        public TACHE[] TACHES
        {
            get
            {
                return this.tACHESField;
            }
            set
            {
                this.tACHESField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("VENTILATION", IsNullable = false)]
        public VENTILATION[] VENTILATIONS
        {
            get
            {
                return this.vENTILATIONSField;
            }
            set
            {
                this.vENTILATIONSField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("INDEMNITE", IsNullable = false)]
        public INDEMNITE[] INDEMNITES
        {
            get
            {
                return this.iNDEMNITESField;
            }
            set
            {
                this.iNDEMNITESField = value;
            }
        }

        public string CODE_ZONE_DEPLACEMENT
        {
            get
            {
                return this.cODE_ZONE_DEPLACEMENTField;
            }
            set
            {
                this.cODE_ZONE_DEPLACEMENTField = value;
            }
        }
    }
}
