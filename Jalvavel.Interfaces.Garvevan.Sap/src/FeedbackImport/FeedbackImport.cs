using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model;
using VelviLor;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Garvevan.Sap.FeedbackImport
{
    public class Import : IFeedbackDataImport
    {
        #region fields and properties

        /// <summary>
        /// BackgroundWorker bgwImport oder null
        /// wird gebraucht wenn Import in einem separaten Thread ausgeführt wird
        /// </summary>
        private BackgroundWorker bgwImport;

        /// <summary>
        /// filePath [] oder null
        /// wird in Run gesetzt, sonst nicht gebraucht
        /// </summary>
        private string[] filePath;

        /// <summary>
        /// readOnly false oder true
        /// wird an das Optionsformular weitergegeben
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// softProtect FeatureInfo
        /// </summary>
        private FeatureInfo softProtect;

        /// <summary>
        /// Options ImportOptions oder null
        /// Optionen für den Import
        /// </summary>
        private ImportOptions options;

        /// <summary>
        /// UseThread false oder true
        /// legt fest ob der Import auf dem selben Thread ausgeführt wird (false)
        /// oder ob der der Import im einem neuen Thread ausgeführt wird (true)
        /// </summary>
        private bool useThread;
        public bool UseThread
        {
            get { return useThread; }
            set { useThread = value; }
        }


        /// <summary>
        /// HasOptions false oder true
        /// </summary>
        public bool HasOptions
        {
            get { return true; }
        }


        /// <summary>
        /// LinkData ILinkData oder null
        /// </summary>
        private ILinkData linkData;
        public ILinkData LinkData
        {
            get { return linkData; }
            set { linkData = value; }
        }


        /// <summary>
        /// LinkRow Link_Row
        /// wirft eine ArgumentNullException wenn LinkData kein Link_Row ist
        /// </summary>
        private Link_Row LinkRow
        {
            get
            {
                // Throws ArgumentNullException both when LinkData is null and when it holds a
                // different type.
                if (LinkData != null && LinkData is Link_Row)
                {
                    return LinkData as Link_Row;
                }
                throw new ArgumentNullException("LinkRow");
            }
        }

        /// <summary>
        /// lastException null oder eine Exception
        /// wird von DllLink gebraucht wenn beim Import eine Exception aufgetreten ist
        /// </summary>
        private Exception lastException;
        public Exception LastException
        {
            get { return lastException; }
            private set { lastException = value; }
        }

        /// <summary>
        /// Name "SAP HANA Feedback Import"
        /// wird auf wird auf der Import/Export Seite als Name der DLL benutzt
        /// </summary>
        public string Name
        {
            get { return "SAP HANA Feedback Import"; }
        }

        /// <summary>
        /// SingleFile false oder true
        /// wird nicht benutzt
        /// </summary>
        public bool SingleFile
        {
            get { return false; }
        }

        /// <summary>
        /// LookInSubFolders false oder true
        /// </summary>
        public bool LookInSubFolders
        {
            get { return false; }
        }

        #endregion fields and properties

        #region events

        /// <summary>
        /// Completed null oder EventHandler
        /// Wird ausgelösst wenn der Import beendet worden ist
        /// </summary>
        public event EventHandler Completed;

        #endregion events

        #region constructors

        public Import()
        {
            if (Manager.Initialized)
            {
                // softProtect stays null if the manager is not yet initialized. CheckLicense then
                // receives null.
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
        }

        #endregion constructors

        #region help methods

        /// <summary>
        /// DoImport() 
        /// Den Import auf dem akutellen Thread ausführen
        /// </summary>
        private void DoImport()
        {
            // The license is checked again here because DoImport can also run on the worker
            // thread, separately from the check in Run.
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            // Everything depends on getting a token. If it fails, the method returns without an
            // error, without saving and without moving the timestamp.
            using (var sapHelper = new SapHelper(options.ConnectionOptions, true))
            {
                if (sapHelper.GetToken())
                {
                    using (var db = new SP_Database())
                    {
                        // The query start is never earlier than SapHelper.BeginningOfTimeDT. An
                        // unset (default) TimeStamp therefore falls back to that floor.
                        DateTime timestamp = SapHelper.BeginningOfTimeDT;
                        if(options.TimeStamp > timestamp)
                        {
                            timestamp = options.TimeStamp;
                        }

                        DateTime? lastTimeOfTime;

                        //Wo auch immer die Rückmeldungen herkommen (Standard kommt von sap) dann wird auch eine Liste nach Odp&Workstation beschafft
                        //Diese Liste wird zusammen mit Liste von Feedback Manual zusammengebaut sodass љberall direkt auf dazugehјrige Quantity Felder zugegriffen werden kann
                        var feedback = Model.GetFromOdpList(sapHelper.GetConfirmationChangedSinceAndDependencies(options.Division, timestamp.ToSapTimeStamp(), out lastTimeOfTime));
                        //Liste der Rueckmeldungen von Daten in SAP
                        //zusammen gebaut aus werte von a_Feedback und NESTDP

                        GarvevanOdpImpFlag_Table nesFlgTab;
                        {
                            //create a flagtable to write if an ODP was completed or not.
                            GarvevanOdpImpFlag_Factory.CreateTable();
                            //get a table from all odp number existing in this import (does not include ODP without nesting, those must be calculated in another way
                            nesFlgTab = GarvevanOdpImpFlag_Factory.GetForNesOdpNumList(feedback.GetOdpNumList());
                        }
                        // Registering the tables with db means that all row changes made by the
                        // bookings below are written together by db.Save.
                        db.Add(nesFlgTab);
                        //tabel holding all plansatz ID's and it's fe¾dback man values
                        View_Feedback_Man_Table manFmTab;
                        {
                            //get a table from all plansatz which are in the import
                            manFmTab = View_Feedback_Man_Factory.GetForFormFeedbackManual(CurrentCompany.ID, -1);
                        }
                        db.Add(manFmTab);

                        #region nestings

                        var nesEnu = feedback.NestingList.GetEnumerator();
                        while (nesEnu.MoveNext())
                        {
                            Nesting nes = nesEnu.Current;

                            CheckInfo check = nes.Check();
                            if (check == null || check.State == CheckInfoState.Ok)
                            {
                                //Nesting versuch das Feedback einzutragen, neue Bemerkungen wir also automatisch bei lкgelnden und freien ODP's gemacht
                                //aber viel wichtiger, das pro Nesting das Feedback manuel auf maximal Planstcksatz Menge begrenzt wird.

                                //Gebe Feedback vom nesting

                                //Menge zwischen abspeichern um nicht mehrfach auf SAP zu sollihobern
                                int producedQuantity = 0;
                                // If the produced quantity cannot be read, it counts as 0. The
                                // nesting booking then writes nothing, but the parts of the
                                // nesting are still processed below.
                                try
                                {
                                    producedQuantity = nes.GetProcducedQuantity();
                                }
                                catch
                                {
                                    producedQuantity = 0;
                                }
                                // The nesting itself is booked on its cutting workstation, keyed
                                // by the bar id of its description.
                                TryFeedbackQuantity(producedQuantity, nes.CuttingWorkstation, nes.OdpNum, nesFlgTab, manFmTab, FeedbackTyp.Nesting, nes.Description.BarId);
                                var odpEnu = nes.OdpList.GetEnumerator();

                                //Gebe Feedback von ODP's im Nesting (für Attachment)
                                while (odpEnu.MoveNext())
                                {
                                    OdpProd odp = odpEnu.Current;

                                    var wsEnu = odp.GetProducedByWorkstation().GetEnumerator();
                                    while (wsEnu.MoveNext())
                                    {
                                        var ws = wsEnu.Current;
                                        // The cutting workstation is skipped here because the
                                        // nesting booking above already covered it. Booking it
                                        // again as a part would count it twice.
                                        if (ws.Key != nes.CuttingWorkstation)
                                        {
                                            //Bescheafft das Planstcksatz ID auf dem Nesting
                                            int? nedId = feedback.GetNedIdForOdp(odp.Num);
                                            // Orders without a PLANSATZ ID on a nesting are not
                                            // booked at all, not even as error quantity.
                                            if (nedId != null)
                                            {
                                                //Gebe Feedback von den Teilen vom Nesting
                                                TryFeedbackQuantity(ws.Value, ws.Key, odp.Num, nesFlgTab, manFmTab, FeedbackTyp.Part, nedId.Value);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A failed check only writes to the log. The import then continues
                                // with the next nesting.
                                Log.WriteLog(new ApplicationException(check.Message));
                            }
                        }

                        #endregion nestings

                        #region ODPWithoutNesting

                        var odpEnumerator = feedback.OdpWithoutNestingList.GetEnumerator();
                        while (odpEnumerator.MoveNext())
                        {
                            var odp = odpEnumerator.Current;

                            //Gebe feedback von ODP
                            var wsEnumerator = odp.GetProducedByWorkstation().GetEnumerator();
                            while (wsEnumerator.MoveNext())
                            {
                                //Zeichne Workstation und Produzierte Menge auf
                                var ws = wsEnumerator.Current;
                                //Bescheafft das Planstcksatz ID von der Odp

                                int? nedId = feedback.GetNedIdForOdp(odp.Num);
                                // Same rule for orders without a nesting: without a PLANSATZ ID
                                // the quantity is dropped.
                                if (nedId != null)
                                {

                                    TryFeedbackQuantity(ws.Value, ws.Key, odp.Num, nesFlgTab, manFmTab, FeedbackTyp.Part, (int)nedId);
                                }
                            }
                        }

                        #endregion ODPWithoutNesting

                        db.Save();
                        // The stored timestamp only moves forward after db.Save has run. If the
                        // save throws, the next run asks again from the old timestamp. No new
                        // timestamp from the query leaves the options unchanged.
                        if (lastTimeOfTime != null)
                        {
                            options.TimeStamp = (DateTime)lastTimeOfTime;
                            // Marks the options as changed so the new timestamp is stored after
                            // the run.
                            options.SaveAfterRun = true;
                        }
                    }
                }
            }
        }
        #endregion help methods

        #region events

        /// <summary>
        /// BgwImportDoWork(object sender, DoWorkEventArgs e)
        /// führt den Import auf dem Thread des BackgroundWorkers aus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not take over the caller's culture, so it is set here before
            // dates and numbers are handled.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            DoImport();
        }

        /// <summary>
        /// BgwImportRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        /// löst das Event Completed aus wenn der Import im separaten Thread beendet ist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BgwImportRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Completed != null)
            {
                Completed(this, e);
            }
        }

        #endregion events

        #region methods

        /// <summary>
        /// GetFileFilter()
        /// wird nicht gebraucht bei Datei Import
        /// </summary>
        /// <returns></returns>
        public string GetFileFilter()
        {
            return null;
        }

        /// <summary>
        /// Run(string[] filePath, ILinkImportParameters parameters)
        /// Führt den Feedback-Import aus
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="parameters"></param>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }
            this.filePath = filePath;
            // In thread mode, Completed is raised from RunWorkerCompleted. In direct mode, it is
            // raised right after DoImport. An exception in DoImport then prevents Completed.
            if (useThread)
            {
                //Import in einem sepparatem Thread ausführen

                if (bgwImport == null)
                {
                    // The worker is created once and reused. Calling Run again while it is still
                    // busy makes RunWorkerAsync throw.
                    bgwImport = new BackgroundWorker();
                    bgwImport.DoWork += BgwImportDoWork;
                    bgwImport.WorkerSupportsCancellation = false;
                    bgwImport.WorkerReportsProgress = true;
                    bgwImport.RunWorkerCompleted += BgwImportRunWorkerCompleted;
                }
                bgwImport.RunWorkerAsync();
            }
            else
            {
                //Import auf dem aktuellen Thread ausführen
                DoImport();
                if (Completed != null)
                {
                    Completed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// ShowDialogOptions()
        /// zeigt das Optionsformular an
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            DialogResult dlgOptions = DialogResult.None;
            // The dialog works on the same options instance, so any changes it makes take effect
            // without calling SetOptions.
            using (FormImportOptionsManager omngImportOptions = new FormImportOptionsManager(this.options, readOnly))
            {
                omngImportOptions.Load();
                dlgOptions = omngImportOptions.ShowDialog();
            }
            return dlgOptions;
        }

        /// <summary>
        /// SetOptions(LinkOptions options)
        /// setzt die Options des Importes
        /// </summary>
        /// <param name="options"></param>
        public void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options unchanged. Any type other than
            // ImportOptions is rejected.
            if (options != null)
            {
                ImportOptions o = options as ImportOptions;
                if (o == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = o;
            }
        }

        /// <summary>
        /// GetOptions() 
        /// liefert die ImportOptions zurück
        /// </summary>
        /// <returns></returns>
        public LinkOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// SerializeOptions()
        /// serialisiert die ImportOptions in ein String
        /// </summary>
        /// <returns></returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// DeserializeOptions(string xml)
        /// deserialisiert die ImportOptions von einem String
        /// </summary>
        /// <param name="xml"></param>
        public void DeserializeOptions(string xml)
        {
            // A string that cannot be read, or has a different type, yields default options
            // instead of null. The timestamp then starts from the floor again.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
            {
                options = new ImportOptions();
            }
        }

        public bool CheckLicense()
        {

            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #endregion methods

        #region 

        /// <summary>
        /// Books one produced quantity for an order and workstation against the manual feedback
        /// rows. The quantity is treated as a running total: whatever is already stored in the flag
        /// row is subtracted first, so only the new difference is booked. Example: 6 produced, 4
        /// already in MOI_QTY, so 2 are booked.
        /// </summary>
        private static void TryFeedbackQuantity(int qty, _Feedback_Import.Model.Workstation ws, int odpNum, GarvevanOdpImpFlag_Table nesFlgTab, View_Feedback_Man_Table manFmTab, FeedbackTyp fTyp, int nedId)
        {
            if (nesFlgTab == null)
            {
                throw new ArgumentNullException(nameof(nesFlgTab));
            }
            if (manFmTab == null)
            {
                throw new ArgumentNullException(nameof(manFmTab));
            }
            //Benutze Odp to Workstation list to filter for duplicates, add if it is a new record and substract things if the same, for stupid reasons sometimes there is more than one record with the same settings.

            GarvevanOdpImpFlag_Row nesFlgRow = null;
            if (ws != null)
            {
                // The workstation name goes into a DataTable filter expression, so single quotes
                // are doubled to keep the string literal closed. A null name becomes an empty
                // literal.
                nesFlgRow = nesFlgTab.Select($"{GarvevanOdpImpFlag_Table.MOI_WS} = '{ws.Name?.Replace("'", "''")}' and {GarvevanOdpImpFlag_Table.MOI_ODP} = {odpNum}").FirstOrDefault();
            }
            else
            {
                // Without a workstation, the lookup matches on the order number alone and takes
                // the first row found.
                nesFlgRow = nesFlgTab.Select($"{GarvevanOdpImpFlag_Table.MOI_ODP} = {odpNum}").FirstOrDefault();
            }
            if (nesFlgRow != null)
            {
                // When no flag row matches, nothing is subtracted and the full quantity is booked.
                // A non-numeric MOI_QTY or MOI_QTY_ERR counts as 0. Both booked and error
                // quantity count as stored. If the stored amount is equal to or greater
                // than the incoming total, the result is zero or negative and nothing below runs.
                qty -= nesFlgRow.MOI_QTY.ToInt32(0) + nesFlgRow.MOI_QTY_ERR.ToInt32(0);
            }

            //If there is anything left to write, write it
            if (qty > 0)
            {
                // A missing flag row is created here, before any booking, so that the increments
                // below always have a row to write to. Its counters start at 0, so later
                // increments begin from a known value.
                if (nesFlgRow == null)
                {
                    nesFlgRow = new GarvevanOdpImpFlag_Row(nesFlgTab.GetTable())
                    {
                        MOI_ODP = odpNum.ToString(),
                    };
                    if (ws != null)
                    {
                        nesFlgRow.MOI_WS = ws.Name;
                    }
                    nesFlgRow.MOI_QTY = 0;
                    nesFlgRow.MOI_QTY_ERR = 0;
                    //add it to the table already any reset anyway
                    nesFlgTab.NewRow(nesFlgRow);
                }
                View_Feedback_Man_Row manFmRow = null;
                if (ws != null)
                {
                    string expr = null;
                    switch (fTyp)
                    {
                        case FeedbackTyp.Nesting:
                            // Nesting and Part bookings look up different PDE_TYP values (1 bar,
                            // 2 part) on the workstation, the bar by its bar id and the part by its
                            // nesting detail id, so each type only fills its own manual rows.
                            expr = $"{nameof(View_Feedback_Man_Row.NESTING_BAR_ID)} = {nedId} and {nameof(View_Feedback_Man_Row.WS_NAM)} = '{ws.Name?.Replace("'", "''")}' and {nameof(View_Feedback_Man_Row.PDE_TYP)} = {1}";
                            break;
                        case FeedbackTyp.Part:
                            expr = $"{nameof(View_Feedback_Man_Row.PART_NED_ID)} = {nedId} and {nameof(View_Feedback_Man_Row.WS_NAM)} = '{ws.Name?.Replace("'", "''")}' and {nameof(View_Feedback_Man_Row.PDE_TYP)} = {2}";
                            break;
                        default:
                            // Only the two FeedbackTyp values are handled. Any other value stops
                            // the booking.
                            throw new InvalidOperationException();
                    }
                    manFmRow = manFmTab.Select(expr).FirstOrDefault();
                }
                // Booking needs a manual row with free space, meaning REMAINING_QTY minus
                // INPUT_QTY is greater than 0. Without such a row, or without a workstation, the
                // whole remainder goes to MOI_QTY_ERR. MOI_QTY is not raised in that case.
                if (manFmRow != null && manFmRow.REMAINING_QTY.ToInt32(0) - manFmRow.INPUT_QTY.ToInt32(0) > 0)
                {
                    //Write just the quantity in that record if there is enough space,

                    if (manFmRow.REMAINING_QTY.ToInt32(0) - manFmRow.INPUT_QTY.ToInt32(0) >= qty)
                    {
                        nesFlgRow.IncrementQuantity(qty);
                        manFmRow.INPUT_QTY = manFmRow.INPUT_QTY.ToInt32(0) + qty;
                    }
                    //dump exess in to error box (sounds morbid I know)
                    else if (qty > manFmRow.REMAINING_QTY.ToInt32(0) - manFmRow.INPUT_QTY.ToInt32(0))
                    {
                        // Only the free space is booked, and the rest becomes error quantity.
                        // Example: REMAINING_QTY 10, INPUT_QTY 7, qty 5 gives free space 3 and
                        // exess 2. INPUT_QTY becomes 10, MOI_QTY rises by 3 and MOI_QTY_ERR by 2.
                        int exess = qty - (manFmRow.REMAINING_QTY.ToInt32(0) - manFmRow.INPUT_QTY.ToInt32(0));

                        manFmRow.INPUT_QTY = manFmRow.INPUT_QTY.ToInt32(0) + (qty - exess);
                        nesFlgRow.IncrementQuantity(qty - exess);
                        nesFlgRow.IncrementErrorQuantity(exess);
                    }
                }
                else
                {
                    //write only to error rows
                    nesFlgRow.MOI_QTY_ERR = nesFlgRow.MOI_QTY_ERR.ToInt32(0) + qty;
                }
            }
        }

        #endregion

        private enum FeedbackTyp
        {
            Nesting,
            Part
        }
    }

    #region IMPORT OPTIONS

    public class ImportOptions : LinkOptions
    {
        #region properties

        /// <summary>
        /// Division
        /// Mandant von dem die Rückmeldungen importiert werden sollen
        /// </summary>
        public string Division { get; set; }

        /// <summary>
        /// ConnectionOptions
        /// Bestimmen wie welche Verbindung Hergestellt und manipuliert wird
        /// </summary>
        public SapConnectionOptions ConnectionOptions { get; set; }

        /// <summary>
        /// TimeStamp
        /// gibt an ab welchem Zeitpunkt von SAP abgefragt wird
        /// </summary>
        public DateTime TimeStamp { get; set; }

        #endregion properties

        #region constructors

        /// <summary>
        /// Initialisiert alle Properties auf Standardwerte
        /// </summary>
        public ImportOptions()
        {
            ConnectionOptions = new SapConnectionOptions();
        }

        #endregion constructors
    }

    #endregion IMPORT OPTIONS
}
