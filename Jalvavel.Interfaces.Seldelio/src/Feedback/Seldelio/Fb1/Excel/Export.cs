/*
 * Exports feedback records to a spreadsheet file, continuing each time from where the previous run
 * stopped. Run checks the license and writes the Fb1Header names into row 0. It then loads the
 * current company's rows for options.LastProcessedFeedbackId and writes eight cells per record. It
 * saves the workbook as XLS, CSV or XLSX, and finally stores the last row's FeedbackId back into
 * the options. Options arrive through SetOptions or DeserializeOptions, can be edited in place by
 * ShowDialogOptions, and must be serialized again after Run or the advance is lost.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb1.Excel
{
    [LinkObjectInfo(0)]
    public class Export : IFeedbackDataExport
    {
        /// <summary>
        /// Stays null when Manager is not initialized at construction; CheckLicense receives it
        /// either way.
        /// </summary>
        FeatureInfo softProtect;

        public string Name { get { return "SET_Seldelio"; } }

        public bool HasOptions { get { return true; } }

        string exportFolderPath;

        bool readOnly = false;
        ExportOptions options;

        public Export()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

            this.options = new ExportOptions();
        }

        /// <summary>
        /// Whole values keep the default ToString, so 3.0 gives "3". Values with a fractional part,
        /// such as 2.5, go through DoubleToString with 2 and ".".
        /// </summary>
        string GetMeasureString(double measure)
        {
            string sMeasure = measure.ToString();
            if (measure % 1 != 0)
                sMeasure = ConversionFunctions.DoubleToString(measure, 2, ".");
            return sMeasure;
        }

        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult result = DialogResult.None;

            // The form is bound to this same options instance, so the user's edits land directly
            // in this.options whatever the dialog result.
            using (var form = new FormExportOptionsManager(this.options, readOnly))
            {
                form.Load();
                result = form.ShowDialog();
            }

            return result;
        }
        /// <summary>
        /// A null argument keeps the current options, and any other LinkOptions type throws. When
        /// Param.UniteDefaut is set, the unit is forced to Param.Unite.
        /// </summary>
        public void SetOptions(LinkOptions options){ if (options != null) { if (!(options is ExportOptions)) throw new ArgumentOutOfRangeException(); this.options = options as ExportOptions; if (Param.UniteDefaut) this.options.Unit = Param.Unite; } }
        public LinkOptions GetOptions() { return this.options; }
        public string SerializeOptions() { return LinkDllLoader.Serialize(this.options); }
        /// <summary>
        /// The "as" cast yields null for a wrong type as well as for a failed read, and both fall
        /// back to fresh defaults.
        /// </summary>
        public void DeserializeOptions(string xml) { this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions; if (this.options == null) this.options = new ExportOptions(); if (Param.UniteDefaut) this.options.Unit = Param.Unite; }
        public bool CheckLicense() { return LinkExtensions.CheckFeedbackDataExportLicense(this.softProtect); }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
                throw new ProtectException();

            this.exportFolderPath = exportFolderPath;

            SmartXLS.WorkBook workbook = new SmartXLS.WorkBook();

            // Row 0 holds the header; data rows start at row 1.
            int row = 0;

            Fb1Header headers = new Fb1Header();

            for (int column = 0; column < headers.HeaderLines[0].Items.Count; column++)
                workbook.setText(row, column, headers.HeaderLines[0].Items[column]);

            var rows = FeedbackFbkCsl_Factory.GetForFb1Export(CurrentCompany.ID, options.LastProcessedFeedbackId);
            // With a null or empty result no file is written and LastProcessedFeedbackId is left
            // unchanged.
            if (rows != null && rows.Rows.Count > 0)
            {
                row++;

                foreach (DataRow dRow in rows.Rows)
                {
                    int column = 0;

                    workbook.setText(row, column++, Convert.ToString(dRow["Part_Number"]).Trim());
                    workbook.setText(row, column++, string.Format("{0} ({1})", Convert.ToString(dRow["PhaseName"]).Trim(), Convert.ToString(dRow["PhaseExtID"]).Trim()));
                    workbook.setText(row, column++, Convert.ToString(dRow["ExtID"]).Trim());

                    string date = string.Empty;
                    string time = string.Empty;
                    DateTime dtime;
                    // The time is left-padded to six digits, so "93005" becomes "093005" and
                    // parses as 09:30:05. If parsing fails, both the date and time cells stay
                    // empty.
                    if (DateTime.TryParseExact(Convert.ToString(dRow["Entry_Date"]).Trim() + "-" + Convert.ToString(dRow["Entry_Time"]).Trim().PadLeft(6, '0'), "yyyyMMd-HHmmss", Variables.Culture, System.Globalization.DateTimeStyles.None, out dtime))
                    {
                        date = dtime.ToString("yyyy-MM-dd HH:mm:ss");
                        // The parsed value has whole-second precision, so the milliseconds part
                        // always reads "000".
                        time = dtime.ToString("HH:mm:ss.fff");
                    }
                    workbook.setText(row, column++, date);

                    workbook.setText(row, column++, time);
                    workbook.setText(row, column++, Convert.ToString(dRow["Spindle_Speed"]).Trim());
                    workbook.setText(row, column++, Convert.ToString(dRow["Station_Name"]).Trim());
                    workbook.setText(row, column++, Convert.ToString(dRow["Entry_Comments"]).Trim());
                    row++;
                }

                // The FeedbackId of the last row returned becomes the starting point for the next
                // run once the file is written; a value that cannot be converted gives 0.
                var lastFeedbackId = ObjectExtensions.ToInt32(rows.Rows[rows.Rows.Count - 1]["FeedbackId"], 0);

                // The {1:s} specifier has no effect on a string argument, giving Feedback_SET_
                // followed by 12 timestamp digits. The .xlsm extension is only a placeholder that
                // every branch below replaces.
                string sPath = System.IO.Path.Combine(exportFolderPath, string.Format("{0}_{1:s}.xlsm", "Feedback_SET", DateTime.Now.ToString("yyMMddHHmmss")));

                if (options.Format == InterfaceFileFormat.XLS)
                {
                    sPath = System.IO.Path.ChangeExtension(sPath, "XLS");
                    workbook.write(sPath);
                }
                else if (options.Format == InterfaceFileFormat.CSV)
                {
                    sPath = System.IO.Path.ChangeExtension(sPath, "CSV");
                    // char.Parse throws unless CSVSeparator is exactly one character.
                    workbook.WriteCSV(sPath, char.Parse(options.CSVSeparator), false);
                }
                else
                {
                    sPath = System.IO.Path.ChangeExtension(sPath, "XLSX");
                    workbook.writeXLSX(sPath);
                }
                // This is reached only after the write returns, so a failed write leaves the
                // starting point where it was.
                options.LastProcessedFeedbackId = lastFeedbackId;
            }
        }

        public void SetReadOnly(bool value) { this.readOnly = value; }
    }
}
