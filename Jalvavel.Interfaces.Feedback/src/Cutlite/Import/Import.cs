/*
 * Imports finished work reports from a cutting machine's PostgreSQL database as PLM feedback rows.
 * Run starts a background worker that checks the options, opens the machine connection with its
 * placeholders filled in, and calls doPlmWork. doPlmWork reads the reports that ended after
 * options.LastPartImported, ties each one to a nesting bar or to a project and part, and saves one
 * row per report in a transaction. The resume point advances, and the options may be written back
 * to the link row, only after a successful save. Failures are logged and kept in LastException
 * rather than reaching the worker.
 */
using Npgsql;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Link;
using NormeLin.Base.Profile;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Interfaces.Feedback.Cutlite.DataBase;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.Cutlite.Import
{
    /// <summary>
    /// Callers set LinkData and the options, may show the options dialog, and then call Run.
    /// Results arrive through Completed and LastException.
    /// </summary>
    public class Import :
        IFeedbackDataImport
    {
        /// <summary>
        /// Created on the first Run and reused by later runs, so its event handlers are attached
        /// only once.
        /// </summary>
        private BackgroundWorker backgroundWorker = null;

        /// <summary>
        /// Passed to the options form as its read-only flag and set through SetReadOnly.
        /// </summary>
        private bool readOnly = false;
        private FeatureInfo fis = null;
        /// <summary>
        /// Replaced as a whole by SetOptions or DeserializeOptions. It is never null after the
        /// constructor, because SetOptions only assigns a non-null value and DeserializeOptions
        /// substitutes a new instance when parsing fails.
        /// </summary>
        private ImportOptions options = null;
        /// <summary>
        /// Becomes true in DeserializeOptions, so GetFileFilter loads the link row's options only
        /// once.
        /// </summary>
        private bool optionsDeja = false;
        /// <summary>
        /// Holds the dataset only while doPlmWork runs. tryGetProjectAndPartName reads its column
        /// lengths, so it must be set before names are split. It is set back to null after the
        /// save.
        /// </summary>
        private Feedbacks feedbacks;

        private ILinkData linkData;
        /// <summary>
        /// Cleared at each Run and set by doWork or doPlmWork when a step fails; the background
        /// worker itself never sees the exception.
        /// </summary>
        private Exception lastException = null;

        /// <summary>
        /// The setter ignores its value, so imports always run on the background worker.
        /// </summary>
        public bool UseThread { get { return true; } set { } }
        public bool HasOptions { get { return true; } }

        public ILinkData LinkData { get { return this.linkData; } set { this.linkData = value; } }

        /// <summary>
        /// Gives the link row this import belongs to. Every access throws unless LinkData has been
        /// set to a Link_Row.
        /// </summary>
        private Link_Row row
        {
            get
            {
                if (this.LinkData != null
                    && this.LinkData is Link_Row)
                {
                    return (Link_Row)this.LinkData;
                }

                throw new ArgumentNullException("linkData can't be null and must be a Link_Row object.");
            }
        }

        public Exception LastException { get { return this.lastException; } private set { this.lastException = value; } }

        public string Name { get { return "Cutlite"; } }
        public bool SingleFile { get { return false; } }
        public bool LookInSubFolders { get { return false; } }
        public event EventHandler Completed;

        public Import()
        {
            this.options = new ImportOptions();
        }

        /// <summary>
        /// Checks the two options the connection needs before doing anything. A missing one is
        /// logged and the run ends without setting LastException or touching either database.
        /// </summary>
        private void doImport()
        {
            if (String.IsNullOrWhiteSpace(this.options.WorkstationName))
            {
                Log.WriteLog(LogEventType.ERROR, "The Option 'WorkstationName' is null.", "", "");
                return;
            }

            if (String.IsNullOrWhiteSpace(this.options.MachineConnectionString))
            {
                Log.WriteLog(LogEventType.ERROR, "The Option 'MachineConnectionString' is null.", "", "");
                return;
            }

            this.doWork();
        }

        /// <summary>
        /// Opens the machine connection and runs the import. Any exception from connecting,
        /// reading, resolving or saving is caught here, stored, and logged with the masked
        /// connection string and the whole inner exception chain.
        /// </summary>
        private void doWork()
        {
            try
            {
                // FormatMachineConnectionString fills the port and host placeholders. The
                // connection stays open for the whole of doPlmWork and is closed by the using.
                using (NpgsqlConnection connection = new NpgsqlConnection(Import.FormatMachineConnectionString(this.options)))
                {
                    connection.Open();
                    // Only the main PLM connection takes part in the transaction opened in
                    // doPlmWork; the machine connection is only queried.
                    ConnectionFlavorBase[] connectionFlavors = new ConnectionFlavorBase[] { ConnexionManager.PlmMain };
                    this.doPlmWork(connectionFlavors, connection, false);
                }
            }
            catch (Exception exception)
            {
                this.LastException = exception;

                Log.WriteLog(LogEventType.ERROR, "Machine connection string: " + maskPassword(FormatMachineConnectionString(this.options)), "", "");

                StringBuilder strb = new StringBuilder();
                // Each exception in the chain gets a header line of '>' repeated by its depth: an
                // empty line for the outer exception, ">" for its inner one, ">>" for the next.
                int tabs = 0;
                while (exception != null)
                {
                    strb.AppendLine(new String('>', tabs));

                    strb.AppendLine(exception.GetType().FullName);

                    if (String.IsNullOrWhiteSpace(exception.Message) == false)
                    {
                        strb.AppendLine(exception.Message);
                    }

                    if (String.IsNullOrWhiteSpace(exception.StackTrace) == false)
                    {
                        strb.AppendLine(exception.StackTrace);
                    }

                    strb.AppendLine();

                    exception = exception.InnerException;
                    tabs++;
                }

                Log.WriteLog(LogEventType.ERROR, strb.ToString(), "", "");
            }
        }

        /// <summary>
        /// Hides password values before the connection string reaches the log. The pattern is
        /// case-insensitive and replaces everything up to the next ';', so "Host=h;PWD = s3;Port=1"
        /// becomes "Host=h;PWD=*****;Port=1". The key keeps its case and the spaces around '=' are
        /// dropped. Null or empty input is returned unchanged.
        /// </summary>
        private static string maskPassword(string connectionString)
        {
            if (String.IsNullOrEmpty(connectionString))
            {
                return connectionString;
            }

            return Regex.Replace(connectionString, @"(?i)\b(password|pwd)\s*=\s*[^;]*", "$1=*****");
        }

        /// <summary>
        /// Reads new work reports, turns each into one feedback row, saves them all, and then moves
        /// the resume point forward. The work runs in two passes. The first pass splits names and
        /// builds keys, so part data comes from one query and each distinct nesting key is resolved
        /// once. The second pass builds the rows from those lookups.
        /// </summary>
        private void doPlmWork(ConnectionFlavorBase[] connectionFlavors, NpgsqlConnection connection, bool poolConnectionFlavors = false)
        {
            DateTime? lastPartImported = null;

            List<CutliteWorkReportRecord> records = getCutliteWorkReportRecords(connection, this.options.LastPartImported);

            // With nothing to import, the transaction is never opened and the options, including
            // the resume point, stay unchanged.
            if (records == null || records.Count == 0)
            {
                return;
            }

            string workstationName = String.IsNullOrWhiteSpace(this.options.WorkstationName) ? "XML" : this.options.WorkstationName;
            // Null when no workstation has that name. Rows then get no WS_ID from it, and
            // FFR_WS_MM is left as it is.
            Ws_Row workstationRow = Ws_Factory.GetByNam(workstationName)?.GetFirst();

            // Everything saved below, the feedback rows and the link row's options, goes through
            // this transaction. Returning before Commit leaves it uncommitted.
            using (DbTransactionManager transactionManager = new DbTransactionManager(connectionFlavors))
            {
                // Must be created before tryGetProjectAndPartName runs, because that method
                // truncates names to this dataset's column lengths.
                this.feedbacks = new Feedbacks();

                // These defaults fill the company and the creation and modification stamps of
                // every new row, so the loop below does not set them.
                this.feedbacks.Feedback.CPY_IDColumn.DefaultValue = CurrentCompany.ID;
                this.feedbacks.Feedback.DATCColumn.DefaultValue = DateTime.Now;
                this.feedbacks.Feedback.DATMColumn.DefaultValue = DateTime.Now;

                List<PartReportInfo> partReports = new List<PartReportInfo>();
                // A set, so a project and part pair shared by several reports is queried only
                // once.
                HashSet<PartKey> partKeys = new HashSet<PartKey>();

                foreach (WorkReport workReport in records.Select(row => row.WorkReport))
                {
                    bool hasProjectAndPart = this.tryGetProjectAndPartName(workReport, out var projectName, out var drawingName, out var partName);

                    PartKey partKey = null;
                    if (hasProjectAndPart)
                    {
                        partKey = new PartKey(projectName, partName);
                        partKeys.Add(partKey);
                    }

                    // Reports without a usable name still get an entry. Their PartKey stays null,
                    // so only nesting data, if any, can enrich their row.
                    partReports.Add(new PartReportInfo
                    {
                        WorkReport = workReport,
                        ProjectName = projectName,
                        DrawingName = drawingName,
                        PartName = partName,
                        HasProjectAndPart = hasProjectAndPart,
                        PartKey = partKey,
                        NestingKey = CutliteNestingKeyResolver(workReport)
                    });
                }

                // One query covers all parts. Reports whose key finds no match keep the names
                // taken from their work report.
                var partInfos = this.getDisoPartInfos(partKeys);
                // Null keys are dropped and duplicates are resolved once. Keys that cannot be
                // matched to exactly one bar are missing from the result.
                Dictionary<NestingKey, NestingInfo> nestingInfosByKey = resolveNestingInfos(partReports.Select(report => report.NestingKey), workstationRow);

                foreach (PartReportInfo partReport in partReports)
                {
                    WorkReport workReport = partReport.WorkReport;
                    // The query returns only reports that have an EndTimestamp, so this is the end
                    // time for every fetched record; BeginTimestamp is the fallback.
                    var endTimestamp = workReport.EndTimestamp.HasValue ? workReport.EndTimestamp.GetValueOrDefault() : workReport.BeginTimestamp;
                    // A stored execution time wins. Otherwise the seconds between begin and end
                    // are used: begin 10:00:00 and end 10:02:30 give 150.0. With no end time the
                    // value is 0.
                    var execTime = workReport.ExecutionTime != null ? workReport.ExecutionTime.GetValueOrDefault() : (workReport.EndTimestamp == null ? 0.0 : (workReport.EndTimestamp.Value - workReport.BeginTimestamp).TotalSeconds);

                    Feedbacks.FeedbackRow row = this.feedbacks.Feedback.NewFeedbackRow();
                    // Starts as an "I" row holding the work report's own values. ApplyNestingInfo
                    // later turns it into an "N" row when a nesting is found.
                    row.typ = "I";
                    row.prf = String.Empty;
                    row.cat = String.Empty;

                    // Days and times are stored as integers built with the invariant culture:
                    // yyyyMMdd for the day and HHmmss for the time, so 14:05:09 becomes 140509.
                    row.dat = endTimestamp.ToString("yyyyMMdd", CultureInfo.InvariantCulture).ToInt32();
                    row.tim = endTimestamp.ToString("HHmmss", CultureInfo.InvariantCulture).ToInt32();

                    row.datd = workReport.BeginTimestamp.ToString("yyyyMMdd", CultureInfo.InvariantCulture).ToInt32();
                    row.timd = workReport.BeginTimestamp.ToString("HHmmss", CultureInfo.InvariantCulture).ToInt32();

                    row.com = partReport.ProjectName;
                    // These are provisional names from the report; part data may overwrite them
                    // and ApplyNestingInfo clears them.
                    row.rs = partReport.PartName;
                    row.rp = String.Empty;
                    row.dwg = partReport.DrawingName;

                    // The same duration goes into both rmt1 and rmt7.
                    row.rmt1 = execTime;
                    row.rmt7 = execTime;

                    row.mat = workReport.Material is null ? string.Empty : workReport.Material;
                    // Zero when the report has no thickness or tracks length; nesting or part data
                    // may replace these values below.
                    row.thk = workReport.Thickness.GetValueOrDefault();
                    row.len = workReport.TracksLength.GetValueOrDefault();
                    row.nest = GetFeedbackNestName(workReport);
                    
                    // The workstation name is written as text on every row, even when WS_ID comes
                    // from a nesting.
                    row.cnc = workstationName;

                    // Only the piece and project flags depend on the name split: they are 1 when
                    // no project and part pair could be derived and 0 otherwise. The other flags
                    // start at 0.
                    row.FFR_PCE_MM = partReport.HasProjectAndPart ? (byte)0 : (byte)1;
                    row.FFR_DWG_MM = 0;
                    row.FFR_PRF_MM = 0;
                    row.FFR_MAT_MM = 0;
                    row.FFR_ASS_MM = 0;
                    row.FFR_EMP_MM = 0;
                    row.FFR_BAR_MM = 0;
                    row.FFR_MEF_MM = 0;
                    row.FFR_TRT_MM = 0;
                    row.FFR_COM_MM = partReport.HasProjectAndPart ? (byte)0 : (byte)1;

                    NestingInfo nestingInfo = null;
                    if (partReport.NestingKey != null)
                    {
                        nestingInfosByKey.TryGetValue(partReport.NestingKey, out nestingInfo);
                    }

                    // Nesting data takes precedence. When a nesting is resolved, part data is not
                    // applied, even if the name also matched a part.
                    if (nestingInfo != null)
                    {
                        ApplyNestingInfo(row, nestingInfo);
                    }
                    else if (partReport.PartKey != null)
                    {
                        // Database values replace the names parsed from the report, cut to the
                        // same column lengths. The part's length replaces the report's tracks
                        // length.
                        if (partInfos.TryGetValue(partReport.PartKey, out var partInfo))
                        {
                            row.COM_ID = partInfo.ProjectId;
                            row.com = partInfo.ProjectName.Left(this.feedbacks.Feedback.comColumn.MaxLength);

                            row.PCE_ID = partInfo.PartId;
                            row.rs = partInfo.PartName.Left(this.feedbacks.Feedback.rsColumn.MaxLength);

                            row.len = partInfo.PartLength;

                            row.PRF_ID = partInfo.ProfileId;
                            row.prf = partInfo.ProfileName;
                            // The category is stored as the single character the enum value was
                            // built from in getDisoPartInfos.
                            row.cat = ((Char)partInfo.ProfileCategory).ToString();

                            row.FFR_PCE_MM = 0;
                            row.FFR_COM_MM = 0;
                            row.FFR_PRF_MM = 0;
                            row.FFR_MAT_MM = 0;

                            // Treatment is copied only for a positive id; otherwise trt, TRT_ID
                            // and FFR_TRT_MM keep their earlier values.
                            if (partInfo.TreatmentId > 0)
                            {
                                row.TRT_ID = partInfo.TreatmentId;
                                row.trt = partInfo.TreatmentName ?? String.Empty;
                                row.FFR_TRT_MM = 0;
                            }
                        }
                    }

                    // A resolved nesting supplies its own workstation through ApplyNestingInfo, so
                    // the configured workstation is applied only to rows without a nesting.
                    if (workstationRow != null && nestingInfo == null)
                    {
                        row.WS_ID = workstationRow.WS_ID.ToInt32();
                        row.FFR_WS_MM = 0;
                    }

                    this.feedbacks.Feedback.AddFeedbackRow(row);

                    // Keeps the greatest end time seen, which is the value the query filters on.
                    if (lastPartImported == null || lastPartImported.Value < endTimestamp)
                    {
                        lastPartImported = endTimestamp;
                    }
                }

                if (this.feedbacks != null)
                {
                    // The using disposes the dataset whether the save succeeds or not, and the
                    // field is cleared on both paths.
                    using (Feedbacks feedbacks = this.feedbacks)
                    {
                        try
                        {
                            Log.WriteLog(LogEventType.INFORMATION, string.Format("Update Feedbacks ({0} rows)", this.feedbacks.Feedback.Rows.Count), this.Name, "");

                            string errors = "";
                            // Any result other than Ok is turned into an exception, so save errors
                            // go to the same log path as other failures. The exception is caught
                            // here and the run ends without saving the options or committing.
                            if (this.feedbacks.UpdateDB(ref errors, ConnexionManager.PlmMain) != UpdateError.None)
                            {
                                throw new Exception(errors);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.LastException = ex;
                            Log.WriteLog(ex, string.Format("Update Feedbacks ({0} rows)", this.feedbacks.Feedback.Rows.Count), this.Name, false);
                            this.feedbacks = null;
                            // Returning here skips the resume point update, the options save and
                            // Commit, so the same reports are read again on the next run.
                            return;
                        }
                    }

                    this.feedbacks = null;
                }

                if (lastPartImported != null)
                {
                    // Advanced only after the rows were saved, so a failed save never moves the
                    // resume point past unsaved reports.
                    this.options.LastPartImported = lastPartImported.Value;
                }

                // When the link row lives on the main PLM connection, it is saved inside this
                // transaction with the new resume point. Otherwise the options are not saved here
                // and SaveAfterRun is set to true.
                if (this.row.Table.ConnectionObject == ConnexionManager.PlmMain)
                {
                    this.row.LNK_OPT = this.SerializeOptions();
                    this.row.Table.FactorySave();

                    this.options.SaveAfterRun = false;
                }
                else
                {
                    this.options.SaveAfterRun = true;
                }

                // Reached only after the rows, and where applicable the link row, have been
                // written.
                transactionManager.Commit();
            }
        }

        /// <summary>
        /// Builds the nest name shown on the feedback row: the report name without folder or
        /// extension, upper-cased and cut to 16 characters. "nest_0042-3.cnc" gives "NEST_0042-3",
        /// and a null report or name gives an empty string.
        /// </summary>
        private static string GetFeedbackNestName(WorkReport workReport)
        {
            string workReportName = (workReport != null ? workReport.Name : null) ?? String.Empty;
            string nestName = Path.GetFileNameWithoutExtension(workReportName).ToUpperInvariant();
            if (nestName.Length > 16)
            {
                nestName = nestName.Substring(0, 16);
            }

            return nestName;
        }

        /// <summary>
        /// Fills placeholders in the configured connection string. Port placeholders are always
        /// replaced by options.Port. Host placeholders are replaced only when a workstation with
        /// the configured name exists and has an IP address.
        /// "Host=&lt;IpAddress&gt;;Port=&lt;Port&gt;" with port 5432 and no such workstation gives
        /// "Host=&lt;IpAddress&gt;;Port=5432". Returns an empty string when the options or the
        /// string are missing.
        /// </summary>
        public static string FormatMachineConnectionString(ImportOptions options)
        {
            if (options == null || String.IsNullOrWhiteSpace(options.MachineConnectionString))
            {
                return String.Empty;
            }

            string connectionString = options.MachineConnectionString;
            string workstationName = options.WorkstationName.ToStringValue(null).Trim();

            uint port = options.Port;
            string portText = port.ToString(CultureInfo.InvariantCulture);

            // Each placeholder spelling is replaced independently, and placeholders not listed
            // here stay in the string.
            connectionString = connectionString.Replace("<Port>", portText);
            connectionString = connectionString.Replace("<POSTGRESQL.PORT>", portText);
            connectionString = connectionString.Replace("<POSTGRESQLPORT>", portText);

            if (String.IsNullOrWhiteSpace(workstationName))
            {
                return connectionString;
            }

            string address = String.Empty;

            // The address comes from the workstation table in the PLM database, not from the
            // options.
            Ws_Row workstationRow = Ws_Factory.GetByNam(workstationName)?.GetFirst();

            if (workstationRow != null)
            {
                address = workstationRow.WS_IP_ADDRESS.ToStringValue(null).Trim();
            }

            if (String.IsNullOrWhiteSpace(address))
            {
                return connectionString;
            }

            connectionString = connectionString.Replace("<IpAddress>", address);
            connectionString = connectionString.Replace("<HostAddress>", address);

            connectionString = connectionString.Replace("<POSTGRESQL.HOSTADDRESS>", address);
            connectionString = connectionString.Replace("<POSTGRESQLIPADDRESS>", address);
            connectionString = connectionString.Replace("<POSTGRESQLHOST>", address);
            connectionString = connectionString.Replace("<POSTGRESQLSERVERNAME>", address);


            return connectionString;
        }

        /// <summary>
        /// Derives project and part names from the report's project name, trimmed and upper-cased.
        /// The first '_' splits it when it is neither the first nor the last character, so
        /// "P100_BEAM_7" gives "P100" and "BEAM_7". Failing that, the last '_' is tried, then the
        /// last '-', then the last space, so "P100-7" gives "P100" and "7". With no usable
        /// separator, as in "BEAM", both names are the whole text and false is returned. Names are
        /// cut to the com and rs column lengths, and drawingName is always empty.
        /// </summary>
        private bool tryGetProjectAndPartName(WorkReport workReport, out string projectName, out string drawingName, out string partName)
        {
            string workReportName = (workReport != null ? workReport.GetProjectName() : null) ?? String.Empty;
            string name = workReportName.Trim().ToUpperInvariant();

            projectName = name;
            drawingName = String.Empty;
            partName = name;

            // For a blank name both outputs stay empty and the report is flagged as unmatched.
            if (String.IsNullOrWhiteSpace(name) == true)
            {
                return false;
            }

            int index = name.IndexOf('_');

            if (index > 0 && index < (name.Length - 1))
            {
                string project = name.Substring(0, index).Trim();
                string part = name.Substring(index + 1).Trim();

                if (String.IsNullOrEmpty(project) == false && String.IsNullOrEmpty(part) == false)
                {
                    projectName = project.Left(this.feedbacks.Feedback.comColumn.MaxLength);
                    partName = part.Left(this.feedbacks.Feedback.rsColumn.MaxLength);
                    return true;
                }
            }

            // Reached when the first '_' sits at either end. For "_A_B" the last '_' gives "_A"
            // and "B". The '-' and the space are used only when the name has no '_' at all.
            index = name.LastIndexOf('_');
            if (index < 0)
                index = name.LastIndexOf('-');
            if (index < 0)
                index = name.LastIndexOf(' ');

            if (index > 0 && index < (name.Length - 1))
            {
                string project = name.Substring(0, index).Trim();
                string part = name.Substring(index + 1).Trim();

                if (String.IsNullOrEmpty(project) == false && String.IsNullOrEmpty(part) == false)
                {
                    projectName = project.Left(this.feedbacks.Feedback.comColumn.MaxLength);
                    partName = part.Left(this.feedbacks.Feedback.rsColumn.MaxLength);
                    return true;
                }
            }

            projectName = projectName.Left(this.feedbacks.Feedback.comColumn.MaxLength);
            partName = partName.Left(this.feedbacks.Feedback.rsColumn.MaxLength);

            return false;
        }

        /// <summary>
        /// Builds the nesting key from the report file name, with folder and extension removed and
        /// the result trimmed. The first run of digits is the nesting number and must be positive;
        /// a second positive run is the bar order, so "NEST_123_4.job" gives number 123 and bar
        /// order 4. A name of at least 7 characters that contains '-' and "DEBIT" in any case is
        /// taken whole as a bar GUID. Returns null when there is no name or no positive number.
        /// </summary>
        private static NestingKey CutliteNestingKeyResolver(WorkReport workReport)
        {
            string workReportName = (workReport != null ? workReport.Name : null) ?? String.Empty;
            string nestName = Path.GetFileNameWithoutExtension(workReportName).Trim();
            if (String.IsNullOrWhiteSpace(nestName))
            {
                return null;
            }

            MatchCollection matches = Regex.Matches(nestName, @"\d+");
            if (matches.Count == 0)
            {
                return null;
            }

            int nestingNumber = matches[0].Value.ToInt32();
            if (nestingNumber <= 0)
            {
                return null;
            }

            int? barOrder = null;
            if (matches.Count > 1)
            {
                int candidate = matches[1].Value.ToInt32();
                if (candidate > 0)
                {
                    barOrder = candidate;
                }
            }

            string barGuid = null;
            if (nestName.Length >= 7
                && nestName.Contains("-")
                && nestName.IndexOf("DEBIT", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                barGuid = nestName;
            }

            // A GUID key drops the bar order, so reports naming the same bar GUID map to the same
            // key.
            return new NestingKey(nestingNumber, barGuid != null ? null : barOrder, barGuid);
        }

        /// <summary>
        /// Looks up one nesting bar per distinct key. A key with a GUID is matched only by that
        /// GUID. Otherwise bars are selected by nesting number and then by bar order when one is
        /// given. If some of them belong to the given workstation, only those are kept. Exactly one
        /// bar must remain, or the key is skipped, and reports with a skipped key fall back to part
        /// data.
        /// </summary>
        private static Dictionary<NestingKey, NestingInfo> resolveNestingInfos(IEnumerable<NestingKey> keys, Ws_Row workstationRow)
        {
            Dictionary<NestingKey, NestingInfo> nestingInfos = new Dictionary<NestingKey, NestingInfo>();
            if (keys == null)
            {
                return nestingInfos;
            }

            foreach (NestingKey key in keys.Where(key => key != null).Distinct())
            {
                NestBar_Row nestBarRow = null;

                if(!string.IsNullOrWhiteSpace(key.BarGuid))
                {
                    nestBarRow = NestBar_Factory.GetBarByGuid(key.BarGuid)?.FirstOrDefault();
                }

                // A GUID that finds no bar does not fall back to the nesting-number search.
                if(nestBarRow == null)
                {
                    if (!string.IsNullOrWhiteSpace(key.BarGuid))
                        continue;
                }

                if (nestBarRow == null)
                {
                    NestBar_Table nestBarTable = NestBar_Factory.GetByNesBon(new List<int>() { key.NestingNumber });
                    if (nestBarTable == null)
                    {
                        continue;
                    }

                    // The rows are filtered again on NES_BON. getValue returns 0 for a missing
                    // column, which matches no key because nesting numbers are positive.
                    IEnumerable<NestBar_Row> rows = nestBarTable.Where(row => getValue(row, "NES_BON") == key.NestingNumber);
                    if (key.BarOrder != null)
                    {
                        rows = rows.Where(row => row.BAR_IDT.ToInt32() == key.BarOrder.Value);
                    }

                    // The workstation only narrows the choice: when none of the rows is on it, all
                    // rows stay candidates.
                    if (workstationRow != null)
                    {
                        IEnumerable<NestBar_Row> hasWs = rows.Where(row => row.WS_ID.ToInt32() == workstationRow.WS_ID.ToInt32()).ToList();
                        if (hasWs.Count() > 0)
                        {
                            rows = hasWs;
                        }
                    }

                    var listRows = rows.ToList();
                    // With zero or several candidates the report cannot be tied to one bar, so no
                    // nesting data is used for it.
                    if (listRows.Count != 1)
                    {
                        continue;
                    }

                    nestBarRow = listRows[0];
                }

                // The nesting row only supplies MEF_ID; when it is missing, the bar's own MEF_ID
                // column is used.
                Nesting_Table nestingTable = Nesting_Factory.GetByNesBon(key.NestingNumber);
                Nesting_Row nestingRow = nestingTable?.FirstOrDefault();

                NestingInfo nestingInfo = resolveNestingInfo(nestBarRow, nestingRow);
                if (nestingInfo != null)
                {
                    nestingInfos[key] = nestingInfo;
                }
            }

            return nestingInfos;
        }

        /// <summary>
        /// Gathers ids and dimensions for a bar from the bar row, its stock row (through NST_ID)
        /// and that stock's profile (through PRF_ID). The stock row is looked up only when NST_ID
        /// is not DBNull. The profile name is read only when the stock row has a PRF_ID.
        /// </summary>
        private static NestingInfo resolveNestingInfo(NestBar_Row nestBarRow, Nesting_Row nestingRow)
        {
            if (nestBarRow == null)
            {
                return null;
            }

            Neststk_Row neststkRow = null;
            if (nestBarRow.NST_ID != DBNull.Value)
            {
                int neststkId = nestBarRow.NST_ID.ToInt32();
                neststkRow = Neststk_Factory.GetById(neststkId)
                    .FirstOrDefault();
            }

            Profile_Row profileRow = null;

            if (neststkRow != null && neststkRow.PRF_ID != DBNull.Value)
            {
                int profileId = neststkRow.PRF_ID.ToInt32();
                profileRow = Profile_Factory.GetById(profileId, null)
                    .FirstOrDefault();
            }

            NestingInfo nestingInfo = new NestingInfo
            {
                BarId = nestBarRow.BAR_ID.ToInt32(),
                NestingId = nestBarRow.NES_ID.ToInt32(),
                MefId = nestingRow != null ? nestingRow.MEF_ID.ToInt32() : getValue(nestBarRow, "MEF_ID"),
                WorkstationId = nestBarRow.WS_ID.ToInt32(),
                WasteLength = nestBarRow.BAR_CHU.ToDouble(),
                Thickness = nestBarRow.BAR_THK.ToDouble()
            };

            if (neststkRow != null)
            {
                nestingInfo.ProfileId = neststkRow.PRF_ID.ToInt32();
                nestingInfo.Length = neststkRow.NST_LEN.ToDouble();
                nestingInfo.MaterialId = neststkRow.MAT_ID.ToInt32();
                nestingInfo.Width = neststkRow.NST_WDT.ToDouble();
            }

            if (profileRow != null)
            {
                nestingInfo.ProfileName = profileRow.PRF_NAM.ToString().Trim();
            }

            // Read by column name through getStringValue, so a bar table without MAT_NAM yields an
            // empty name and MaterialName stays null.
            string materialName = getStringValue(nestBarRow, "MAT_NAM");
            if (string.IsNullOrWhiteSpace(materialName) == false)
            {
                nestingInfo.MaterialName = materialName;
            }

            int materialId = getValue(nestBarRow, "TRT_ID");
            if (materialId > 0)
            {
                nestingInfo.MaterialId = materialId;
            }

            return nestingInfo;
        }

        /// <summary>
        /// Turns the row into a nesting row ("N", type_g 95): project, drawing and part names are
        /// cleared, and the bar, nesting and MEF ids are set. Length, width, thickness, profile and
        /// workstation are overwritten only by positive or non-blank values, so a zero bar
        /// thickness keeps the report's thickness. Waste length is always written, and every match
        /// flag, including the workstation's, is cleared.
        /// </summary>
        private static void ApplyNestingInfo(Feedbacks.FeedbackRow row, NestingInfo info)
        {
            row.typ = "N";
            row.cat = "N";
            row.type_g = 95;
            row.com = String.Empty;
            row.dwg = String.Empty;
            row.rp = String.Empty;
            row.rs = String.Empty;
            row.BAR_ID = info.BarId;
            row.NES_ID = info.NestingId;
            row.MEF_ID = info.MefId;

            if (info.WorkstationId > 0)
            {
                row.WS_ID = info.WorkstationId;
            }

            if (info.ProfileId > 0)
            {
                row.PRF_ID = info.ProfileId;
            }

            if (String.IsNullOrWhiteSpace(info.ProfileName) == false)
            {
                row.prf = info.ProfileName;
            }

            if (info.Length > 0)
            {
                row.len = info.Length;
            }

            if (info.Width > 0)
            {
                row.wdt = info.Width;
            }

            if (info.Thickness > 0)
            {
                row.thk = info.Thickness;
            }

            row.chu = info.WasteLength;

            row.FFR_COM_MM = 0;
            row.FFR_DWG_MM = 0;
            row.FFR_ASS_MM = 0;
            row.FFR_PCE_MM = 0;
            row.FFR_PRF_MM = 0;
            row.FFR_MAT_MM = 0;
            row.FFR_TRT_MM = 0;
            row.FFR_MEF_MM = 0;
            row.FFR_BAR_MM = 0;
            row.FFR_EMP_MM = 0;
            row.FFR_WS_MM = 0;
        }

        /// <summary>
        /// Reads an optional integer column. A null row or a missing column gives 0, so callers
        /// treat 0 as absent.
        /// </summary>
        private static int getValue(NestBar_Row row, string propertyName)
        {
            if (row == null || row.ContainProperty(propertyName) == false)
            {
                return 0;
            }

            return row[propertyName].ToInt32();
        }

        /// <summary>
        /// Text counterpart of getValue: returns empty for a null row, a missing column or DBNull,
        /// and otherwise the trimmed text.
        /// </summary>
        private static string getStringValue(NestBar_Row row, string propertyName)
        {
            if (row == null || row.ContainProperty(propertyName) == false || row[propertyName] == DBNull.Value)
            {
                return String.Empty;
            }

            return (row[propertyName].ToString()).Trim();
        }

        /// <summary>
        /// Fetches project, part, profile, material and treatment data for all keys with one
        /// reader. Each result is keyed by a PartKey built from the database's trimmed project and
        /// part names; when several rows give the same key, the last one wins. A null or empty set
        /// returns an empty dictionary without querying.
        /// </summary>
        private  Dictionary<PartKey, PartInfo> getDisoPartInfos(HashSet<PartKey> keys)
        {
            Dictionary<PartKey, PartInfo> result = new Dictionary<PartKey, PartInfo>();

            if (keys == null || keys.Count == 0)
            {
                return result;
            }

            using (DbDataReader dataReader = Part_Factory.GetInfoForInterface(CurrentCompany.ID, keys))
            {
                while (dataReader.Read())
                {
                    // The first character of PRF_CAT is cast to the category enum, and the
                    // feedback row turns it back into that character.
                    PartInfo info = new PartInfo
                    {
                        ProjectId = dataReader["COM_ID"].ToInt32(),
                        ProjectName = dataReader["COM_NAM"].ToString().Trim(),
                        PartId = dataReader["PCE_ID"].ToInt32(),
                        PartName = dataReader["PCE_NAM"].ToString().Trim(),
                        PartLength = dataReader["PCE_LON"].ToDouble(),

                        ProfileId = dataReader["PRF_ID"].ToInt32(),
                        ProfileName = dataReader["PROFILENAME"].ToString().Trim(),
                        ProfileCategory = (Profile_Category)(dataReader["PRF_CAT"].ToString()[0]),

                        MaterialId = dataReader["MAT_ID"].ToInt32(),
                        MaterialName = dataReader["MATERIALNAME"].ToString().Trim(),

                        TreatmentId = dataReader["TRT_ID"].ToInt32(),
                        TreatmentName = dataReader["TREATMENTNAME"].ToString().Trim()
                    };

                    info.Key = new PartKey(info.ProjectName, info.PartName);
                    result[info.Key] = info;
                }

                dataReader.Close();
            }

            return result;
        }

        /// <summary>
        /// Returns at most limit reports, oldest end time first, that ended after lastImport
        /// and not in the future. A null lastImport binds SQL NULL, the comparison is then never
        /// true, and no rows come back. Reports ending in the same instant as the resume point are
        /// not read again.
        /// </summary>
        private List<CutliteWorkReportRecord> getCutliteWorkReportRecords(NpgsqlConnection connection, DateTime? lastImport, int limit = 5000)
        {
            // Rows come back in EndTimestamp order, so the last one holds the new resume point.
            // With the 5000-row limit, a large backlog is imported over several runs, each
            // starting after the previous run's latest end time.
            string sqlSelect = @"
                                    SELECT
                                        wr.""Name"",
                                        wr.""BeginTimestamp"",
                                        wr.""EndTimestamp"",
                                        wr.""Material"",
                                        wr.""TechnologyType"",
                                        wr.""IsTechnologyLocked"",
                                        wr.""TracksNumber"",
                                        wr.""Thickness"",
                                        wr.""FirstTrack"",
                                        wr.""LastTrack"",
                                        wr.""LastTrackDone"",
                                        wr.""LastTrackToDo"",
                                        wr.""TracksDoneStart"",
                                        wr.""TracksDoneEnd"",
                                        wr.""IsClosed"",
                                        wr.""TracksLength"",
                                        wr.""ExecutionTime""
                                    FROM _workreports wr
                                    WHERE wr.""EndTimestamp"" IS NOT NULL
                                        AND wr.""EndTimestamp"" > @LastImport
                                        AND wr.""EndTimestamp"" <= NOW()
                                    ORDER BY wr.""EndTimestamp"" ASC
                                    LIMIT @Limit;
                                ";

            List<CutliteWorkReportRecord> result = new List<CutliteWorkReportRecord>();

            using (NpgsqlCommand command = new NpgsqlCommand(sqlSelect, connection))
            {
                command.Parameters.AddWithValue("@LastImport", (object)lastImport ?? DBNull.Value);
                command.Parameters.AddWithValue("@Limit", limit);

                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are located by name, so their order in the SELECT does not
                        // matter. Name, BeginTimestamp, IsTechnologyLocked, TracksNumber,
                        // FirstTrack and IsClosed are read without a null check, so a NULL in any
                        // of them throws, and doWork logs the failure before anything is saved.
                        WorkReport workReport = new WorkReport
                        {
                            Name = reader.GetString(reader.GetOrdinal("Name")),
                            BeginTimestamp = reader.GetDateTime(reader.GetOrdinal("BeginTimestamp")),
                            EndTimestamp = reader.IsDBNull(reader.GetOrdinal("EndTimestamp")) ? (DateTime?)null : reader.GetDateTime(reader.GetOrdinal("EndTimestamp")),
                            Material = reader.IsDBNull(reader.GetOrdinal("Material")) ? null : reader.GetString(reader.GetOrdinal("Material")),
                            TechnologyType = parseTechnologyType(reader.IsDBNull(reader.GetOrdinal("TechnologyType")) ? null : reader.GetString(reader.GetOrdinal("TechnologyType"))),
                            IsTechnologyLocked = reader.GetBoolean(reader.GetOrdinal("IsTechnologyLocked")),
                            Thickness = reader.IsDBNull(reader.GetOrdinal("Thickness")) ? (double?)null : reader.GetDouble(reader.GetOrdinal("Thickness")),
                            TracksNumber = reader.GetInt32(reader.GetOrdinal("TracksNumber")),
                            FirstTrack = reader.GetInt32(reader.GetOrdinal("FirstTrack")),
                            LastTrack = reader.IsDBNull(reader.GetOrdinal("LastTrack")) ? (int?)null : reader.GetInt32(reader.GetOrdinal("LastTrack")),
                            LastTrackDone = reader.IsDBNull(reader.GetOrdinal("LastTrackDone")) ? (int?)null : reader.GetInt32(reader.GetOrdinal("LastTrackDone")),
                            LastTrackToDo = reader.IsDBNull(reader.GetOrdinal("LastTrackToDo")) ? (int?)null : reader.GetInt32(reader.GetOrdinal("LastTrackToDo")),
                            TracksDoneStart = reader.IsDBNull(reader.GetOrdinal("TracksDoneStart")) ? null : (int[])reader.GetValue(reader.GetOrdinal("TracksDoneStart")),
                            TracksDoneEnd = reader.IsDBNull(reader.GetOrdinal("TracksDoneEnd")) ? null : (int[])reader.GetValue(reader.GetOrdinal("TracksDoneEnd")),
                            IsClosed = reader.GetBoolean(reader.GetOrdinal("IsClosed")),
                            TracksLength = reader.IsDBNull(reader.GetOrdinal("TracksLength")) ? (double?)null : reader.GetDouble(reader.GetOrdinal("TracksLength")),
                            ExecutionTime = reader.IsDBNull(reader.GetOrdinal("ExecutionTime")) ? (double?)null : reader.GetDouble(reader.GetOrdinal("ExecutionTime"))
                        };

                        result.Add(new CutliteWorkReportRecord { WorkReport = workReport });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Matches the enum name ignoring case. Null, empty or unknown text gives Undefined instead
        /// of failing the read.
        /// </summary>
        private static TechnologyType parseTechnologyType(string value)
        {
            string normalized = value ?? "";

            if (Enum.TryParse<TechnologyType>(normalized, true, out var parsed))
            {
                return parsed;
            }

            return TechnologyType.Undefined;
        }

        /// <summary>
        /// Runs on the worker thread. Its culture is set first, so culture-dependent conversions on
        /// that thread use the application's culture.
        /// </summary>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Variables.Culture;

            this.doImport();
        }

        /// <summary>
        /// Raises Completed with the link row as sender; the row getter throws if LinkData is not a
        /// Link_Row. Import failures reach handlers through LastException, not e.Error, because
        /// doWork catches them.
        /// </summary>
        private void bg_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Completed?.Invoke(this.row, e);
        }

        /// <summary>
        /// Loads the link row's stored options on the first call only. Returns null once a machine
        /// connection string is configured, and the import's name otherwise, including when no
        /// options could be loaded because LinkData is unset.
        /// </summary>
        public string GetFileFilter()
        {
            if (this.optionsDeja == false)
            {
                if (this.LinkData != null)
                {
                    this.DeserializeOptions(this.row.LNK_OPT.ToString());
                }
            }
            if (this.optionsDeja)
            {
                if (!string.IsNullOrEmpty(options.MachineConnectionString) &&
                    !string.IsNullOrWhiteSpace(options.MachineConnectionString))
                {
                    return null;
                }
                return "Cutlite";
            }

            return "Cutlite";
        }

        /// <summary>
        /// Checks the license, clears LastException and starts the import on the background worker.
        /// RunWorkerAsync throws InvalidOperationException if the previous run is still busy.
        /// </summary>
        public void Run(String[] filePath, ILinkImportParameters parameters)
        {
            if (this.CheckLicense() == false)
            {
                throw new ProtectException((string)null);
            }

            this.LastException = null;

            if (this.backgroundWorker == null)
            {
                this.backgroundWorker = new BackgroundWorker();

                this.backgroundWorker.WorkerReportsProgress = true;
                this.backgroundWorker.WorkerSupportsCancellation = false;
                this.backgroundWorker.DoWork += this.bg_DoWork;
                this.backgroundWorker.RunWorkerCompleted += this.bg_Completed;
            }

            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Writes the Npgsql assembly identity, its file path and the configuration file path to
        /// the console. Then, if licensed, it shows the options form over the current options
        /// object.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            Assembly assemblyNpgsql = typeof(NpgsqlConnection).Assembly;

            Console.WriteLine("Npgsql assembly found : " + assemblyNpgsql.FullName);
            Console.WriteLine("Npgsql DLL path       : " + assemblyNpgsql.Location);
            Console.WriteLine(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

            if (this.CheckLicense() == false)
            {
                throw new ProtectException((string)null);
            }

            DialogResult result = DialogResult.None;
            using (FormImportOptionsManager manager = new FormImportOptionsManager(this.options, this.readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Null is ignored, and any type other than ImportOptions throws. When Param.UniteDefaut is
        /// set, the unit from Param.Unite overrides the one in the given options.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions op = options as ImportOptions;
                if (op == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = op;

                if (Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// Falls back to fresh default options when the XML cannot be turned into ImportOptions. It
        /// then applies the same unit override as SetOptions and marks the options as loaded for
        /// GetFileFilter.
        /// </summary>
        public void DeserializeOptions(String xml)
        {
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this.options == null)
            {
                this.options = new ImportOptions();
            }

            if (Param.UniteDefaut)
            {
                this.options.Unit = Param.Unite;
            }

            this.optionsDeja = true;
        }

        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(this.fis);
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        /// <summary>
        /// Holds the per-report results of the first pass in doPlmWork, kept so the rows can be
        /// built after the batched lookups.
        /// </summary>
        sealed class PartReportInfo
        {
            public WorkReport WorkReport { get; set; }
            public string ProjectName { get; set; }
            public string DrawingName { get; set; }
            public string PartName { get; set; }
            public bool HasProjectAndPart { get; set; }
            public PartKey PartKey { get; set; }
            public NestingKey NestingKey { get; set; }
        }

        /// <summary>
        /// One row of the part query; its values are copied onto a feedback row when no nesting is
        /// found.
        /// </summary>
        sealed class PartInfo
        {
            public PartKey Key { get; set; }

            public int ProjectId { get; set; }
            public string ProjectName { get; set; }

            public int PartId { get; set; }
            public string PartName { get; set; }
            public double PartLength { get; set; }

            public int ProfileId { get; set; }
            public string ProfileName { get; set; }
            public Profile_Category ProfileCategory { get; set; }

            public int MaterialId { get; set; }
            public string MaterialName { get; set; }

            public int TreatmentId { get; set; }
            public string TreatmentName { get; set; }
        }

        /// <summary>
        /// Identifies a nesting bar by nesting number plus either a bar order or a bar GUID.
        /// Equality compares all three, with the GUID compared ignoring case. The hash uses the
        /// same case-insensitive comparer, so equal keys hash alike, which lets Distinct and the
        /// dictionary in resolveNestingInfos merge reports that name the same bar.
        /// </summary>
        sealed class NestingKey : IEquatable<NestingKey>
        {
            public NestingKey(int nestingNumber, int? barOrder, string barGuid)
            {
                this.NestingNumber = nestingNumber;
                this.BarOrder = barOrder;
                // A null GUID becomes empty, so keys without a GUID compare equal on it.
                this.BarGuid = barGuid ?? String.Empty;
            }

            public int NestingNumber { get; private set; }
            public int? BarOrder { get; private set; }
            public string BarGuid { get; private set; }

            public bool Equals(NestingKey other)
            {
                if (other == null)
                {
                    return false;
                }

                return this.NestingNumber == other.NestingNumber && this.BarOrder == other.BarOrder && String.Equals(this.BarGuid, other.BarGuid, StringComparison.OrdinalIgnoreCase);
            }

            public override bool Equals(object obj)
            {
                return this.Equals(obj as NestingKey);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    int hash = 17;
                    hash = hash * 23 + this.NestingNumber.GetHashCode();
                    hash = hash * 23 + (this.BarOrder.HasValue ? this.BarOrder.Value.GetHashCode() : 0);
                    hash = hash * 23 + StringComparer.OrdinalIgnoreCase.GetHashCode(this.BarGuid ?? String.Empty);
                    return hash;
                }
            }
        }

        /// <summary>
        /// Holds the values from a bar, its stock and its profile that ApplyNestingInfo copies onto
        /// a feedback row.
        /// </summary>
        sealed class NestingInfo
        {
            public int BarId { get; set; }
            public int NestingId { get; set; }
            public int MefId { get; set; }
            public int WorkstationId { get; set; }

            public int ProfileId { get; set; }
            public string ProfileName { get; set; }

            public int MaterialId { get; set; }
            public string MaterialName { get; set; }

            public double Length { get; set; }
            public double Width { get; set; }
            public double Thickness { get; set; }
            public double WasteLength { get; set; }
        }
    }
}
