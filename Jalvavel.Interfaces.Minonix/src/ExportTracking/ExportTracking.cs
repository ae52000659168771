/*
 * Exports cutting feedback rows as one text file per row, and produces plate and nesting shop
 * drawings along the way. Run loads the feedback rows that come after the stored
 * LastProcessedFeedbackId, groups consecutive rows by plate and then by plate mark, and writes the
 * files into the export folder. The ExportTrackingOptions object is the shared state: Run reads
 * the resume point from it and writes it back, and the options dialog edits it. SerializeOptions
 * and DeserializeOptions carry that value between runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Analysis;

namespace Jalvavel.Interfaces.Minonix.ExportTracking
{
    /// <summary>
    /// Feedback-data export link whose Run and ShowDialogOptions both throw ProtectException unless
    /// CheckLicense passes.
    /// </summary>
    [LinkObjectInfo(LinkObjectNumber.ExportTracking)]
    public class ExportTracking : IFeedbackDataExport
    {
        #region Properties

        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get { return "Export Tracking"; }
        }

        /// <summary>
        /// Feature entry used by CheckLicense; it stays null when Manager was not initialized at
        /// construction time.
        /// </summary>
        FeatureInfo softProtect;
        /// <summary>
        /// Passed to the options dialog; set only through SetReadOnly.
        /// </summary>
        bool readOnly = false;

        /// <summary>
        /// Options instance shared with the dialog and updated by Run; SetOptions and
        /// DeserializeOptions can replace it.
        /// </summary>
        ExportTrackingOptions options;

        #endregion //Properties

        #region Public

        /// <summary>
        /// Always starts with default options, so LastProcessedFeedbackId is 0 until options are
        /// set or deserialized.
        /// </summary>
        public ExportTracking()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.SuppliesManagement];
            }

            options = new ExportTrackingOptions();
        }

        /// <summary>
        /// The dialog is bound to this same options instance, so edits made in it act on the object
        /// that Run later reads.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.None;

            using (var formOptions = new FormExportOptionsManager(options, readOnly))
            {
                formOptions.Load();

                result = formOptions.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// A null argument is ignored and the current options are kept; any other type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportTrackingOptions iOptions = options as ExportTrackingOptions;

                if (iOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = iOptions;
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

        /// <summary>
        /// If the XML does not produce an ExportTrackingOptions, fresh defaults are used, which
        /// resets the resume point to 0.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportTrackingOptions)) as ExportTrackingOptions;
            if (options == null)
            {
                options = new ExportTrackingOptions();
            }
        }

        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }

        /// <summary>
        /// Rows are grouped only when they are consecutive, so the grouping depends on the order in
        /// which the query returns them.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            // Read the data from table FEEDBACK_FBK_Csl
            NormeLin.SP_DataTable dtMinonixFeedbackExport = FeedbackFbkCsl_Factory.GetMinonixFeedbackExport(linkData.CpyId, options.LastProcessedFeedbackId, true);

            // Holds the FdkId of the last row written, not the largest one seen.
            int lastProcessedFeedbackId = 0;
            // The loop has no increment step; nRow moves forward only in the innermost loop, which
            // always consumes at least the current row, so every pass ends.
            for (int nRow = 0; nRow < dtMinonixFeedbackExport.Rows.Count; )
            {
                string dkCslPlate = dtMinonixFeedbackExport.Rows[nRow]["DkCslPlate"].ToString();
                string pstCustomer = dtMinonixFeedbackExport.Rows[nRow]["PstCustomer"].ToString().Trim();
                while (nRow < dtMinonixFeedbackExport.Rows.Count && dkCslPlate == dtMinonixFeedbackExport.Rows[nRow]["DkCslPlate"].ToString())
                {
                    #region Read Nesting Info 
                    List<int> nestingIDs = new List<int>();
                    // The drawing step runs once per plate-mark sub-group, using the NesId and
                    // NbrId of that group's first row, and only when the nesting, bar and stock
                    // lookups all return rows.
                    nestingIDs.Add(dtMinonixFeedbackExport.Rows[nRow]["NesId"].ToInt32());

                    Nesting_Table nestingTable = Nesting_Factory.GetByNesId(nestingIDs);
                    if (nestingTable.Count > 0)
                    {
                        NestBar_Table nestBarTable = NestBar_Factory.GetById(dtMinonixFeedbackExport.Rows[nRow]["NbrId"].ToInt32());
                        if (nestBarTable.Count > 0)
                        {
                            Neststk_Table neststkTable = Neststk_Factory.GetByNesIds(nestingIDs);
                            if (neststkTable.Count > 0)
                            {
                                // Generate Plate and Nesting Shop Drawings with metadata.
                                GenerateTracabilityFolder.UpdateAndExportPlateNestingShopDrawing(linkData.CpyId, exportFolderPath, nestingTable, nestBarTable, neststkTable, pstCustomer);
                            }
                        }
                    }
                    #endregion

                    string PltMark = dtMinonixFeedbackExport.Rows[nRow]["PltMark"].ToString().Trim();
                    // Consumes every consecutive row that shares both the plate and the trimmed
                    // plate mark of the group's first row.
                    while (nRow < dtMinonixFeedbackExport.Rows.Count && dkCslPlate == dtMinonixFeedbackExport.Rows[nRow]["DkCslPlate"].ToString() && PltMark == dtMinonixFeedbackExport.Rows[nRow]["PltMark"].ToString().Trim())
                    {
                        #region Save Feedback File
                        lastProcessedFeedbackId = dtMinonixFeedbackExport.Rows[nRow]["FdkId"].ToInt32();
                        string strLotName = dtMinonixFeedbackExport.Rows[nRow]["PstTrcFieldValue"].ToString().Trim();
                        // Get corresponding part or last line position.
                        string dkCslPart;
                        // For NEST rows the file is keyed by the nesting mark with spaces replaced
                        // by underscores; for other rows it is keyed by the plate.
                        if (dtMinonixFeedbackExport.Rows[nRow]["PfyParttypeName"].ToString() == "NEST")
                            dkCslPart = dtMinonixFeedbackExport.Rows[nRow]["NesMark"].ToString().Replace(' ', '_');
                        else
                            dkCslPart = dtMinonixFeedbackExport.Rows[nRow]["DkCslPlate"].ToString();

                        // Example: customer C1, order O7 and part N_12 give folder\C1_O7_N_12. The
                        // file name adds the plate mark, as in C1_O7_N_12_P3.txt, but File_Path
                        // records the name without that suffix.
                        string pathName = Path.Combine(exportFolderPath, pstCustomer + "_" + dtMinonixFeedbackExport.Rows[nRow]["CsuOrderLogon"].ToString().Trim() + "_" + dkCslPart);

                        // The file is overwritten rather than appended to, so rows that produce
                        // the same name leave only the last one written.
                        using (StreamWriter outFile = new StreamWriter(pathName + "_" + PltMark + ".txt", false))
                        {
                            outFile.WriteLine("[SP_FEEDBACK_EXPORT]");
                            outFile.WriteLine("[SP_FEEDBACK_DATA_EXPORT]");
                            outFile.WriteLine("[SP_FEEDBACK_PLATE]");
                            outFile.WriteLine("Id_Lot_supplier=" + dkCslPart);
                            outFile.WriteLine("Trc_Code=" + strLotName);
                            // PstNumber goes to Id_Supplier for NEST rows and to Barre for all
                            // others; the other field is left empty.
                            outFile.WriteLine("Id_Supplier=" + (dtMinonixFeedbackExport.Rows[nRow]["PfyParttypeName"].ToString() == "NEST" ? dtMinonixFeedbackExport.Rows[nRow]["PstNumber"].ToString().Trim() : ("")));
                            outFile.WriteLine("Drawing_Number=" + dtMinonixFeedbackExport.Rows[nRow]["NesDwgno"].ToString().Trim());
                            outFile.WriteLine("NestDkplate=" + dtMinonixFeedbackExport.Rows[nRow]["NesIndexno"].ToString().Trim());

                            // Header Date: Cut time get from hitchart.
                            DateTime startCutTime = dtMinonixFeedbackExport.Rows[nRow]["TctStarttime"].ToDateTime(true);
                            outFile.WriteLine("HeaderDate1=" + startCutTime.ToString("dd/MM/yyyy HH:mm:ss"));
                            outFile.WriteLine("Plate_Machine=" + dtMinonixFeedbackExport.Rows[nRow]["NmhMachname"].ToString().Trim());
                            object endCutTime = dtMinonixFeedbackExport.Rows[nRow]["TctEndtime"];
                            // Left empty when the end time is null or DBNull, which means cutting
                            // has not finished.
                            outFile.WriteLine("Plate_Finished=" + (!endCutTime.IsNullOrDbNull() ? endCutTime.ToDateTime(true).ToString("dd/MM/yyyy HH:mm:ss") : ""));
                            outFile.WriteLine("Plate_Name=" + dtMinonixFeedbackExport.Rows[nRow]["PeqMark"].ToString().Trim());
                            outFile.WriteLine("Plate_Position=" + PltMark);
                            outFile.WriteLine("Customer=" + pstCustomer);
                            outFile.WriteLine("Barre=" + (dtMinonixFeedbackExport.Rows[nRow]["PfyParttypeName"].ToString() == "NEST" ? ("") : dtMinonixFeedbackExport.Rows[nRow]["PstNumber"].ToString().Trim()));
                            outFile.WriteLine("Nesting_Date=" + dtMinonixFeedbackExport.Rows[nRow]["NesSchedulingdate"].ToString().Trim());
                            outFile.WriteLine("Plate_Block=" + dtMinonixFeedbackExport.Rows[nRow]["PltBlock"].ToString().Trim());
                            outFile.WriteLine("File_Path=" + pathName);
                            outFile.WriteLine("[END_SP_FEEDBACK_PLATE]");
                            outFile.WriteLine("[END_SP_FEEDBACK_EXPORT]");
                            outFile.Close();
                        }
                        #endregion
                        nRow++;
                    }
                }

                // Saved after each plate group. When no rows are returned the stored value is
                // unchanged, and the caller has to persist the options to keep this progress.
                options.LastProcessedFeedbackId = lastProcessedFeedbackId;
            }
        }

        #endregion //Public

        /// <summary>
        /// Affects only dialogs opened after this call.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }

    #region Options

    [Serializable]
    public class ExportTrackingOptions : LinkOptions
    {
        #region Properties

        /// <summary>
        /// Resume point passed to the feedback query. Its default of 0 starts from the beginning.
        /// </summary>
        int lastProcessedFeedbackId;
        /// <summary>
        /// Last Processed Feedback Id
        /// </summary>
        public int LastProcessedFeedbackId { get => lastProcessedFeedbackId; set => lastProcessedFeedbackId = value; }

        #endregion //Properties
    }

    #endregion //Options
}
