/*
 * Exports production feedback for a plan as one line per project, appended to Feedbacked_Parts.txt
 * in the export folder. Run checks the licence, the surface setting and cancellation, then loads
 * feedback rows, passing the stored last processed id as a query argument. It wraps each row in
 * FeedbackFbkCsl_RowEx with its plate offcuts and folds the rows into one FeedbackExportInfo per
 * project id. Each plate's time and used surface are shared among projects in proportion to their
 * nested part surface. Options live in an ExportOptions instance that SetOptions, the XML round
 * trip or the options dialog can replace, and their last processed id is advanced after each run
 * that found rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;

using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using FeedbackFbkCsl = NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Interfaces.Evvetia.Base;
using NormeLin.Base.Link;
using NormeLin.Base.Project;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Evvetia.FeedbackExport
{
    #region FeedbackExportInfo
    /// <summary>
    /// Accumulates one project's export line: totals of time, plate surface and part quantity, plus
    /// the bar GUIDs already counted, so each plate adds to the totals only once per project.
    /// </summary>
    internal class FeedbackExportInfo
    {
        #region Get/Set Members

        private string projectName;

        public string ProjectName
        {
            get { return this.projectName; }
            set { this.projectName = value; }
        }

        private double duration;

        public double Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }

        private double surface;

        public double Surface
        {
            get { return this.surface; }
            set { this.surface = value; }
        }

        private int quantity;

        public int Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        private FeedbackState state;

        public FeedbackState State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        #endregion Get/Set Members

        private string separator;

        public string Separator
        {
            get { return this.separator; }
            private set { this.separator = value; } // set that shall only be used with constructor
        }

        private List<string> barGuidList;

        public List<string> BarGuidList
        {
            get { return this.barGuidList; }
            set { this.barGuidList = value; }
        }

        /// <summary>
        /// The separator is fixed at construction; Export passes the one from its options.
        /// </summary>
        public FeedbackExportInfo(string separator = ";")
        {
            this.Separator = separator;
            this.BarGuidList = new List<string>();
        }

        public override string ToString()
        {
            base.ToString();
            // Fields are joined in a fixed order: name, Duration divided by 3600 with three
            // decimals (5400 gives 1.500), Surface with seven decimals, Quantity, and State as its
            // integer value.
            return string.Join(
                this.Separator,
                this.ProjectName.ToTrim(),
                (this.Duration / 3600.0).ToString("F3"),
                this.Surface.ToString("F7"),
                this.Quantity.ToString(),
                ((int)this.State).ToString()
            );
        }
    }
    #endregion FeedbackExportInfo

    /// <summary>
    /// Options, the per-project map and the offcut cache are instance fields, so consecutive Run
    /// calls on the same object share them.
    /// </summary>
    public class Export : IFeedbackDataExport
    {
        #region HasOptions

        public bool HasOptions { get { return true; } }

        #endregion HasOptions

        #region Name

        public string Name { get { return "Counterpart"; } }

        #endregion Name

        #region general

        private bool readOnly;

        private FeatureInfo softProtect;

        #endregion general

        #region Private Members

        private ExportOptions options;

        /// <summary>
        /// Keyed by project id (COM_ID), with one entry per project that appears in the loaded
        /// rows.
        /// </summary>
        private Dictionary<int, FeedbackExportInfo> dicFeedbackExportInfos = new Dictionary<int, FeedbackExportInfo>();

        /// <summary>
        /// Offcut cache keyed by bar GUID; it stays null until the first nest of type 2 is looked
        /// up and is set back to null at the end of each run that loads rows.
        /// </summary>
        private Dictionary<string, List<DprOffcutInfo>> dicOffcutInfos;

        #endregion Private Members

        /// <summary>
        /// The licence feature is looked up only when the VelviLor manager is initialized;
        /// otherwise softProtect stays null.
        /// </summary>
        public Export()
        {
            if (VelviLor.Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            this.options = new ExportOptions();
        }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            if (linkData == null)
            {
                throw new ArgumentNullException("linkData");
            }

            // When surface nesting is disabled, a warning is logged and nothing is exported, and
            // the stored last processed id is left unchanged.
            if (!Param.Surface)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning, "Surface: Nesting using part surfaces is not supported!", "", "");
                return;
            }

            int planId = linkData.Id;
            // Cancellation is checked once, before the query; the loop and the file writing below
            // do not check it again.
            if (exportThreading != null)
            {
                if (exportThreading.CancellationPending)
                {
                    throw new UserCanceledOperationException();
                }
            }

            string planType = Helper.ProjectPrefix;
            // The stored last processed id and the project prefix are passed to the query; the
            // prefix is stripped again from project names below.
            FeedbackFbkCsl.FeedbackFbkCsl_Table tbl = FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetBarCutForEvvetiaExport(CurrentCompany.ID, planId, this.options.LastProcessedFeedbackId, planType);

            if (tbl.Count > 0)
            {
                // The map is cleared only here, so a run whose query returns no rows leaves the
                // previous run's map as it was but writes nothing.
                this.dicFeedbackExportInfos.Clear();
                // Planned and produced quantities are fetched once for all distinct project ids in
                // the batch.
                DataTable partQty = Project_Factory.GetProjectPartQuantities(new HashSet<int>(tbl.Select(fbk => fbk.COM_ID.ToInt32())));
                // Rows are materialized up front because the surface sums below scan the whole
                // list for each new bar.
                List<FeedbackFbkCsl_RowEx> loadedAndExtendedFeedbackRows = tbl
                    .Select(e => new FeedbackFbkCsl_RowEx(e)
                    {
                        PlateOffcuts = this.GetPlateOffcuts(e)
                    }).ToList();

                /// Creates one Feedback item per project (There should only be one)
                foreach (FeedbackFbkCsl_RowEx fbk in loadedAndExtendedFeedbackRows)
                {
                    int comId;
                    string barGuid;

                    comId = fbk.COM_ID.ToInt32();

                    FeedbackExportInfo feedbackExportInfo;
                    if (this.dicFeedbackExportInfos.ContainsKey(comId))
                    {
                        feedbackExportInfo = this.dicFeedbackExportInfos[comId];
                    }
                    else
                    {
                        feedbackExportInfo = null;
                    }

                    barGuid = fbk[nameof(fbk.BAR_GUID)].ToString();

                    if (feedbackExportInfo is null)
                    {
                        feedbackExportInfo = new FeedbackExportInfo(this.options.Separator);
                        feedbackExportInfo.ProjectName = fbk.COM_NAM.ToTrim();

                        // A project missing from the quantity table gets 0 planned and 0 produced,
                        // which passes the test below and marks it Produced; otherwise State keeps
                        // its default value.
                        this.GetProjectQuantities(partQty, comId, out int plannedPartQty, out int producedPartQty);

                        if (feedbackExportInfo.ProjectName.StartsWith(Helper.ProjectPrefix))
                        {
                            feedbackExportInfo.ProjectName = feedbackExportInfo.ProjectName.Substring(Helper.ProjectPrefix.Length);
                        }

                        if (producedPartQty >= plannedPartQty)
                        {
                            feedbackExportInfo.State = FeedbackState.Produced;
                        }

                        this.dicFeedbackExportInfos[comId] = feedbackExportInfo;
                    }

                    // Time and plate surface are added once per bar per project, while Quantity
                    // below grows for every row.
                    if (!feedbackExportInfo.BarGuidList.Contains(barGuid))
                    {
                        // Multiply surface by number of time the BAR is used by the project
                        double plateSurface = fbk.GetPlateUsedSurface();
                        // parsSurface sums the part surface on this bar over all projects;
                        // nestedPartsSurface sums only this project's and multiplies it by the
                        // row's NST_REP. Example: parts of 30 for this project and 10 for another,
                        // with NST_REP 1, give this project 30/40 = 0.75 of FFC_RMT1 and of the
                        // plate's used surface.
                        double parsSurface = loadedAndExtendedFeedbackRows.Where(fbk => fbk.BAR_GUID.ToString() == barGuid)
                            .Sum(fbk => fbk.GetPartsSurface());

                        double nestedPartsSurface = fbk["NST_REP"].ToInt32() * loadedAndExtendedFeedbackRows
                            .Where(fbk => (fbk.BAR_GUID.ToString() == barGuid) && (fbk.COM_ID.ToInt32() == comId))
                            .Sum(fbk => fbk.GetPartsSurface());

                        feedbackExportInfo.Duration += (nestedPartsSurface) / (parsSurface) * fbk.FFC_RMT1.ToDouble();
                        feedbackExportInfo.Surface += (nestedPartsSurface) / (parsSurface) * plateSurface;
                        feedbackExportInfo.BarGuidList.Add(barGuid);
                    }

                    feedbackExportInfo.Quantity += fbk.PartNestedQty;
                }

                if (dicFeedbackExportInfos.Count > 0)
                {
                    // The file is opened in append mode, so each run adds its lines after those of
                    // earlier runs instead of replacing the file.
                    using (StreamWriter w = new StreamWriter(Path.Combine(exportFolderPath, "Feedbacked_Parts.txt"), true))
                    {
                        int counter = 0;
                        foreach (var keyValuePair in this.dicFeedbackExportInfos)
                        {
                            w.WriteLine(keyValuePair.Value.ToString());
                            if (exportThreading != null)
                            {
                                // Progress is an integer percentage; with three projects it
                                // reports 33, 66 and 100.
                                exportThreading.ReportProgress(((++counter) * 100) / dicFeedbackExportInfos.Count);
                            }
                        }

                        w.Close();
                    }
                }

                // Advances the stored id to the highest FFC_ID in the batch, compared as integers,
                // so the next run passes that value to the query.
                options.LastProcessedFeedbackId = tbl.OrderBy(fpb => fpb.FFC_ID.ToInt32()).Last().FFC_ID.ToInt32();
                // Dropping the cache makes the next run read the offcut files again.
                this.dicOffcutInfos = null;
            }
        }

        /// <summary>
        /// Rows.Find requires a primary key on the table and matches comId against it; the columns
        /// are read by the names plannedPartQty and producedPartQty. A null table or a missing row
        /// leaves both values at zero.
        /// </summary>
        private void GetProjectQuantities(DataTable partQty, int comId, out int plannedPartQty, out int producedPartQty)
        {
            plannedPartQty = 0;
            producedPartQty = 0;

            if (partQty is not null)
            {
                DataRow row = partQty.Rows.Find(comId);
                if (row is not null)
                {
                    plannedPartQty = row[nameof(plannedPartQty)].ToInt32();
                    producedPartQty = row[nameof(producedPartQty)].ToInt32();
                }
            }
        }

        /// <summary>
        /// Returns null when the helper gives no file list, otherwise one entry per file found for
        /// the bar GUID.
        /// </summary>
        private List<DprOffcutInfo> GetPlateOffcuts(string barGuid)
        {
            /// Get all offcut files paths
            string[] plateOffcuts = SolrozoHelper.GetDprOffcutsFiles(barGuid);
            if (plateOffcuts is null)
            {
                /// return null if no offcuts are found
                return null;
            }

            /// Create one offcut per file if files are found in the current barGuid loaded service file folder
            return plateOffcuts.Select(f => SolrozoHelper.GetOffcutInfo(f, false, false)).ToList();
        }

        /// <summary>
        /// Only rows of nest type 2 that have a BAR_GUID get offcuts; every other row gets null,
        /// which GetPlateUsedSurface counts as no offcut surface.
        /// </summary>
        private List<DprOffcutInfo> GetPlateOffcuts(FeedbackFbkCsl.FeedbackFbkCsl_Row fbkCslRow)
        {
            List<DprOffcutInfo> offcuts = null;
            if (fbkCslRow is not null && fbkCslRow.NES_TYP.ToInt32() == 2)
            {
                if (fbkCslRow["BAR_GUID"] is not null)
                {
                    string barGuid = fbkCslRow["BAR_GUID"].ToString();

                    /// Initialized only if dictionary for offcuts have already been initialized, indeed no offcut condition has been encountered yet
                    if (this.dicOffcutInfos is not null)
                    {
                        /// Get offcut infos in the dictionary for offcut if already searched
                        if (this.dicOffcutInfos.ContainsKey(barGuid))
                        {
                            offcuts = this.dicOffcutInfos[barGuid];
                        }
                    }

                    // A cached null does not count as found, so a bar without offcut files is
                    // looked up again for each of its rows.
                    if (offcuts is null)
                    {
                        /// Get offcut infos
                        offcuts = this.GetPlateOffcuts(barGuid);

                        if (this.dicOffcutInfos is null)
                        {
                            /// Initialized read only if no offcut condition has been encountered yet
                            this.dicOffcutInfos = new Dictionary<string, List<DprOffcutInfo>>();
                        }
                        this.dicOffcutInfos[barGuid] = offcuts;
                    }
                }
            }

            return offcuts;
        }

        #region Dialogs and Options

        #region ShowDialog

        /// <summary>
        /// The form receives the current options and the read-only flag; Load runs before the
        /// dialog is shown, and the manager is disposed afterwards.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            DialogResult result = DialogResult.None;
            using (var manager = new FormExportOptionsManager(this.options, this.readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }

            return result;
        }

        #endregion ShowDialog

        #region Define and Get Options

        /// <summary>
        /// A null argument keeps the current options, and any type other than ExportOptions throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var exportOptions = options as ExportOptions;
                if (exportOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = exportOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        #endregion Define and Get Options

        #region Serialize and Deserialize

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        public void DeserializeOptions(string xml)
        {
            // A null or non-ExportOptions result falls back to defaults, so this method does not
            // leave options null.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.options == null)
            {
                this.options = new ExportOptions();
            }
        }

        #endregion Serialize and Deserialize

        #endregion Dialogs and Options

        #region Check License

        /// <summary>
        /// Check if the license is OK for this module:
        ///     - Commertial software protection,
        /// </summary>
        public bool CheckLicense()
        {
            // softProtect is assigned only in the constructor, and only when the manager was
            // initialized.
            return this.softProtect.CheckFeedbackDataExportLicense();
        }

        #endregion Check License

        /// <summary>
        /// The flag is read only when the options dialog is opened.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
    }
}
