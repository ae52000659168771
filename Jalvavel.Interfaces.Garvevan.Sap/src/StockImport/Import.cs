/*
 * Runs a stock interface with SAP in one of two directions, chosen by the type of the inherited
 * parameters. In the inventory direction it builds a list of profile and material combinations
 * from the nesting details and widens it through profile and material equivalences. It then sends
 * one OData stock query per combination and maps the returned stock into nesting stock rows. For
 * cutting nests it also creates disc plate offcuts from those rows. In the save direction it
 * builds bar data from the cutting view, compares it with stored data and sends deletions,
 * quantity changes, index changes and additions to SAP. Options must be loaded through
 * DeserializeOptions or SetOptions before either run, and Dispose detaches the trace listener the
 * constructor may have added.
 */
#region Using directives

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Simple.OData.Client;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Storage;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.Plm.NestDorrevik_Import;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Met;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using NormeLin.Plm;
using Debugger = System.Diagnostics.Debugger;

#endregion

namespace Jalvavel.Interfaces.Garvevan.Sap.StockImport
{
    /// <summary>
    ///     Interface Sap d'Import des chutes de stock
    /// </summary>
    public class Import : NestDorrevikImport, INestDorrevikImport, INestDorrevikIntegration, SOLVEVANReadOnly, IDisposable
    {
        #region Private member methods

        /// <summary>
        /// Passed to the options form, so it only takes effect at the next ShowDialogOptions call;
        /// SetReadOnly is the only writer.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Feature entry read in the constructor; it stays null when the manager was not
        /// initialized, and then CheckLicense returns false.
        /// </summary>
        private FeatureInfo softProtect;
        /// <summary>
        /// Null until DeserializeOptions or SetOptions runs; the SAP helpers read ConnectionOptions
        /// from it and the stock query reads Division, so a run without loaded options cannot reach
        /// SAP.
        /// </summary>
        private ImportOptions options;
        /// <summary>
        /// Created only when argument logging is enabled; Dispose removes it from the global
        /// listener collection and closes it.
        /// </summary>
        private DelimitedListTraceListener sapPerfTraceWritter;

        #endregion

        #region Constructors and destructors
        //---------------------------------------------------------------------
        /// <summary>
        ///     Initializes a new instance of the <see cref="Import" /> class.
        /// </summary>
        public Import()
        {
            // License data is only available once the manager is initialized; otherwise
            // softProtect stays null, and ShowDialogOptions and PerformInterface throw
            // ProtectException.
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            // Error list and column descriptions are created up front, so they are never null even
            // when no import runs.
            impErrors = new SortableBindingList<ImportStockError>();
            impErrorsColumnInfos = new List<ErrorDetailsColumnInfo>();
            var logArgs = false;
            // The LogArgs switch forces logging on its own; otherwise only an Information or
            // Warning log level enables it, and missing local settings leave it off.
            if (Variables.LogArgs)
            {
                logArgs = true;
            }
            else if (Variables.LocalSettings != null)
            {
                switch (Variables.LocalSettings.GlobalOptions.LogLevel)
                {
                    case LogLevel.Information:
                    case LogLevel.Warning:
                        logArgs = true;
                        break;
                    default:
                        logArgs = false;
                        break;
                }
            }

            if (logArgs)
            {
                // Target is a daily file inside a SapWrappersLog folder under the roaming
                // application data folder, named with the day, month and four-digit year, so each
                // day writes to a new file.
                var logfolderName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                const string logfile = @"SapWrappersLog";
                const string logfileName = @"SapWrappersLog_{0:ddMMyyyy}.csv";
                var completeLogFileName = Path.Combine(logfolderName, logfile, string.Format(logfileName, DateTime.Now.Date));
                // The folder is created before the listener is built so the file has somewhere to
                // go; CreateDirectory does nothing when the folder already exists.
                System.IO.Directory.CreateDirectory(Path.Combine(logfolderName, logfile));
                // The listener joins the process-wide Trace.Listeners collection, so every Trace
                // call in the process writes to this file until Dispose removes it; AutoFlush is
                // also switched on globally.
                Trace.Listeners.Add(sapPerfTraceWritter = new DelimitedListTraceListener(completeLogFileName, @""));
                // Each trace line gets date-time and timestamp fields, separated by semicolons so
                // the file opens as CSV.
                sapPerfTraceWritter.TraceOutputOptions = TraceOptions.DateTime | TraceOptions.Timestamp;
                sapPerfTraceWritter.Delimiter = @";";
                Trace.AutoFlush = true;
            }
        }

        #endregion

        #region INestDorrevikImport Membres

        /// <summary>
        ///     Spécifie qu'elle possède des paramètres spécifiques
        /// </summary>
        public override bool HasOptions
        {
            get
            {
                // Tells the interface manager that ShowDialogOptions has a form to show.
                return true;
            }
        }

        /// <summary>
        ///     La propriété Name retourne le nom de l'interface.
        /// </summary>
        public override string Name
        {
            get
            {
                // The name comes from a shared constant, so it matches everywhere that constant is
                // used.
                return Constants.StockInterfaceName;
            }
        }

        /// <summary>
        ///     Indique qu'un seul fichier peut être sélectionné en cours d'importation
        /// </summary>
        public override bool SingleFile
        {
            get
            {
                // Lets the interface manager accept several files in one run.
                return false;
            }
        }

        /// <summary>
        ///     Spécifie qu'on doit along le sous répertoires
        /// </summary>
        public override bool LookInSubFolders
        {
            get
            {
                // Subfolders are not searched when files are collected.
                return false;
            }
        }

        /// <summary>
        ///     Définie l'importeur en lecture seule
        /// </summary>
        /// <param name="value"></param>
        public void SetReadOnly(bool value)
        {
            // Only stored here; it is applied when the options form is next opened.
            readOnly = value;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///     GetFileFilters
        /// </summary>
        /// <returns></returns>
        public override string GetFileFilter()
        {
            // Null means the interface supplies no file filter.
            return null;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///     Fonction permettant de vérifier si l'interface est autorisée à fonctionner
        /// </summary>
        /// <returns></returns>
        public override bool CheckLicense()
        {
            // Both conditions are needed: a missing feature entry and an invalid one both refuse
            // the license.
            return softProtect != null && softProtect.IsValid;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///     Méthode à implementer pour désérialiser la chaine xml transmise par le gestionnaire d'interfaces
        /// </summary>
        /// <param name="xml">Chaine xml contenant la configuration de l'interface</param>
        public override void DeserializeOptions(string xml)
        {
            // If deserialization yields null or another type, the cast gives null and default
            // options are used, so options is never null after this call.
            options = (LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions);
            if (options == null)
            {
                options = new ImportOptions();
            }
        }

        //---------------------------------------------------------------------
        public override LinkOptions GetOptions()
        {
            return options;
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///     Méthode à implementer pour sérialiser la configuration de l'interface
        /// </summary>
        /// <returns></returns>
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        //---------------------------------------------------------------------
        /// <summary>
        ///     Methode à implementer pour transmettre la configuration de l'interface
        /// </summary>
        /// <param name="options">Options de l'interface "+this.Name+"</param>
        public override void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and keeps the current options; any type other than
            // ImportOptions throws instead of being stored.
            if (options != null)
            {
                var tmp = options as ImportOptions;
                if (tmp == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = tmp;
            }
        }

        /// <summary>
        ///     Fonction appelée par le gestionnaire d'interfaces avant l'appel de backGroundWorker.RunAsync
        /// Permet au thread principal de faire certaines opérations (notamment traduction) sans passer par un invoker
        /// </summary>
        /// <remarks>Cette fonction doit être appelée par l'utilisateur s'il crée lui même un BackgroundWorker</remarks>
        /// <param name="sender"></param>
        protected override void DoWork(object sender)
        {
            // Runs the same path as the background handler, with the sender itself as the event
            // argument.
            PerformInterface(sender, new DoWorkEventArgs(sender));
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Log mode is started before the work so that messages written during the import are
            // collected.
            bgwImport.StartLogMode(true);
            PerformInterface(sender, e);
        }
        //---------------------------------------------------------------------
        /// <summary>
        ///     Affiche la fenêtre de configuration de l'interface.
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowDialogOptions()
        {
            // The license is checked before the form opens, so an unlicensed interface cannot even
            // show its settings.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            var retVal = DialogResult.None;
            // The form receives the live options object and the read-only flag, and it is disposed
            // once the dialog closes.
            using (var frm = new FormImportOptionsManager(options, readOnly))
            {
                frm.Load();
                retVal = frm.ShowDialog();
            }

            return retVal;
        }
        #endregion

        #region IDisposable Membres
        /// <summary>
        /// The listener is removed from the global collection before it is closed, so later Trace
        /// calls no longer reach a closed writer; setting the field to null makes a second Dispose
        /// do nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (sapPerfTraceWritter != null)
            {
                Trace.Listeners.Remove(sapPerfTraceWritter);
                sapPerfTraceWritter.Close();
                sapPerfTraceWritter = null;
            }
        }
        #endregion
        /// <summary>
        /// Detect whether debug mod
        /// </summary>
        public bool IsDebugMode => true;

        #region Private member methods

        //---------------
        private void PerformInterface(object s, DoWorkEventArgs e)
        {
            // Checks the license again because this path can be reached without the options form.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            var nestimportParam = parameters as NestDorrevikImportParameters;
            NestDorrevikImpImportParameters nestInventoryParam;
            NestDorrevikExportImportParameters nestexportParam;
            // The inventory parameter type is tested first, then the plain import type, then the
            // export type; parameters of any other type make the run do nothing.
            if ((nestInventoryParam = parameters as NestDorrevikImpImportParameters) != null)
            {
                PerformInventoryQry(nestInventoryParam, s, e);
            }
            else if (nestimportParam != null)
            {
                Debugger.Break();
            }
            else if((nestexportParam = parameters as NestDorrevikExportImportParameters) != null)
            {
                PerformSaveNest(nestexportParam, s, e);
            }
        }

        /// <summary>
        /// Resets the check column of the existing stock rows before querying SAP, so that column
        /// is set before new rows are appended.
        /// </summary>
        private void PerformInventoryQry(NestDorrevikImpImportParameters nestInventoryParam, object s, DoWorkEventArgs work)
        {
            // Only a BackGroundWorkerForm has a log mode; other workers just receive progress.
            if (nestInventoryParam.CurrentBackGroundWorker is BackGroundWorkerForm bgw)
            {
                bgw.StartLogMode(true);
            }

            nestInventoryParam.CurrentBackGroundWorker?.ReportProgress(0);
            PerformUpdateStatus(nestInventoryParam, s, work);
            PerformGetInventory(nestInventoryParam, s, work);
        }

        private void PerformUpdateStatus(NestDorrevikImpImportParameters nestInventoryParam, object s, DoWorkEventArgs work)
        {
            // Copies each row's used quantity into NST_CHK; a value that does not convert reads as
            // 0.
            foreach (Neststk_Row item in nestInventoryParam.NestDorrevikTable)
            {
                var val = item.NST_USED_QTY.ToInt32(0);
                item.NST_CHK = val;
            }
        }
        private void PerformGetInventory(NestDorrevikImpImportParameters dorrevikParams, object s, DoWorkEventArgs work)
        {
            // Decides whether GeneratePrfMatAlternatives adds diameter-based combinations for
            // discs; it stays false for every non-cutting nest.
            var importDiscs = false;
            // (another version's MoreCuttingPlate: the plate cutting type under which StockMapper builds the discs' contours)
            if (dorrevikParams.NesTyp == NestingType.Cutting)
            {
                // The answer is kept as an XID tag on the nesting row. A recognised tag value is
                // reused without asking, and any other value leads to a question once a worker is
                // present, with the answer written back so the next run skips it.
                var isKnownParameter = false;
                var plateCuttingInterfaceParameter = string.Empty;
                if (!string.IsNullOrWhiteSpace(plateCuttingInterfaceParameter = Nesting_Factory.GetXidTagValue(dorrevikParams.NestingRow, @"SapPlateCuttingInterface")))
                {
                    // Only the two values below are recognised; anything else, even after
                    // trimming, counts as unknown.
                    switch (plateCuttingInterfaceParameter.Trim())
                    {
                        case @"RGI_DIF_KNOW":
                            importDiscs = true;
                            isKnownParameter = true;
                            break;
                        case @"RGI_KNOW":
                            importDiscs = false;
                            isKnownParameter = true;
                            break;
                    }
                }

                if (!isKnownParameter)
                {
                    // Without a background worker no question is asked, importDiscs stays false
                    // and no tag is written.
                    if (dorrevikParams.CurrentBackGroundWorker != null)
                    {
                        (parameters as NestDorrevikImpImportParameters).Invoker.InvokeMethod(() =>
                        {
                            // The question goes through the parameters' invoker because this code
                            // runs inside the background work.
                            if (ElnoRa.MessageBox.Show(Traduction.TradWord("Doit on importer du stock pour les disques lors de l'importation"), Traduction.TradWord("Question"), SP_Message_Image.Question, MessageBoxButtons.YesNo, true, false, false) == DialogResult.Yes)
                            {
                                importDiscs = true;
                            }
                            else
                            {
                                importDiscs = false;
                            }
                        });
                        // The answer is turned back into one of the two recognised tag values, so
                        // it is reused on the next run.
                        plateCuttingInterfaceParameter = (importDiscs) ? @"RGI_DIF_KNOW" : @"RGI_KNOW";
                        Nesting_Factory.SetXidTagValue(dorrevikParams.NestingRow, @"SapPlateCuttingInterface", plateCuttingInterfaceParameter);
                    }
                }
            }

            //Determine s'il l'on doit faire les opérations sur la combinaison profil + matière
            var isquerybymaterialclass = false;
            // Because && binds tighter than ||, this reads as (distinct-material setting and bar
            // nest) or cutting nest, so cutting nests always query by material class.
            if (Param.MebDistinctMaterial && dorrevikParams.NesTyp == NestingType.Barre || dorrevikParams.NesTyp == NestingType.Cutting)
            {
                isquerybymaterialclass = true;
            }

            // Progress steps: 10 while the local tables are read, 20 after the metadata, then 20
            // to 80 across the SAP queries and 80 to 100 across the mapping.
            dorrevikParams.CurrentBackGroundWorker?.ReportProgress(10, new BackgroundWorkerUserState(@"Queries to .Net description tables", true, eProgressBarItemColor.Normal));
            // Each equivalence table comes back null when its setting is off or it has no rows,
            // and GeneratePrfMatAlternatives then skips that expansion.
            var profileEquivTable = GetProfileEquivTable();
            var profileEqualityTable = ProfileEquality_Factory.GetAll();
            var materialEquivTable = GetMaterialEquivTable();
            var materialEqualityTable = MaterialEquality.ListFromTable(dorrevikParams.MaterialEqualityTable) ;
            var possibleProfileMaterialLenList = GeneratePrfMatAlternatives(isquerybymaterialclass, profileEquivTable, profileEqualityTable, materialEquivTable, materialEqualityTable,importDiscs);
            // Names are filled in after the expansion, so combinations added through equivalences
            // get names too; they are used in log lines and copied onto the stock rows.
            AssignNames2ProfileMaterial(possibleProfileMaterialLenList, dorrevikParams.ProfileTable, dorrevikParams.MaterialTable);
            dorrevikParams.CurrentBackGroundWorker?.ReportProgress(10, new BackgroundWorkerUserState(@"Queries to Odata tables", true, eProgressBarItemColor.Normal));
            // Metadata rows for profiles and materials provide the SAP class codes and the
            // material group values used to build the filters.
            var profBODyn = MetaData_Factory.GetForTable(@"PROFILE", null);
            var matBODyn = MetaData_Factory.GetForTable(@"MATERIAL", null);
            dorrevikParams.CurrentBackGroundWorker?.ReportProgress(20, new BackgroundWorkerUserState(@"Queries to Odata tables", true, eProgressBarItemColor.Normal));

            try
            {
                var stockMatching = new List<Stock>();

                // One helper serves every combination's query and is disposed only after the loop.
                using (var sapHelper = new SapHelper(options.ConnectionOptions, IsDebugMode))
                {
                    // Counts processed combinations, including skipped and failed ones, for the 20
                    // to 80 progress range.
                    var barcounter = 0;
                    foreach (var item in possibleProfileMaterialLenList)
                    {
                        try
                        {
                            var profileFiltersList = new List<string>();
                            // A combination whose profile is not in the profile table produces no
                            // query; the finally block still advances progress.
                            var currentProfile = dorrevikParams.ProfileTable.Where(p => p.PRF_ID.ToInt32(0) == item.PrfId).FirstOrDefault();
                            if (currentProfile != null)
                            {
                                var dbProfileClass = SapProfileClass.Unknown;
                                // Takes the first metadata row for this profile whose code starts
                                // with SAP_CLASS; when there is none, the default tuple passes two
                                // null strings to the mapper.
                                var sapProfileClassStr = profBODyn
                                                            .Where(m => m.MDT_ROW_ID.ToInt32(0) == item.PrfId && m.MDT_CODE.ToString().StartsWith(@"SAP_CLASS"))
                                                            .Select(m => new ValueTuple<string, string>(m.MDT_CODE.ToString(), m.MDT_C.ToString())).FirstOrDefault();
                                var sapRawProfileClassStr = sapProfileClassStr.Item1;
                                dbProfileClass = OdPMapper.ReverseMapProfileClass(sapProfileClassStr.Item2, sapRawProfileClassStr);
                                // Fallback: the profile category is parsed as a Profile_Category
                                // name; if parsing fails the class stays Unknown and no query is
                                // sent.
                                if (dbProfileClass == SapProfileClass.Unknown)
                                {
                                    if (Enum.TryParse(currentProfile.PRF_CAT.ToString(), out Profile_Category dbprofilecat))
                                    {
                                        dbProfileClass = OdPMapper.ReverseMapProfileClass(dbprofilecat);
                                    }
                                }
                                if (dbProfileClass != SapProfileClass.Unknown)
                                {
                                    // Characters 3 and 4 of the class name form the suffix: MSTR
                                    // gives TR and MSPC gives PC, which are appended to the
                                    // material metadata codes below.
                                    var sapClassSuffix = dbProfileClass.ToString().Substring(2, 2);

                                    List<string> filtersForXOrZProfile = new List<string>();
                                    // Classes not listed keep the empty list and are skipped by
                                    // the next check; MSRO reuses the MSTR filter builder.
                                    switch (dbProfileClass)
                                    {
                                        case SapProfileClass.MSTR:
                                            filtersForXOrZProfile = OdPMapper.Filters4MSTRProfile(profBODyn, item.PrfId);
                                            break;
                                        case SapProfileClass.MSTU:
                                            filtersForXOrZProfile = OdPMapper.Filters4MSTUProfile(profBODyn, item.PrfId);
                                            break;
                                        case SapProfileClass.MSPC:
                                            filtersForXOrZProfile = OdPMapper.Filters4MSPCProfile(profBODyn, item.PrfId);
                                            break;
                                        case SapProfileClass.MSLA:
                                            filtersForXOrZProfile = OdPMapper.Filters4MSLAProfile(profBODyn, item.PrfId);
                                            break;
                                        case SapProfileClass.MSRO:
                                            filtersForXOrZProfile = OdPMapper.Filters4MSTRProfile(profBODyn, item.PrfId);
                                            break;
                                        case SapProfileClass.MSPF:
                                            filtersForXOrZProfile = OdPMapper.Filters4MSPFProfile(profBODyn, item.PrfId);
                                            break;
                                        case SapProfileClass.MSPS:
                                            filtersForXOrZProfile = OdPMapper.Filters4MSPSProfile(profBODyn, item.PrfId);
                                            break;
                                    }

                                    // A continue inside the try still runs the finally, so skipped
                                    // combinations count towards progress.
                                    if(filtersForXOrZProfile.Count() <= 0)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        profileFiltersList.AddRange(filtersForXOrZProfile);
                                    }

                                    // Each metadata row of the material becomes one group filter;
                                    // a code A with suffix TR and value V gives MAC_GR_ATR eq 'V'.
                                    // A material without metadata rows is skipped.
                                    var filtersForYProfile = matBODyn
                                        .Where(m => m.MDT_ROW_ID.ToInt32(0) == item.MatId)
                                        .Select(m => string.Format(@"MAC_GR_{0} eq '{1}'", m.MDT_CODE?.ToString() + sapClassSuffix, m.MDT_C));
                                    if (filtersForYProfile.Count() <= 0)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        profileFiltersList.AddRange(filtersForYProfile);
                                    }

                                    // Stock must be longer, and also wider when a width exists,
                                    // than the combination's size. A length of zero selects the
                                    // disc branch, where the diameter is rounded up: 1131.4 gives
                                    // PCE_DIAM gt 1132.
                                    if (item.Len > 0)
                                    {
                                        profileFiltersList.Add(string.Format(@"PCE_LEN gt {0}", item.Len));
                                        if (item.Wdt > 0)
                                        {
                                            profileFiltersList.Add(string.Format(@"PCE_WID gt {0}", item.Wdt));
                                        }
                                    }
                                    else
                                    {
                                        profileFiltersList.Add(string.Format(@"PCE_DIAM gt {0}", Math.Ceiling(item.Dia)));
                                    }

                                    // Filters are joined by a single space after the $filter=
                                    // prefix; for example $filter=F1 F2 PCE_LEN gt 800.
                                    var filterString = new StringBuilder(@"$filter=");
                                    var prefixStr = string.Empty;
                                    foreach (var filter in profileFiltersList)
                                    {
                                        filterString.Append(prefixStr);
                                        filterString.Append(filter);
                                        prefixStr = $@" ";
                                    }
                                    var filterStr = filterString.ToString();
                                    // The division comes from the options, so the same combination
                                    // can return different stock when the division changes.
                                    var stock = sapHelper.GetStockFor(options.Division, dbProfileClass, filterStr);
                                    // Label for the log, such as P : M : 800x600 for a length with
                                    // a width, or P : M : Dia=1131.4 for a disc.
                                    var formerStr = string.Concat(item.PrfNam, @" : ", item.MatNam, @" : ");
                                    if (item.Len > 0)
                                    {
                                        formerStr += string.Format(@"{0}", item.Len);
                                        if (item.Wdt > 0)
                                        {
                                            formerStr += string.Format(@"x{0}", item.Wdt);
                                        }
                                    }
                                    else
                                    {
                                        formerStr += string.Format(@"Dia={0}", item.Dia);
                                    }
                                    if (stock != null && stock.Count > 0)
                                    {
                                        dorrevikParams.CurrentBackGroundWorker?.AddLogMessage(string.Format(@"{0} matching {1} dorrevik", formerStr, stock.Count));
                                    }
                                    else
                                    {
                                        dorrevikParams.CurrentBackGroundWorker?.AddLogMessage(formerStr + $@" has no matching dorrevik");
                                    }

                                    // Each returned stock row is tagged with the combination's ids
                                    // and names so the mapping step can link it to local profiles
                                    // and materials.
                                    stock.ForEach(dorrevik =>
                                    {
                                        dorrevik.PrfId = item.PrfId;
                                        dorrevik.MatId = item.MatId;
                                        dorrevik.PrfName = item.PrfNam;
                                        dorrevik.MatName = item.MatNam;
                                    });
                                    // New results are placed before earlier ones, so Distinct,
                                    // which relies on Stock's own equality, keeps the newest copy
                                    // of a repeated row.
                                    stockMatching = stock.Concat(stockMatching).Distinct().ToList();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed combination is logged and does not stop the loop. When
                            // DecodeExcep recognises the error, the user chooses Abort, Retry or
                            // Ignore. Abort raises UserCanceledOperationException; the other
                            // choices go on to the next combination, since this one is not queried
                            // again.
                            Log.WriteLog(ex);
                            var excepSb1 = new StringBuilder();
                            excepSb1.AppendLine($@"Exception while get sap data for bar : {item.PrfNam} - {item.MatNam} - {item.Len}");
                            excepSb1.AppendLine();
                            if (SapHelperBase<ZIP_SRV_Entities>.DecodeExcep(ex, excepSb1))
                            {
                                (parameters as NestDorrevikImpImportParameters).Invoker.InvokeMethod(() =>
                                {
                                    if (ElnoRa.MessageBox.Show(excepSb1.ToString(), Traduction.TradWord("Erreur"), SP_Message_Image.Warning, MessageBoxButtons.AbortRetryIgnore, true, false, false) == DialogResult.Abort)
                                        throw new UserCanceledOperationException();
                                });
                            }
                            else
                            {
                                dorrevikParams.CurrentBackGroundWorker?.AddLogMessage(excepSb1.ToString());
                            }
                        }
                        finally
                        {
                            // Spreads the SAP queries over 20 to 80: with 5 combinations, the
                            // third gives 20 + (int)(60 × 3 / 5) = 56.
                            var pgr = 20 + ((int)((60.0d) * (++barcounter / (double)possibleProfileMaterialLenList.Count)));
                            dorrevikParams.CurrentBackGroundWorker?.ReportProgress(pgr, new BackgroundWorkerUserState(@"Queries to Odata tables", true, eProgressBarItemColor.Normal));
                        }
                    }
                }

                dorrevikParams.CurrentBackGroundWorker?.ReportProgress(80, new BackgroundWorkerUserState(@"Convert Sap Stock to Nest Stock and Save to database", true, eProgressBarItemColor.Normal));

                var nestDorrevikImpList = new List<NestDorrevikImp>();
                int counter = 0;
                foreach (var item in stockMatching)
                {
                    try
                    {
                        // Mapping can return null or an empty list, and such stock adds nothing
                        // and writes no metadata.
                        var nestDorrevikImpItems = StockMapper.MapStock(item, dorrevikParams.NesTyp,dorrevikParams.PlateOffcutTable);
                        
                        if(nestDorrevikImpItems != null && nestDorrevikImpItems.Count>0)
                        {
                            using (StringWriter sw = new StringWriter())
                            {
                                // The stock row is serialized into an in-memory XDocument; the
                                // lookup below expects a root named xml with an ArrayOfInventory
                                // child.
                                var serializerToBeUsed = new XmlSerializer(typeof(Stock));
                                var dummyDoc = new XDocument();
                                using (XmlWriter xmlWriter = dummyDoc.CreateWriter())
                                {
                                    serializerToBeUsed.Serialize(xmlWriter, item);
                                    xmlWriter.Close();
                                }
                                var curElement = dummyDoc.Element(@"xml").Element(@"ArrayOfInventory");

                                // The serialized SAP data is merged into the metadata under the
                                // first mapped row's import key, passed both as its string hash
                                // and as the string itself.
                                NormeLin.Plm.MetaData.MetaData_Factory.MergeMeta(
                                    @"fabSt",
                                    curElement,
                                    $@"SAP[0-9]+",
                                    @"SAP_SID",
                                    nestDorrevikImpItems[0].NST_CLEIMP.ToString().GetHashCode(),
                                    nestDorrevikImpItems[0].NST_CLEIMP.ToString());
                            }
                            nestDorrevikImpList.AddRange(nestDorrevikImpItems);
                        }
                        
                    }
                    finally
                    {
                        // Spreads the mapping over 80 to 100 in the same way as the query loop.
                        var pgr = 80 + ((int)((20.0d) * (++counter / (double)stockMatching.Count)));
                        dorrevikParams.CurrentBackGroundWorker?.ReportProgress(pgr, new BackgroundWorkerUserState(@"Matching Offcut", true, eProgressBarItemColor.Normal));
                    }

                }
                //已经计算了需要导入的stk件
                if (dorrevikParams.NesTyp == NestingType.Cutting)
                {
                    // Only mapped rows carrying contours, the discs, become plate offcuts; other
                    // rows are added as they are.
                    var offCutList = nestDorrevikImpList.Where(nsi => nsi.Contours != null).ToList();
                    if(offCutList.Count > 0)
                    {
                        var iniFilePathList = new List<string>();
                        var plateOffcutsTable = PlateOffcut_Factory.GetEmptyTable();
                        foreach (var nestDorrevikImp in offCutList)
                        {
                            var cleImp = nestDorrevikImp.NST_CLEIMP.ToString();
                            // An offcut already named with this import key is reused, so geometry,
                            // an ini file and a database row are only created for new keys.
                            var newPlateOffcut = dorrevikParams.PlateOffcutTable.Where(por => por.PLO_NAM.ToString() == cleImp).FirstOrDefault();
                            if(newPlateOffcut == null)
                            {
                                // The radius is half of NST_LEN, here the disc diameter: 1000
                                // gives r = 500 and a surface of about 785398. The circle is
                                // centred at (r, r) so it lies inside a 0 to 2r square.
                                var r = nestDorrevikImp.NST_LEN.ToDouble(0) / 2;
                                var surface = Math.Pow(r, 2) * Math.PI;

                                var byteArray = FaceSerializer.GetBytesFromFace3D(new Face3D(new Circle3D(r, r, 0, r).ToPath()));
                                // The weight comes from this fixed density, the thickness in
                                // NST_WDT and the disc surface.
                                var density = 7.85;
                                var weight = PlateNestingHelper.GetPlateWeight(density, nestDorrevikImp.NST_WDT.ToDouble(0), surface);

                                // Length and width are both the diameter, giving the disc's square
                                // bounding box; the offcut is marked reusable and unused, with the
                                // stock quantity.
                                newPlateOffcut = new PlateOffcut_Row(plateOffcutsTable.GetTable())
                                {
                                    PLO_NAM = cleImp,
                                    PLO_LEN = nestDorrevikImp.NST_LEN.ToDouble(0),
                                    PLO_WDT = nestDorrevikImp.NST_LEN.ToDouble(0),
                                    PLO_REUSABLE = 1,
                                    PLO_USED_QTY = 0,
                                    PLO_PDS = weight,
                                    PLO_GEO = byteArray,
                                    CPY_ID = CurrentCompany.ID,
                                    MAT_ID = nestDorrevikImp.MAT_ID.ToInt32(0),
                                    PRF_ID = nestDorrevikImp.PRF_ID.ToInt32(0),
                                    PLO_QTY = nestDorrevikImp.NST_QTY.ToInt32(0),
                                };
                                plateOffcutsTable.NewRow(newPlateOffcut);
                                // Each new offcut gets an ini file built from the mapped contours;
                                // the paths are gathered for a single conversion call below.
                                var iniParam = new RecalcPlateNesting.GenerateOffcutIniParameters()
                                {
                                    Guid = cleImp,
                                    Thickness = nestDorrevikImp.NST_WDT.ToDouble(0),
                                    Material = nestDorrevikImp.MAT_NAM.ToString(),
                                };
                                RecalcPlateNesting.GenerateOffcutIniCommon(iniParam, nestDorrevikImp.Contours);
                                iniFilePathList.Add(iniParam.FilePath);
                            }
                            // NST_WDT is overwritten with the diameter only after the thickness
                            // was used above for weight and the ini file; the guid and file name
                            // link the stock row to the offcut drawing.
                            nestDorrevikImp.NST_WDT = nestDorrevikImp.NST_LEN.ToDouble(0);
                            nestDorrevikImp.NST_GUID = cleImp;
                            nestDorrevikImp.NST_FILENAME = $@"{cleImp}.ini";
                        }
                        if (iniFilePathList != null && iniFilePathList.Count>0)
                        {
                            // All ini files are converted in one batch into the offcuts folder. A
                            // conversion error propagates to the outer handler, which logs it, and
                            // the offcut rows below are then not saved.
                            using (var drafterApplicationProxy = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance()))
                            {
                                if (drafterApplicationProxy != null)
                                {
                                    try
                                    {
                                        drafterApplicationProxy.Obj.ConvertIniToDpr(iniFilePathList.ToArray(), SolrozoPathHelper.GetMetOffcutsPath());
                                    }
                                    catch
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                        // The new rows are saved, then copied into the in-memory offcut table so
                        // later name lookups find them.
                        plateOffcutsTable.FactorySave();
                        dorrevikParams.PlateOffcutTable.AddRowFromTable(plateOffcutsTable, false, null);
                    }
                }

                // Results go into the caller's list rather than being returned.
                dorrevikParams.BradavanNestDorrevikImp.AddRange(nestDorrevikImpList);

                // Storage assignment runs only when storage rows exist; if Process reports
                // failure, the whole list is cleared, including rows that were in it before this
                // run.
                var storageTable = dorrevikParams.StorageTable;
                if (storageTable != null && storageTable.Count > 0)
                {
                    var gestStorage = new GestStorage()
                    {
                        StorageTable = dorrevikParams.StorageTable,
                        LocationTable = dorrevikParams.LocationTable,
                        BradavanNstDorrevikImp = dorrevikParams.BradavanNestDorrevikImp,
                        BackgroundworkerForm = s as BackGroundWorkerForm
                    };
                    if (!gestStorage.Process())
                        dorrevikParams.BradavanNestDorrevikImp.Clear();
                }


            }
            catch (UserCanceledOperationException ex)
            {
                // A user cancellation propagates to the caller; every other error is only logged,
                // so the caller sees whatever was added before the failure.
                throw ex;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        

        //---------------
        private List<PrfMatLen> GeneratePrfMatAlternatives(bool isquerybymaterialclass, Equivalence_Table etProfile, ProfileEquality_Table peProfile, Equivalence_Table eProfile, List<MaterialEquality> meMaterial, Boolean importforPlates = false)
        {
            // Seeds one entry per profile and material pair from the nesting details, keeping the
            // smallest rounded-up length and width. Parts of 1200.2 and 800 give Len 800, and a
            // missing width reads as -1, which adds no width filter later.
            int count;

            var ls_PMN = nestDetTable.Select(ndr => new PrfMatLen(ndr.PRF_ID.ToInt32(0), ndr.MAT_ID.ToInt32(0), Math.Ceiling(ndr.PCE_LEN.ToDouble(0)), Math.Ceiling(ndr.PCE_WDT.ToDouble(-1))))
                        .GroupBy(pml => new { pml.PrfId, pml.MatId }, g => g, ( k,g) => new PrfMatLen( k.PrfId, k.MatId, g.Min(gg => gg.Len), g.Min(gg=>gg.Wdt)) )
                        .ToList();

            // Profile expansions repeat until a pass adds no new pair. The list only grows by new
            // profile and material pairs, of which there are finitely many, so the loop ends.
            var retry = false;
            do
            {
                retry = false;

                //Etend par catégorie équivalente similaires
                List<PrfMatLen> PMN_EF = null;
                if (etProfile != null)
                {
                    // Equivalence rows are joined on the profile; a row applies when its material
                    // matches or is missing, read as -1. The result keeps the material and sizes
                    // and swaps in the equivalent profile.
                    PMN_EF = etProfile
                        .Join(ls_PMN, epr => epr.PRF_ID.ToInt32(0), op => op.PrfId
                        , (epr, op) => new
                        {
                            op.PrfId,
                            op.MatId,
                            op.Len,
                            op.Wdt,
                            PrfIdEqu = epr.PRF_ID_EQUIV.ToInt32(0),
                            op.PrfNam,
                            MatIdEqu = epr.MAT_ID.ToInt32(-1),
                            MatNamEqu = epr.MAT_NAM_EQUIV.ToString()
                        })
                    .Where(equ => equ.MatId == equ.MatIdEqu || equ.MatIdEqu < 0)
                    .Select(equ => new PrfMatLen(equ.PrfIdEqu, equ.MatId, equ.Len, equ.Wdt))
                    .ToList();
                }
                if (PMN_EF != null && PMN_EF.Count > 0)
                {
                    count = ls_PMN.Count;
                    // New entries come first, and Distinct keeps the first of equal items. Since
                    // equality ignores sizes, a pair reached again takes the sizes of the entry
                    // that reached it, yet the count does not grow.
                    ls_PMN = PMN_EF.Concat(ls_PMN).Distinct().ToList();
                    retry |= ls_PMN.Count > count;
                }

                //Etend par profil similaire
                List<PrfMatLen> PMN_PF = null;
                if (peProfile != null)
                {
                    // Profile equality is applied in both directions, PRF_ID1 to PRF_ID2 here and
                    // the reverse below, so either side of a pair expands to the other.
                    PMN_PF = peProfile
                        .Join(ls_PMN,
                        per => per.PRF_ID1.ToInt32(0), oep => oep.PrfId, (per, oep) => new PrfMatLen(per.PRF_ID2.ToInt32(0), oep.MatId, oep.Len, oep.Wdt))
                        .ToList();
                }
                List<PrfMatLen> PMN_FP = null;
                if (peProfile != null)
                {
                    PMN_FP = peProfile
                        .Join(ls_PMN,
                        per => per.PRF_ID2.ToInt32(0), oep => oep.PrfId, (per, oep) => new PrfMatLen(per.PRF_ID1.ToInt32(0), oep.MatId, oep.Len, oep.Wdt))
                        .ToList();
                }
                if (PMN_PF != null && PMN_PF.Count > 0)
                {
                    count = ls_PMN.Count;
                    ls_PMN = PMN_PF.Concat(ls_PMN).Distinct().ToList();
                    retry |= ls_PMN.Count > count;
                }
                if (PMN_FP != null && PMN_FP.Count > 0)
                {
                    count = ls_PMN.Count;
                    ls_PMN = PMN_FP.Concat(ls_PMN).Distinct().ToList();
                    retry |= ls_PMN.Count > count;
                }
            } while (retry);

            //Etend par matière équivalente
            var msPrfMatLen = ls_PMN.Distinct().ToList();
            // Material expansion runs only when querying by material class, and it repeats the
            // same way until no new pair appears.
            if (isquerybymaterialclass)
            {

                do
                {
                    retry = false;
                    if (eProfile != null && eProfile.Count > 0)
                    {
                        // Equivalent materials are joined by material id, keeping the profile and
                        // sizes of the source entry.
                        var eqPrfMatLen = msPrfMatLen
                            .Join(eProfile,
                            pm => pm.MatId,
                            em => em.MAT_ID.ToInt32(0),
                            (pm, em) => new PrfMatLen(pm.PrfId, em.MAT_ID_EQUIV.ToInt32(0), pm.Len, pm.Wdt))
                        .Distinct()
                        .ToList();
                        if (eqPrfMatLen.Count > 0)
                        {
                            count = msPrfMatLen.Count;
                            msPrfMatLen = eqPrfMatLen.Concat(msPrfMatLen).Distinct().ToList();
                            retry |= msPrfMatLen.Count > count;
                        } // end if (eqPrfMatLen.Count > 0)
                    } // end if (eProfile != null && eProfile.Count > 0)
                    if (meMaterial != null && meMaterial.Count > 0)
                    {
                        var addPMs = new List<PrfMatLen>();
                        foreach(var pm in msPrfMatLen)
                        {
                            // Only the first equality group that contains the material is used;
                            // each other member of that group becomes a new entry.
                            var me = meMaterial.Where( m => m.BradavanMaterialId.Any(id => id == pm.MatId)).FirstOrDefault();
                            if(me != null)
                            {
                                addPMs.AddRange(
                                        me.BradavanMaterialId.Where(mat => mat != pm.MatId)
                                        .Select(mat => new PrfMatLen(pm.PrfId, mat, pm.Len, pm.Wdt))
                                    );
                            }
                        }
                        if (addPMs.Count > 0)
                        {
                            count = msPrfMatLen.Count;
                            msPrfMatLen = addPMs.Concat(msPrfMatLen).Distinct().ToList();
                            retry |= msPrfMatLen.Count > count;
                        } // end if (addPMs.Count > 0)
                    } // end if (meMaterial != null && meMaterial.Count > 0)
                } while (retry);
            }
            // The expanded list is taken only when it grew, so size changes from replaced
            // duplicates alone are dropped with it.
            if (msPrfMatLen.Count > ls_PMN.Count)
            {
                ls_PMN = msPrfMatLen;
            }

            //Etend par prains
            if (importforPlates)
            {
                // Each pair gets one extra entry built with the disc constructor, whose diameter
                // is the smallest of max(Len, Wdt) × 1.415; 800 × 600 gives 1132. These are added
                // without Distinct, so they stay next to the length entries for the same pair.
                var sv_PrfMatLen = ls_PMN.GroupBy(pml => new { pml.PrfId, pml.MatId }, g => g, (k, g) => new PrfMatLen(k.PrfId, k.MatId, g.Min(gg => Math.Max(gg.Len, gg.Wdt) * 1.415))).ToList();
                if (sv_PrfMatLen.Count > 0)
                {
                    ls_PMN = ls_PMN.Concat(sv_PrfMatLen).ToList();
                } // end if (sv_PrfMatLen.Count > 0)
            }

            return ls_PMN;
        }
        
        /// <summary>
        /// Names are looked up by id; an id not found leaves the name null.
        /// </summary>
        private void AssignNames2ProfileMaterial(List<PrfMatLen> ls_PMN, Profile_Table profileTable, Material_Table matTab)
        {
            foreach (PrfMatLen pml in ls_PMN)
            {
                pml.PrfNam = profileTable.Where(r => r.PRF_ID.ToInt32(0) == pml.PrfId).Select(r => r.PRF_NAM.ToString()).FirstOrDefault();
                pml.MatNam = matTab.Where(r => r.MAT_ID.ToInt32(0) == pml.MatId).Select(r => r.MAT_NAM.ToString()).FirstOrDefault();
            } // end foreach (PrfMatLen pml in ls_PMN)
        }

        /// <summary>
        /// Profile equivalences are read for the current nesting's MEF_ID only when the setting is
        /// on; an empty result returns null so callers skip the expansion.
        /// </summary>
        private Equivalence_Table GetProfileEquivTable()
        {
            Equivalence_Table et_Profile = null;
            if (Param.EquivProfile)
            {
                et_Profile = Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32(0));
                if (et_Profile.Count > 0)
                {
                    return et_Profile;
                } // end if (et_Profile.Count > 0)
            } // end if (Param.EquivProfile)
            return null;
        }

        /// <summary>
        /// Material equivalences need both the nuance setting and the distinct-material setting;
        /// otherwise null is returned.
        /// </summary>
        private Equivalence_Table GetMaterialEquivTable()
        {
            Equivalence_Table et_Material = null;
            if (Param.EquivNuance)
            {
                if (Param.MebDistinctMaterial)
                {
                    et_Material = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32(0));
                    if (et_Material.Count > 0)
                    {
                        return et_Material;
                    } // end if (et_Material.Count > 0)
                }
            } // end if (Param.EquivNuance)
            return null;
        }

        /// <summary>
        /// Saves or deletes the nest data in SAP. The threading manager is only created when
        /// bgwImport exists, and it carries every message and progress report of the per-nest
        /// calls.
        /// </summary>
        private void PerformSaveNest(NestDorrevikExportImportParameters exptParam, object s, DoWorkEventArgs e)
        {
            ExportThreadingManager etm = null;
            if (bgwImport != null)
            {
                bgwImport.StartLogMode(true);
                bgwImport.LogEnabled = true;
                bgwImport.Text = Traduction.TradWord(@"Sauvegarde de l'imbrication");
                showErrorLog = true;
                etm = new ExportThreadingManager(bgwImport);
            }
            if (exptParam != null && exptParam.OptimizeCuttingViewTable != null)
            {
                // Reads the MAIN_COMPANY_ID parameter as a nullable id, null when the parameter is
                // absent.
                var mainCompanyId = Param_Factory.ValeurParam(CurrentCompany.ID, @"MAIN_COMPANY_ID") is { } str ? (int?)str.ToInt32(0) : null;

                // With a cutting view, every nesting whose NES_TYP is not 0 is saved; when there
                // are none, the view's own nesting row is saved. Delete mode saves nothing in this
                // branch.
                var bradavanExportNest = exptParam.OptimizeCuttingViewTable.NestingTable?.Where(n => n.NES_TYP.ToInt32(0) != 0).ToList();
                if (bradavanExportNest != null && bradavanExportNest.Count > 0)
                {
                    foreach (var nestingExportRow in bradavanExportNest)
                    {
                        if (!exptParam.ModeDelete)
                        {
                            PerformOneSaveNest(nestingExportRow, mainCompanyId, exptParam, etm);
                        }
                    }

                }else if(exptParam.OptimizeCuttingViewTable.NestingRow != null && !exptParam.ModeDelete)
                {
                    PerformOneSaveNest(exptParam.OptimizeCuttingViewTable.NestingRow, mainCompanyId, exptParam, etm);
                }
            }
            else if (exptParam != null)
            {
                if (exptParam.ModeDelete)
                {
                    // Without a cutting view, delete mode works on current rows, or on deleted
                    // rows when none remain; values are read from the Original version because
                    // deleted rows only have that version.
                    var allRows = exptParam.NestingTable.SelectDataRows();
                    if (allRows.Length == 0)
                        allRows = exptParam.NestingTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                    foreach (var row in allRows)
                    {
                        var mefId = row[@"MEF_ID", DataRowVersion.Original].ToInt32(0);
                        var foundStatus = exptParam.DeletedMefIdStaList.Where(t => t.Item1 == mefId).Select(t => t.Item2).FirstOrDefault();
                        // Only nestings whose recorded status is below 60 have their bars deleted
                        // in SAP.
                        if (foundStatus < 60)
                        {
                            var barId = row[@"BAR_ID", DataRowVersion.Original].ToInt32(0);
                            PerformOneDeleteNest(barId, etm);
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Deletes in SAP every stored bar of one bar id. When no projects are stored for it,
        /// nothing is opened or sent.
        /// </summary>
        private void PerformOneDeleteNest(int barid, ExportThreadingManager etm)
        {
            using (var exonetblDataMng = new NestingBarExoDataManager(CurrentCompany.ID, barid))
            {
                var bradavanProjet = exonetblDataMng.GetProjects();
                if (bradavanProjet != null && bradavanProjet.Count > 0)
                {
                    using (var exoPartDataMng = new ProjectPartExoDataManager4Nesting(bradavanProjet))
                    {
                        using (var sapHepler = new SapHelper(options.ConnectionOptions, IsDebugMode))
                        {
                            using (var sapRunner = new SapRunner(etm, sapHepler))
                            {
                                using (var sapbprocesor = new SapBarProcessor(exonetblDataMng, exoPartDataMng, sapRunner, etm))
                                {
                                    var bradavanDelExoBarDta = exonetblDataMng.GetAllBars4Delete();

                                    // The helpers are nested so that each one is built on the
                                    // previous and disposed in reverse order.
                                    etm.SetExportName(Traduction.TradWord(@"Module initialization"), true);
                                    etm.AddLogMessage(Traduction.TradWord(@"Delete Bars processing..."));
                                    etm.ReportProgress(0);
                                    sapbprocesor.ProcessDeletedBarDetails(bradavanDelExoBarDta);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void PerformOneSaveNest(Nesting_Row nestExport, int? mainCompanyId, NestDorrevikExportImportParameters expParam , IExportThreadingManager etm)
        {
            // The Garvevan tables are created before the data managers below use them.
            GarvevanBarData_Factory.CreateTable();
            GarvevanPartData_Factory.CreateTable();
            // NES_ID filters the view items and NES_BON keys the stored bar data.
            var nesId = ((Nesting_Base_Row)nestExport).NES_ID.ToInt32(0);
            var nesBon = nestExport.NES_BON.ToInt32(0);

            // Items that are not OptimizeCutting become null and are dropped by the filter below.
            var bradavanExoOptCutItm = expParam.OptimizeCuttingViewTable.Select(ocvi => ocvi as OptimizeCutting).ToList();

            // Keeps the bars of this nesting and builds one ExoBarData per NED_ID group of child
            // rows; the name, order and assembly come from the group's first row.
            var lstexobardatmng = bradavanExoOptCutItm.Where(oc => oc != null
                                                              && ((NestBar_Base_Row)oc.NestBarRow)?.NES_ID?.ToInt32(0) == nesId)
                .SelectMany(oc =>
                {
                    var bradavan4Bardta = new List<ExoBarData>();
                    bradavan4Bardta = oc.ChildRows.GroupBy(r => r.NED_ID.ToInt32(0)).Select(g =>
                    {
                        SpPartCode.FromPceCod(g.First().PCE_COD.ToString());
                        string rootOdP = g.First().ASS_NAM.ToString();
                        var result = new ExoBarData()
                        {
                            CpyId = CurrentCompany.ID,
                            NesBon = nesBon,
                            BarIdt = oc.NestBarRow.BAR_IDT.ToInt32(0),
                            BarId = (oc.NestBarRow as NestBar_Base_Row).BAR_ID.ToInt32(0),
                            NedId = g.Key,
                            BarLen = (oc.NestDorrevikRow as Neststk_Base_Row).NST_LEN.ToDouble(0),
                            BarDorrevik = oc.NestDorrevikRow.NST_CLEIMP.ToString(),
                            PceNam = g.First().PCE_NAM.ToString(),
                            ComNam = g.First().COM_NAM.ToString(),
                            RootOdP = rootOdP
                        };
                        result.WorkCenter = oc.WS_NAM?.ToString();
                        result.BarQty = oc.BAR_QTY.ToInt32(0);
                        // Quantity is the group's part count times the bar repeat count: 2 + 3
                        // parts on a bar used 4 times gives 20.
                        result.Qty = g.Sum(i => i.Quantity) * oc.BAR_QTY.ToInt32(0);
                        // A stage of 0 or more marks the scrap as -1; a missing stage reads as -1
                        // and goes to the scrap calculation.
                        if (oc.BAR_STAGE.ToInt32(-1) >= 0)
                        {
                            result.BarChu = -1;
                        }
                        else
                        {
                            // Scrap is floored and the threshold rounded up to hundreds, with at
                            // least 2000. Scrap 2450 gives 2400, and with a threshold of 1730
                            // rounded to 1800 and raised to 2000, 2400 is sent; scrap 1999 gives
                            // 1900, sent as 0.
                            var barChute = Math.Floor(oc.NestBarRow.BAR_CHU.ToDouble(0) / 100d) * 100d;
                            var chuteSapSeuil = Math.Ceiling((oc.ProfileRow.GetMaxScrapValue((oc.NestDorrevikRow as Neststk_Base_Row).NST_LEN.ToDouble(0))) / 100d) * 100d;

                            if (chuteSapSeuil < 2000d)
                            {
                                chuteSapSeuil = 2000d;
                            }

                            result.BarChu = barChute > chuteSapSeuil ? barChute : 0;

                        }

                        return result;
                    }).ToList();
                    return bradavan4Bardta;

                })
                .OrderBy(r => r.BarId)
                .ThenBy(r => r.NedId)
                .ToList();

            // The distinct order names decide which project parts the parts manager loads.
            var bradavanComNam = lstexobardatmng.Select(r => r.ComNam).Distinct().ToList();

            using (var exonetblDataMng = new NestingBarExoDataManager(CurrentCompany.ID, nesBon))
            {
                using (var exoPartDataMng = new ProjectPartExoDataManager4Nesting(bradavanComNam))
                {
                    using (var sapHepler = new SapHelper(options.ConnectionOptions, IsDebugMode))
                    {
                        using (var sapRunner = new SapRunner(etm, sapHepler))
                        {
                            using (var sapbprocesor = new SapBarProcessor(exonetblDataMng, exoPartDataMng, sapRunner, etm))
                            {
                                // A token is fetched once before any call, and the same helper is
                                // then used for every step.
                                sapHepler.GetToken();
                                List<ExoBarData> bradavanDelExoBarDta = null, bradavanMajExoBarDta = null;
                                List<ExoBarData> bradavanIndexChangedBar = null;

                                // Stored bars are compared with the new data and split into
                                // deletions, quantity changes and index changes, each handled in
                                // that order and only when not empty.
                                if (exonetblDataMng.GetChangedBars(lstexobardatmng, out bradavanDelExoBarDta, out bradavanMajExoBarDta, out bradavanIndexChangedBar))
                                {
                                    if (bradavanDelExoBarDta != null && bradavanDelExoBarDta.Count > 0)
                                    {
                                        etm.SetExportName(Traduction.TradWord("Suppression des barres"), true);
                                        etm.AddLogMessage(Traduction.TradWord("SAP : Traitement des suppressions"));
                                        etm.ReportProgress(0);
                                        sapbprocesor.ProcessDeletedBarDetails(bradavanDelExoBarDta);
                                    }

                                    if (bradavanMajExoBarDta != null && bradavanMajExoBarDta.Count > 0)
                                    {
                                        etm.SetExportName(Traduction.TradWord("Modification des quantités"), true);
                                        etm.AddLogMessage(Traduction.TradWord("SAP : Traitement des modifications"));
                                        etm.ReportProgress(0);
                                        sapbprocesor.ProcessQuantityChangedBarDetails(bradavanMajExoBarDta, bradavanIndexChangedBar, lstexobardatmng);
                                    }

                                    if (bradavanIndexChangedBar != null && bradavanIndexChangedBar.Count > 0)
                                    {
                                        etm.SetExportName(Traduction.TradWord("Changement d'index de rotation"), true);
                                        etm.AddLogMessage(Traduction.TradWord("SAP : Traitements des changements"));
                                        etm.ReportProgress(0);
                                        sapbprocesor.ProcessIndexChangedBarDetails(bradavanIndexChangedBar, lstexobardatmng);
                                    }
                                }

                                // Bars present in storage but absent from the new data are deleted
                                // separately.
                                var bradavanDelBar = exonetblDataMng.GetDeletedBars(lstexobardatmng);
                                if (bradavanDelBar != null && bradavanDelBar.Count > 0)
                                {
                                    etm.SetExportName(Traduction.TradWord("Décompte des stocks"), true);
                                    etm.AddLogMessage(Traduction.TradWord("SAP : Traitement rollback des suppression..."));
                                    etm.ReportProgress(0);
                                    sapbprocesor.ProcessDeletedBarDetails(bradavanDelBar);
                                }

                                // Bars missing from storage are added one by one. Parts are
                                // reloaded first when an earlier step deleted or changed bars, so
                                // the additions see current part data.
                                var bradavanAddBar = exonetblDataMng.GetAddedBars(lstexobardatmng);
                                if (bradavanAddBar != null && bradavanAddBar.Count > 0)
                                {
                                    if ((bradavanDelExoBarDta != null && bradavanDelExoBarDta.Count>0)
                                        || (bradavanMajExoBarDta != null && bradavanMajExoBarDta.Count > 0)
                                        || (bradavanDelBar != null && bradavanDelBar.Count >0))
                                    {
                                        exoPartDataMng.ReLoad();
                                    }
                                    var cpt = 1;
                                    // One entry per bar; the counter gives messages such as bar 2
                                    // of 5.
                                    var bradavanAddTuple = bradavanAddBar.Select(i => new { i.BarId, i.BarIdt }).Distinct().OrderBy(i => i.BarId).ToList();
                                    var nestBarWithExtendedIDList = new NestBarWithExtendedIDList();

                                    foreach (var bar in bradavanAddTuple)
                                    {
                                        var iniMsg = string.Format(Traduction.TradWord("SAP : Traitement de l'ajout de la barre {0} sur {1}..."), cpt++, bradavanAddTuple.Count);
                                        etm.SetExportName(iniMsg, true);

                                        var bardata = bradavanAddBar.Where(r => r.BarId == bar.BarId).ToList();

                                        // The bar's first row supplies the stock key, quantity,
                                        // scrap and work center, and all its rows are sent; the
                                        // returned message is stored under OUT in the bar XID.
                                        var anoMsg = sapbprocesor.Process1AddedBar(nesBon, bar.BarIdt, bar.BarId, CurrentCompany.ID, bardata[0].BarDorrevik, bardata[0].BarQty, (decimal)bardata[0].BarChu, bardata[0].WorkCenter, bardata);
                                        var foundBar = expParam.OptimizeCuttingViewTable.NestBarTable
                                            .Where(nb => ((NestBar_Base_Row)nb).BAR_ID.ToInt32(0) == bar.BarId).FirstOrDefault();

                                        if (foundBar != null)
                                        {
                                            // XID is read only when the row has a BAR_XID column;
                                            // otherwise BuildBarXid starts a new document.
                                            var id = foundBar.ContainProperty(@"BAR_XID") ? foundBar[@"BAR_XID"].ToString().Trim() : null;

                                            var xid = BuildBarXid(id, @"OUT", anoMsg);
                                            // The new XID is queued for one batch save and also
                                            // written to the in-memory row through the invoker.
                                            nestBarWithExtendedIDList.Add(new NestBarWithExtendedID
                                            {
                                                ColId = ((NestBar_Base_Row)foundBar).BAR_ID.ToString(),
                                                Name = xid
                                            });
                                            ((IMethodInvoker)etm).InvokMethod(() => { ((NestBar_Base_Row)foundBar).BAR_XID = xid; });
                                        }
                                    }

                                    if (nestBarWithExtendedIDList.Count > 0)
                                    {
                                        // All XIDs of this nest are saved together after the loop.
                                        NestBar_Factory.SetBarsExtendedID(nestBarWithExtendedIDList);
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes xidstr a Configuration document and sets headername to newvalue. A
        /// non-Configuration root is wrapped; &lt;A/&gt; with OUT and M gives
        /// &lt;Configuration&gt;&lt;A /&gt;&lt;OUT&gt;M&lt;/OUT&gt;&lt;/Configuration&gt;. Text
        /// that fails to parse is dropped and a new document is started.
        /// </summary>
        private string BuildBarXid(string xidstr , string headername , string newvalue)
        {
            XDocument Xdoc = null;

            if (!string.IsNullOrWhiteSpace(xidstr))
                try
                {
                    var incomingnode = XDocument.Parse(xidstr);

                    if (null != incomingnode)
                    {
                        if (incomingnode.Root.Name != @"Configuration")
                        {
                            var newroot = new XDocument(new XElement(@"Configuration"));
                            newroot.Root.Add(incomingnode.Root);
                            Xdoc = newroot;
                        }
                        else
                            Xdoc = incomingnode;
                    }
                }
                catch
                {
                }

            if (null == Xdoc)
                Xdoc = new XDocument(new XElement(@"Configuration"));

            // Only a direct child of the root is matched, so an existing element is overwritten
            // rather than repeated.
            var dorrevik = Xdoc.Root.Element(headername);

            if (null != dorrevik)
                dorrevik.Value = newvalue;
            else
                Xdoc.Root.Add(new XElement(headername, newvalue));

            return Xdoc.ToString();
        }

        /// <summary>
        /// Profile, material and size combination used for stock queries. Equality uses only the
        /// two ids, so Distinct and set operations treat entries that differ only in size as the
        /// same.
        /// </summary>
        [DebuggerDisplay("{DebuggerDisplay,nq}")]
        internal class PrfMatLen : IEquatable<PrfMatLen>
        {
            internal int PrfId { get; set; }
            internal string PrfNam { get; set; }
            internal int MatId { get; set; }
            internal string MatNam { get; set; }
            internal double Len { get; set; }
            internal double Wdt { get; set; }
            internal double Dia { get; set; }

            /// <summary>Returns a string that represents the current object.</summary>
            /// <returns>A string that represents the current object.</returns>
            private String DebuggerDisplay
            {
                get
                {
                    // Shows a length, a length×width, or a diameter, depending on which sizes are
                    // set.
                    return Len > 0 ? (Wdt <= 0 ? $@"Profile #{PrfId} : Matière #{MatId} : {Len} mm" : $@"Profile #{PrfId} : Matière #{MatId} : {Len}x{Wdt} mm") : $@"Profile #{PrfId} : Matière #{MatId} : Dia={Dia}";
                }
            }

            #region Constructors and destructors
            /// <summary>
            /// Length constructor; Dia stays 0.
            /// </summary>
            internal PrfMatLen(int prfId, int matId, double len, double wdt)
            {
                this.PrfId = prfId;
                this.MatId = matId;
                this.Len = len;
                this.Wdt = wdt;
            }
            /// <summary>
            /// Disc constructor; Len and Wdt stay 0, so the query takes the diameter branch.
            /// </summary>
            internal PrfMatLen(int prfId, int matId, double dia)
            {
                this.PrfId = prfId;
                this.MatId = matId;
                this.Dia = dia;
            }

            public bool Equals(PrfMatLen other)
            {
                return PrfId == other.PrfId && MatId == other.MatId;
            }

            public override Int32 GetHashCode()
            {
                // Equal ids give equal hashes, matching Equals; different pairs can share a hash,
                // for example (1, 10000) and (2, 0) both give 20000.
                return (PrfId * 10000) + MatId;
            }

            public override bool Equals(object obj)
            {
                var other = (PrfMatLen)obj;
                return Equals(other);
            }
            #endregion
        }
        #endregion
    }
}
