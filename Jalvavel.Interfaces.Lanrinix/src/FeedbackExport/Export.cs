/*
 * Runs a weekly feedback export. After a license check, it derives a date range from the stored
 * last-success date, passes it to LanrinixJobExport, and stores the new date that call returns
 * back in the options. The options object is the only state kept between runs. It is supplied,
 * read back and (de)serialized through the caller-facing members, so the date survives only if the
 * caller persists it. Errors inside the export are logged to the threading manager instead of
 * thrown, but a failed license check throws ProtectException.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Lanrinix.Base;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Lanrinix.FeedbackExport
{
    public class Export : IFeedbackDataExport
    {
        private bool readOnly;
        /// <summary>
        /// Stays null when Manager is not initialized at construction time, and is then passed as
        /// null to the license check.
        /// </summary>
        private FeatureInfo softProtect = null;
        private ExportOptions options;

        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                return "TELVOTRO LANRINIX FEEDBACK export";
            }
        }

        public Export()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            options = new ExportOptions();
        }
       
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
                throw new ProtectException((string)null);
            // DateTime.MinValue means no export has succeeded yet, so the week check is skipped
            // and a range is always computed.
            if (options.LatestSuccessfulExportDate != DateTime.MinValue)
            {
                var lastSuccessfulIsNewWeek = WeekNumber.GetWeekNumber(options.LatestSuccessfulExportDate);
                var todayWeek = WeekNumber.GetWeekNumber(DateTime.Now.Date);
                // Returns without exporting when the saved date's week is exactly one before
                // today's, compared by UniversalNumber. For example, saved week 10 and current
                // week 11 skip the run, while saved week 9 continues.
                if (lastSuccessfulIsNewWeek.UniversalNumber + 1 == todayWeek.UniversalNumber)
                    return;
            }

            // The range starts the day after the last success. On a first run that is MinValue
            // plus one day, so the whole range is left to ComputeExportDates.
            var dates = Base.Helper.ComputeExportDates(options.LatestSuccessfulExportDate.AddDays(1d));
            DateTime startDate = dates.Item1;
            DateTime endDate = dates.Item2;
                try
                {
                    var cmanager = new LanrinixJobExport();
                    cmanager.Execute(exportFolderPath, startDate, endDate, out DateTime newDate, false);
                    // Options change only after Execute returns normally, so a failed run leaves
                    // the stored date as it was and the next run requests the same start again.
                    options.SaveAfterRun = true;
                    options.LatestSuccessfulExportDate = newDate;
                }
                catch (Exception ex)
                {
                    // The exception is logged, not rethrown, so the caller sees the run as
                    // finished.
                    exportThreading.AddLogMessage(ex);
                }
        }
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException((string)null);
            DialogResult dialogResult = DialogResult.None;
            var om = new FormExportOptionsManager(options, readOnly);
            try
            {
                om.Load();
                dialogResult = ((Jalvavel.Forms.FormManager<FormExportOptions>)om).ShowDialog();
            }
            finally
            {
                // Disposal sits in finally, so the form manager is released even when Load or
                // ShowDialog throws.
                if (om != null)
                    om.Dispose();
            }
            return dialogResult;
        }

        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var exportOptions = options as ExportOptions;
                // A null argument is ignored and the current options are kept; a non-null argument
                // of another type is rejected.
                if (exportOptions == null)
                    throw new ArgumentOutOfRangeException();
                this.options = exportOptions;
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
            // Falls back to fresh options when deserialization yields nothing of this type, so
            // options is not left null.
            if (options == null)
                options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            return NormeLin.Base.Link.LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }
}
