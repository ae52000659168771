/*
 * Imports cutting feedback and machine alarms into the PLM feedback tables, from CSV files or
 * straight from a machine database. The public Run checks the license, keeps the file list, and
 * starts a BackgroundWorker whose handler calls the private Run, which picks the source: the
 * machine database when a connection string is set, otherwise the CSV files. Each import turns
 * source records into feedback or alarm rows, saves them, and advances a watermark in Options
 * (LastPartImported or LastAlarmDate), so the next run only fetches newer records. The options,
 * watermarks included, are then serialized into the link row's LNK_OPT, or flagged with
 * SaveAfterRun when that row lives on another connection.
 */
using Licensing = VelviLor;
using FeedbackAlrRaw = NormeLin.Plm.Feedback.FeedbackAlrRaw;
using PartKey = Jalvavel.Interfaces.Feedback.Renrimex.DataBase.PartKey;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Feedback.Renrimex.DataBase;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Linq;

namespace Jalvavel.Interfaces.Feedback.Renrimex.Import
{
    [LinkObjectInfo(LINK_FILE_TYPE.LINK_OT_DATA)]
    public partial class Import : IFeedbackDataImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
    {
        /// <summary>
        /// Created on the first public Run call and reused afterwards; its handlers read filePath
        /// and Options from the instance fields.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        private bool _ReadOnly = false;
        private FeatureInfo featureInfo;
        /// <summary>
        /// Holds the settings and both watermarks; replaced by SetOptions and DeserializeOptions,
        /// and changed in place by the import methods and the options dialog.
        /// </summary>
        private ImportOptions Options;
        /// <summary>
        /// Set by DeserializeOptions, so GetFileFilter loads options from LNK_OPT at most once.
        /// </summary>
        private bool bOptionSerialized;
        /// <summary>
        /// Throws ArgumentNullException both when LinkData is null and when it is not a Link_Row,
        /// so every option save and the Completed event need a Link_Row assigned first.
        /// </summary>
        private Link_Row LinkRow => LinkData == null ? throw new ArgumentNullException() : LinkData is Link_Row ? (Link_Row)LinkData : throw new ArgumentNullException();
        /// <summary>
        /// Shared by the CSV and HistoPartProd imports; it is built fresh at the start of each
        /// import and set back to null after its save.
        /// </summary>
        private Feedbacks feedbacks;

        private ILinkImportParameters parameters;
        /// <summary>
        /// Set by the public Run before the worker starts; only RunFromCsv reads it, so it is
        /// ignored when the machine database is used.
        /// </summary>
        private String[] filePath;
        ILinkData _data;
        /// <summary>
        /// Always reports threaded use; the setter drops the value.
        /// </summary>
        public bool UseThread { get { return true; } set { } }
        public ILinkData LinkData { get { return _data; } set { _data = value; } }
        public bool HasOptions { get { return true; } }

        public Exception LastException
        {
            get { return lastException; }
            private set { lastException = value; }
        }
        Exception lastException;

        /// <summary>
        /// featureInfo stays null when the licensing manager is not initialized, and CheckLicense
        /// then gets null.
        /// </summary>
        public Import()
        {
            Options = new ImportOptions();
            if (Licensing.Manager.Initialized)
                featureInfo = VelviLor.Manager.CompleteFeatureInfoList[Features.RenrimexExport];
        }
        /// <summary>
        /// Runs on the worker thread. A blank workstation name stops the import before any source
        /// is read, so neither watermark moves.
        /// </summary>
        private void Run()
        {
            /// Si le fichier d'options n'est pas rempli
            if (String.IsNullOrEmpty(Options.WorkstationName) || String.IsNullOrWhiteSpace(Options.WorkstationName))
            {
                Log.WriteLog(LogEventType.Error, ("WorkstationName Vide"));
                return;
            }

            /// Import depuis la machinedatabase si renseignée, sinon depuis les .csv
            if (!String.IsNullOrEmpty(Options.MachineConnectionString) && !String.IsNullOrWhiteSpace(Options.MachineConnectionString))
            {
                // A machine connection string takes priority, and the CSV files passed to the
                // public Run are then not read.
                RunFromMachineDataBase();
                return;
            }
            else
            {
                RunFromCsv();
                return;
            }
        }
        /// <summary>
        /// Reads every file, turns each parsable line into a CUT feedback row, and saves all rows
        /// in one update. Parts that start at or before LastPartImported are skipped, which keeps
        /// re-read files from being imported twice.
        /// </summary>
        private void RunFromCsv()
        {
            DateTime? lastDate = null;

            feedbacks = new Feedbacks();
            feedbacks.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;
            feedbacks.Feedback.DATCColumn.DefaultValue = DateTime.Now;
            feedbacks.Feedback.DATMColumn.DefaultValue = DateTime.Now;

            // The CSV field mapping is set on a static member before any line is parsed, because
            // GetFromRow reads it for every line of every file.
            DateTimeFromFile.dctCsvFld = Options.GetFieldCsv();
            List<DateTimeFromFile> listDate = new List<DateTimeFromFile>();

            for (int fileIndex = 0; fileIndex < filePath.Length; fileIndex++)
            {
                string fileName = filePath[fileIndex];
                // A failure in one file is logged and the loop goes on with the next file. Rows
                // that file already added to feedbacks stay in the table and are saved with the
                // rest.
                try
                {
                    using (StreamReader fileReader = new StreamReader(fileName))
                    {
                        /// Ajout des infos du .csv dans la liste listData

                        String line = fileReader.ReadLine();

                        // With a title line, the first line read is discarded and parsing starts
                        // at the second line. An empty file gives null and skips the loop.
                        if (Options.CsvFirstLineIsTitle == true)
                        {
                            line = fileReader.ReadLine();
                        }

                        while (line != null)
                        {
                            DateTimeFromFile obj = new DateTimeFromFile();
                            // Lines that GetFromRow rejects are dropped without a log entry.
                            if (obj.GetFromRow(line))
                            {
                                listDate.Add(obj);
                            }
                            line = fileReader.ReadLine();
                        }
                        fileReader.Close();

                        // listDate holds one file's lines at a time; it is cleared after
                        // processing, and in the catch block, so entries never carry over into the
                        // next file.
                        if (listDate.Count > 0)
                        {
                            // Uses DateTimeFromFile's own ordering before the rows are built.
                            listDate.Sort();

                            /// Ajout du .csv dans la liste de machinedatabase
                            PartItemList machineDatabase = Raw.GetPartsInfo(listDate);
                            foreach (DateTimeFromFile DateFile in listDate)
                            {
                                DateTime partStart = DateFile.BuildTimeStamp(true);
                                DateTime partEnd = DateFile.BuildTimeStamp(false);

                                // Example: with a watermark of 10:00:00 on the same day, a part
                                // starting at 10:00:00 is skipped and one starting at 10:00:01 is
                                // kept.
                                if (partStart <= Options.LastPartImported)
                                    continue;

                                PartItem machinePart = null;
                                if (machineDatabase != null)
                                    if (machineDatabase.Contains(DateFile.PartKey))
                                        machinePart = machineDatabase[DateFile.PartKey];

                                /// Ajout de dtRows
                                var dtRow = feedbacks.Feedback.NewFeedbackRow();
                                dtRow.typ = "CUT";
                                // Dates and times are stored as integers built from the formatted
                                // text, so leading zeros are lost: 09:05:07 gives "090507" and
                                // then 90507.
                                dtRow.dat = (partEnd.ToString("yyMMdd")).ToInt32();
                                // "HH" is a 24-hour clock; the same format is used for every
                                // time field here.
                                dtRow.tim = (partEnd.ToString("HHmmss")).ToInt32();
                                // Elapsed seconds between start and end, fractional values
                                // included; a start at 10:00:00 and an end at 10:02:30 give 150.
                                dtRow.rmt1 = (partEnd - partStart).TotalSeconds;
                                dtRow.len = DateFile.flProductLength;
                                dtRow.cnc = !String.IsNullOrEmpty(Options.WorkstationName) && !String.IsNullOrWhiteSpace(Options.WorkstationName) ? Options.WorkstationName : "RENRIMEX_CNC_INTERFACE";
                                // Text fields are cut to the column's MaxLength so the row fits
                                // the table.
                                dtRow.com = DateFile.flProject.Left(feedbacks.Feedback.comColumn.MaxLength);
                                dtRow.datd = (partStart.ToString("yyMMdd")).ToInt32();
                                dtRow.timd = (partStart.ToString("HHmmss")).ToInt32();
                                dtRow.rs = DateFile.flPartNumber.Left(feedbacks.Feedback.rsColumn.MaxLength);
                                dtRow.dwg = DateFile.flDrawingNumber.Left(feedbacks.Feedback.dwgColumn.MaxLength);
                                // Profile, material and category come from the machine data when a
                                // matching part is found, and from the CSV otherwise. The category
                                // is the ProfileCategory value cast to a char.
                                dtRow.prf = machinePart is null ? DateFile.flProfileNotation : machinePart.ProfileName;
                                dtRow.mat = machinePart is null ? DateFile.flMaterial : machinePart.MaterialName;
                                dtRow.cat = machinePart is null ? DateFile.flProfileType : ((char)machinePart.ProfileCategory).ToString();
                                dtRow.FFR_TRT_MM = 0;
                                dtRow.FFR_MEF_MM = 0;
                                dtRow.FFR_ASS_MM = 0;

                                // lastDate keeps the latest start time over all files and becomes
                                // the new watermark once the save succeeds.
                                if (!lastDate.HasValue ||
                                    lastDate.Value < partStart)
                                    lastDate = partStart;
                                feedbacks.Feedback.AddFeedbackRow(dtRow);
                            }
                            listDate.Clear();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(LogEventType.Error, ex.Message, "", "");
                    listDate.Clear();
                }
            }

            // All files go into one table and are saved in one update; a save failure is logged
            // and the watermark is kept.
            if (feedbacks != null)
            {
                // The table is disposed after the save whether it succeeds or not.
                using (var tbl = feedbacks)
                {
                    try
                    {
                        Log.WriteLog(LogEventType.Information, String.Format(CSTR.TimeSheetsImported, tbl.Feedback.Rows.Count), Name);
                        var errMsg = "";
                        if (tbl.UpdateDB(ref errMsg, ConnexionManager.PlmMain, 30) != UpdateError.Success)
                            throw new Exception(errMsg);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, String.Format(CSTR.TimeSheetsImported, tbl.Feedback.Rows.Count), Name, false);
                        // Clearing lastDate keeps the old watermark, so the next run fetches the
                        // same parts again.
                        lastDate = null;
                    }
                }
                feedbacks = null;
            }

            // If no row was built, the watermark stays as it was, but the options are still
            // written back below.
            if (lastDate.HasValue)
                Options.LastPartImported = lastDate.Value;

            // Options are stored in LNK_OPT only when the link table uses the same connection
            // object as PlmMain. Otherwise SaveAfterRun is set, and nothing is persisted here.
            if (ConnexionManager.PlmMain == LinkRow.Table.ConnectionObject)
            {
                LinkRow.LNK_OPT = SerializeOptions();
                LinkRow.Table.FactorySave();
                Options.SaveAfterRun = false;
            }
            else
                Options.SaveAfterRun = true;
        }
        /// <summary>
        /// When DataBaseName is set, a custom database is checked and joined to the transactions,
        /// and imported records are copied into it. Parts are imported first, then alarms; any
        /// exception is logged, and an exception in the parts import also skips the alarms.
        /// </summary>
        private void RunFromMachineDataBase()
        {
            ConnectionFlavorBase[] connections = null;
            CustomConnection customConnection = null;
            /// Si chemin machinedatabase rempli
            if (!String.IsNullOrEmpty(Options.DataBaseName) && !String.IsNullOrWhiteSpace(Options.DataBaseName))
            {
                customConnection = new CustomConnection(Options.DataBaseName);
                connections = new ConnectionFlavorBase[] { customConnection, ConnexionManager.PlmMain };

                // CheckDataBase runs on the custom connection before either transaction opens.
                Raw.CheckDataBase(customConnection);
            }
            else
                connections = new ConnectionFlavorBase[] { ConnexionManager.PlmMain };

            try
            {
                // Item3 of the version tuple selects localization mode, which changes how parts
                // are filtered and which timestamp becomes the watermark.
                bool localization = Raw.GetRenrimexMachineDatabaseVersion(Options.MachineConnectionString).Item3;

                /// Import depuis la table HistoPartProd de renrimexDB
                RunFromHistoPartProd(connections, customConnection, localization);

                /// Import des alarmes de la machinedatabase
                RunFromHistoSinistre(connections, customConnection);
            } catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
            }
        }
        /// <summary>
        /// Fetches the raws for this workstation that are newer than LastPartImported, filters
        /// them, and saves one feedback row per remaining entry inside a transaction over all
        /// connections. The watermark, the option save and the copy into the custom database happen
        /// only after a successful feedback save, and Commit comes last.
        /// </summary>
        private void RunFromHistoPartProd(ConnectionFlavorBase[] connections, CustomConnection customConnection, bool localization = false)
        {
            DateTime? lastDate = null;
            Raw[] parts = Raw.GetRawFromMachineDataBase(Options.WorkstationName, Options.MachineConnectionString, Options.LastPartImported, localization);
            Raw itm;

            if (parts != null && parts.Length > 0)
            {
                /// filtre parts avec valeurs existantes
                (Raw[] filteredParts, PartItemList machineDatabaseparts) = FilterPartByLength(parts, localization);

                using (var tm = new DbTransactionManager(connections))
                {
                    feedbacks = new Feedbacks();
                    feedbacks.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;
                    feedbacks.Feedback.DATMColumn.DefaultValue = DateTime.Now;
                    feedbacks.Feedback.DATCColumn.DefaultValue = DateTime.Now;

                    for (var itmIdx = 0; itmIdx < filteredParts.Length; itmIdx++)
                    {
                        itm = filteredParts[itmIdx];

                        PartItem partItem = null;
                        // partItem stays null when the machine data has no entry for the key, and
                        // the raw's own profile, material and category are then used.
                        if (machineDatabaseparts.Contains(itm.PartKey))
                            partItem = machineDatabaseparts[itm.PartKey];

                        var dtRow = feedbacks.Feedback.NewFeedbackRow();
                        dtRow.typ = "CUT";
                        dtRow.dat = itm.TimeStampEnd.ToString("yyMMdd").ToInt32();
                        dtRow.tim = itm.TimeStampEnd.ToString("HHmmss").ToInt32();
                        dtRow.cnc = !String.IsNullOrEmpty(Options.WorkstationName) && !String.IsNullOrWhiteSpace(Options.WorkstationName) ? Options.WorkstationName : "RENRIMEX_CNC_INTERFACE";
                        dtRow.rmt1 = (itm.TimeStampEnd - itm.TimeStampStart).TotalSeconds;
                        dtRow.com = itm.ProjectName.Left(feedbacks.Feedback.comColumn.MaxLength);
                        dtRow.datd = itm.TimeStampStart.ToString("yyMMdd").ToInt32();
                        dtRow.timd = itm.TimeStampStart.ToString("HHmmss").ToInt32();
                        dtRow.rs = itm.PartName.Left(feedbacks.Feedback.rsColumn.MaxLength);
                        dtRow.dwg = itm.DrawingName.Left(feedbacks.Feedback.dwgColumn.MaxLength);
                        dtRow.prf = partItem is null ? itm.ProfileName : partItem.ProfileName;
                        dtRow.mat = partItem is null ? itm.MaterialName : partItem.MaterialName;
                        dtRow.cat = partItem is null ? itm.ProfileCategory : ((char)partItem.ProfileCategory).ToString();
                        dtRow.len = itm.Length;
                        dtRow.FFR_TRT_MM = (byte)0;
                        dtRow.FFR_MEF_MM = (byte)0;
                        dtRow.FFR_ASS_MM = (byte)0;

                        // With localization the compared and stored value is the end time,
                        // because the machine query is filtered on that mark; otherwise it is
                        // the start time. The latest mark becomes the next run's lower bound.
                        if (!lastDate.HasValue ||
                            lastDate.Value < (localization ? itm.TimeStampEnd : itm.TimeStampStart))
                        {
                            if (localization)
                                lastDate = itm.TimeStampEnd;
                            else
                                lastDate = itm.TimeStampStart;
                        }

                        feedbacks.Feedback.AddFeedbackRow(dtRow);
                    }

                    // When every raw was filtered out, the update is still called on an empty
                    // table.
                    if (feedbacks != null)
                    {
                        using (var tbl = feedbacks)
                        {
                            try
                            {
                                Log.WriteLog(LogEventType.Information, String.Format(CSTR.TimeSheetsImported, tbl.Feedback.Rows.Count), Name);
                                var errMsg = "";
                                if (tbl.UpdateDB(ref errMsg, ConnexionManager.PlmMain, 30) != UpdateError.Success)
                                    throw new Exception(errMsg);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex, String.Format(CSTR.TimeSheetsImported, tbl.Feedback.Rows.Count), Name, false);
                                // Returning here disposes the transaction without Commit. The
                                // watermark, the options and the custom database copy are left
                                // untouched, so the same raws come back on the next run.
                                return;
                            }
                        }
                        feedbacks = null;
                    }

                    if (customConnection != null)
                    {
                        /// Log des parts importés dans la nouvelledb
                        Raw.InsertRaws(customConnection, parts);
                    }

                    // When filtering removed every raw, the watermark jumps to the last fetched
                    // raw's end time, so those raws are not fetched again. Without that jump, each
                    // later run would fetch and drop the same raws.
                    if (lastDate.HasValue)
                        Options.LastPartImported = lastDate.Value;
                    else if (parts.Length > 0)
                        Options.LastPartImported = parts[parts.Length - 1].TimeStampEnd;

                    if (ConnexionManager.PlmMain == LinkRow.Table.ConnectionObject)
                    {
                        LinkRow.LNK_OPT = SerializeOptions();
                        LinkRow.Table.FactorySave();
                        Options.SaveAfterRun = false;
                    }
                    else
                        Options.SaveAfterRun = true;

                    tm.Commit();
                }
            }
        }

        /// <summary>
        /// Returns the raws to import with the machine part data for their keys. Outside
        /// localization every raw is returned unchanged. In localization mode, a raw with machine
        /// data is added once per cut not yet recorded, and a raw without machine data is dropped.
        /// </summary>
        private (Raw[], PartItemList) FilterPartByLength(Raw[] itms, bool localization = false)
        {
            Raw i;
            HashSet<PartKey> partNames = new HashSet<PartKey>();
            List<Raw> partRaw = new List<Raw>();
            PartItemList machineDatabase;

            /// Crée la liste des pièces à ajouter au plm sans préciser la longueur produite
            for (int itmIdx = 0; itmIdx < itms.Length; ++itmIdx)
            {
                i = itms[itmIdx];
                // The HashSet keeps one entry per PartKey, so the machine data and the production
                // quantities are requested once per part.
                partNames.Add(i.PartKey);
            }

            /// Récupère les enregistrements des pièces voulues
            machineDatabase = Raw.GetPartsInfo(partNames, localization);

            if (localization)
            {
                /// Test si des pièces ont été produites
                if (machineDatabase.Count > 0)
                {
                    /// Récupère les valeurs actuelles de longueur produites
                    System.Data.DataTable prComSum = null;

                    // Loads the quantities already produced for these parts on this workstation,
                    // looked up below by project and part name.
                    prComSum = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetFbkProductionQtyDetailForRenrimexExport(partNames, Options.WorkstationName);

                    for (int itmIdx = 0; itmIdx < itms.Length; ++itmIdx)
                    {
                        i = itms[itmIdx];
                        string pjt = i.ProjectName;
                        string partname = i.PartName;

                        /// Si il oerste une longueur max pour la pièce
                        if (machineDatabase.Contains(new PartKey(pjt, partname)))
                        {
                            var partExpectedProductionCount = machineDatabase[new PartKey(pjt, partname)].MaxQty;

                            var r = prComSum.Rows.Find(new object[] { pjt, partname });

                            // Counts the copies already queued for this part by earlier raws in
                            // this loop, using PartKey's == comparison, so that a part listed
                            // twice is not counted twice.
                            var cutExclus = partRaw.Count(e => e.PartKey == new PartKey(pjt, partname));

                            int previousQty = 0;
                            if (r != null)
                                previousQty = r[BaseFeedbackFbkCsl_EntityFactory.FCS_PRODUCTIONQTY_UNI_COLUMN].ToInt32(0);

                            // Example: CutQty 9, previousQty 6 and no copies queued give a
                            // cutCount of 3.
                            int cutCount = (i["CutQty"].ToInt32(0) - previousQty - cutExclus);

                            /// Ajuste le nombre de qt produites à la valeur max connu dans la machinedatabase si il depasse la qt produite de up
                            {
                                // The total is capped at MaxQty. With MaxQty 10, previousQty 6 and
                                // CutQty 12, cutCount is 6 and nbParts is 12, so 2 are removed and
                                // 4 copies remain. A later raw for the same part with CutQty 13
                                // then gets 13-6-4=3, nbParts is 13, and 3 are removed, so nothing
                                // is added.
                                var nbParts = cutCount + cutExclus + previousQty;
                                if (nbParts > partExpectedProductionCount)
                                {
                                    var ex = nbParts - partExpectedProductionCount;
                                    cutCount -= ex;
                                }
                            }

                            // Zero or negative counts add nothing, which covers cuts already
                            // recorded in the PLM.
                            if (cutCount > 0)
                            {
                                for (int j = 0; j < cutCount; ++j)
                                    partRaw.Add(i);
                            }
                        }
                    }
                }

                return (partRaw.ToArray(), machineDatabase);
            }
            
            /// Hors localisation, on ne trie pas les pièces et 
            /// on les importera toutes
            return (itms, machineDatabase);
        }

        /// <summary>
        /// Fetches the machine alarms newer than LastAlarmDate, builds one alarm row for each, and
        /// moves LastAlarmDate to the latest flag time. The options are saved before the alarm
        /// rows, and Commit runs after both. A save that throws ends up in the catch of
        /// RunFromMachineDataBase without Commit.
        /// </summary>
        private void RunFromHistoSinistre(ConnectionFlavorBase[] connections, CustomConnection customConnection)
        {
            DateTime? lastDate = null;
            var sinClass = SystemFlag.GetSystemFlagsFromMachineDatabase(Options.MachineConnectionString, Options.LastAlarmDate);

            if (sinClass != null && sinClass.Length > 0)
            {
                using (var tm = new DbTransactionManager(connections))
                {
                    int companyID = CurrentCompany.ID;
                    // The table obtained here receives every new alarm row and is saved once after
                    // the loop.
                    var fdtab = FeedbackAlrRaw.FeedbackAlrRaw_Factory.GetById(-1);
                    for (var itmIdx = 0; itmIdx < sinClass.Length; itmIdx++)
                    {
                        var itm = sinClass[itmIdx];

                        var dRaw = new FeedbackAlrRaw.FeedbackAlrRaw_Row(fdtab.GetTable());
                        dRaw.FAR_AL2 = itm.ErrorNumber;
                        dRaw.FAR_TYP = itm.FlagType;
                        dRaw.FAR_PRC_CNT = 0;
                        // Each alarm is a single instant, so the start and end fields get the same
                        // time, and below the same date, from FlagDateTime.
                        dRaw.FAR_TIM = int.Parse(itm.FlagDateTime.ToString("HHmmss"));
                        dRaw.FAR_WS_MM = 0;
                        dRaw.FAR_TIMD = int.Parse(itm.FlagDateTime.ToString("HHmmss"));
                        dRaw.FAR_DATD = int.Parse(itm.FlagDateTime.ToString("yyMMdd"));
                        dRaw.FAR_AL1 = itm.FlagType;
                        dRaw.FAR_DAT = int.Parse(itm.FlagDateTime.ToString("yyMMdd"));
                        dRaw.FAR_CNC = Options.WorkstationName;
                        dRaw.CPY_ID = companyID;

                        if (!lastDate.HasValue || lastDate.Value < itm.FlagDateTime)
                            lastDate = itm.FlagDateTime;

                        fdtab.NewRow(dRaw);
                    }

                    if (customConnection != null)
                    {
                        SystemFlag.InsertSystemFlags(customConnection, sinClass);
                    }

                    if (lastDate.HasValue)
                        Options.LastAlarmDate = lastDate.Value;

                    if (ConnexionManager.PlmMain == LinkRow.Table.ConnectionObject)
                    {
                        LinkRow.LNK_OPT = SerializeOptions();
                        LinkRow.Table.FactorySave();
                        Options.SaveAfterRun = false;
                    }
                    else
                        Options.SaveAfterRun = true;

                    // The alarm table is saved only when it holds at least one row.
                    if (fdtab.Count > 0)
                        fdtab.FactorySave();

                    Log.WriteLog(LogEventType.Information, String.Format(CSTR.FeedbackAlrRaw_ImportCompleted, sinClass.Length), Name);
                    tm.Commit();
                }
            }
        }

        private void backgroudWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // BackgroundWorker runs on a pool thread, so the culture is set here before Run
            // starts, and every formatting and parsing step in the import uses Variables.Culture.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            Run();
        }
        private void backgroudWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The sender is the link row, which throws if LinkData is not a Link_Row.
            if (Completed != null)
                Completed(LinkRow, e);
        }

        #region IFeedbackDataImport Members
        public string Name => CSTR.LinkRenrimexFeedbackImport;
        public bool SingleFile => false;
        public bool LookInSubFolders => false;

        /// <summary>
        /// Loads the options from LNK_OPT on the first call when link data exists. It returns
        /// "*.csv" when no machine connection string is set, and null when one is set, so the
        /// caller is not tied to files. Before the options are loaded it returns "*.csv".
        /// </summary>
        public string GetFileFilter()
        {
            if (bOptionSerialized == false && LinkData != null)
            {
                DeserializeOptions(LinkRow.LNK_OPT.ToString());
            }

            if (bOptionSerialized)
            {
                /// Enlève la dépendance du plugin à la machinedatabase
                if (String.IsNullOrEmpty(Options.MachineConnectionString) || String.IsNullOrWhiteSpace(Options.MachineConnectionString))
                    return "*.csv";
                return null;
            }
            return "*.csv";
        }
        /// <summary>
        /// Stores the files and parameters for the worker. The worker is created once with its
        /// handlers, and the import runs asynchronously; Completed is raised when it finishes. A
        /// second call while the worker is busy makes RunWorkerAsync throw
        /// InvalidOperationException.
        /// </summary>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (!CheckLicense())
                throw new ProtectException();

            this.parameters = parameters;
            this.filePath = filePath;

            if (backgroundWorker == null)
            {
                backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroudWorkerDoWork);
                backgroundWorker.WorkerSupportsCancellation = false;
                backgroundWorker.WorkerReportsProgress = true;
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroudWorkerCompleted);
            }
            backgroundWorker.RunWorkerAsync();
        }

        public event EventHandler Completed;
        #endregion

        #region IFeedbackDataGantryOptions Members
        /// <summary>
        /// The form works on the current Options object, so any changes it makes apply to the next
        /// run; the read-only flag from SetReadOnly is passed in.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult dr = DialogResult.None;

            using (FormImportOptionsManager fm = new FormImportOptionsManager(Options, _ReadOnly))
            {
                fm.Load();
                dr = fm.ShowDialog();
            }

            return dr;
        }
        /// <summary>
        /// A null argument is ignored, and any type other than ImportOptions throws. When
        /// Param.UniteDefaut is set, the unit is replaced by Param.Unite.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions opt = options as ImportOptions;
                if (opt == null)
                    throw new ArgumentOutOfRangeException();

                Options = opt;
                if (Param.UniteDefaut)
                    Options.Unit = Param.Unite;
            }
        }
        public LinkOptions GetOptions() => Options;
        #endregion

        #region ISerialisableOptions Members
        public string SerializeOptions() => LinkDllLoader.Serialize(Options);
        /// <summary>
        /// Unreadable or empty XML gives new default options, which reset both watermarks to their
        /// defaults. The flag stops GetFileFilter from loading again.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            Options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (Options == null)
                Options = new ImportOptions();
            if (Param.UniteDefaut)
                Options.Unit = Param.Unite;
            bOptionSerialized = true;
        }
        #endregion

        #region ILicensing Members
        /// <summary>
        /// Uses the featureInfo read in the constructor, which is null when licensing was not
        /// initialized. Run and ShowDialogOptions throw ProtectException when this returns false.
        /// </summary>
        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(featureInfo);
        }
        #endregion

        #region SOLVEVANReadOnly Membres
        /// <summary>
        /// Only affects options dialogs opened after this call.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _ReadOnly = value;
        }
        #endregion
    }
}
