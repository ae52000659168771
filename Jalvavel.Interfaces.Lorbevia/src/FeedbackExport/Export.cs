/*
 * Exports production feedback to Lorbevia. Run fetches the current company's feedback rows from
 * the id held in the options, turns each row into a bar row or a part row by its type code, saves
 * both tables together and then advances that id. The ExportOptions instance is the shared state:
 * the options dialog edits it, SetOptions and DeserializeOptions replace it, SerializeOptions
 * writes it out, and Run reads its connection string and updates its last processed id. Unless
 * debug mode is on, a license check gates both Run and the dialog.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Windows.Forms;
using Log = ValvoNia.Base.Log;

namespace Jalvavel.Interfaces.Lorbevia.FeedbackExport
{
    public class Export : IFeedbackDataExport
    {
        /// <summary>
        /// License feature entry passed on by CheckLicense; it stays null when the Manager was not
        /// initialized when this object was built.
        /// </summary>
        private FeatureInfo softProtect;
        private ExportOptions options;
        /// <summary>
        /// Set through SetReadOnly and used only when the options dialog is opened.
        /// </summary>
        private bool readOnly;
        private bool debugMode;

        public bool HasOptions { get => true; }
        public string Name => "Lorbevia Feedback Export";
        public bool IsDebugMode
        {
            get => debugMode;
            set => debugMode = value;
        }

        public Export()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            // Defaults exist from the start, so Run and GetOptions work even if neither SetOptions
            // nor DeserializeOptions is called.
            options = new ExportOptions();
            Log.WriteLog(Enums.LogEventType.DEBUG, Name + " Loaded", "", "");
        }

        private bool CheckProtection()
        {
            // Debug mode skips the license check entirely, for both Run and ShowDialogOptions.
            return IsDebugMode || CheckLicense();
        }

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            FeedbackFbkCsl_Table feedbacks;
            LorbeviaBarFeedback_Table eBar;
            LorbeviaPartFeedback_Table ePart;

            try
            {
                // These checks sit inside the try, so the finally block still runs when they throw
                // and closes whatever ConnectionSQLServer.CurrentConnection holds at that moment.
                if (!CheckProtection()) throw new ProtectException();
                if (linkData == null) throw new ArgumentNullException(nameof(linkData));

                // Command logging follows debug mode for this run only; the finally block turns it
                // off again.
                ConnexionManager.PlmMain.LogCommand = IsDebugMode;

                Log.WriteLog(Enums.LogEventType.DEBUG, "for " + Name + " DebugMode: " + IsDebugMode, "", "");

                var ip = linkData.Id;

                // Static connection shared for the whole run, built from the options' connection
                // string; the finally block closes it and resets it to null, so it does not
                // outlive the call.
                ConnectionSQLServer.CurrentConnection = new ConnectionSQLServer(options.Connection);

                Log.WriteLog(Enums.LogEventType.DEBUG, "ConnectionSQLServer.CurrentConnection: " + options.Connection, "", "");

                Log.WriteLog(Enums.LogEventType.DEBUG, "linkData.Id(ip): " + ip, "", "");
                Log.WriteLog(Enums.LogEventType.DEBUG, string.Format("LastProcessedFeedbackId: {0}", options.LastProcessedFeedbackId), "", "");

                // The user is asked to confirm only in debug mode; otherwise the answer is forced
                // to Yes. Answering No returns from inside the try, so the cleanup in finally
                // still runs and nothing is fetched or saved.
                if ((!IsDebugMode ? DialogResult.Yes : MessageBox.Show("DialogAskAreYouSureToStartTheProcessWarningItCanNotBeUndone",
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == DialogResult.No) return;

                // Cancellation is checked before the query, before each row and before the save,
                // so a cancel never leaves a partial save; the exception passes through finally to
                // the caller.
                if (exportThreading != null && exportThreading.CancellationPending)
                {
                    throw new UserCanceledOperationException();
                }

                feedbacks = FeedbackFbkCsl_Factory.GetLorbeviaFeedbackExport(CurrentCompany.ID, options.LastProcessedFeedbackId);

                if (feedbacks != null && feedbacks.Count > 0)
                {


                    Log.WriteLog(Enums.LogEventType.DEBUG, "nb feedback found: " + feedbacks.Count + " --> begin", "", "");
                    eBar = LorbeviaBarFeedback_Factory.GetEmptyTable();
                    ePart = LorbeviaPartFeedback_Factory.GetEmptyTable();

                    int i = 0;

                    foreach (FeedbackFbkCsl_Row row in feedbacks)
                    {
                        if (exportThreading != null && exportThreading.CancellationPending)
                        {
                            throw new UserCanceledOperationException();
                        }

                        // The type code is trimmed before it is compared, so a padded value such
                        // as "B " still matches.
                        if (row.FFC_TYP.ToTrim() == "B")
                        {
                            LorbeviaBarFeedback_Row KBFR = new LorbeviaBarFeedback_Row(eBar.GetTable())
                            {
                                profile = row.FFC_PRF.ToStringValue(),
                                remnant = row.FFC_ECR.ToDecimal(),
                                length = row.FFC_LEN.ToDecimal(),
                                cnc = LorbeviaCommonClass.ToCncInt(row.FFC_CNC.ToStringValue()),
                                heat = row.FFC_CL.ToStringValue(),
                                spBarId = row.BAR_ID.ToStringValue()
                            };
                            long tag = row.FFC_FO.ToLong();
                            // A zero value leaves tag unset instead of storing 0.
                            if (tag != 0) KBFR.tag = tag;
                            KBFR.endDate = row.FFC_DAT_FIN.ToDateTime(true);
                            // Only the time of day of endDate is kept, with the day count forced
                            // to 0; for example, an end at 14:05:30.250 gives a TimeSpan of
                            // 14:05:30.250.
                            KBFR.endTime = new TimeSpan(0, KBFR.endDate.Hour, KBFR.endDate.Minute, KBFR.endDate.Second, KBFR.endDate.Millisecond);
                            eBar.NewRow(KBFR);

                        }
                        else if (row.FFC_TYP.ToTrim() == "P")
                        {
                            // soLineId is read from the feedback row through the column whose name
                            // equals the target property's name.
                            LorbeviaPartFeedback_Row KPFR = new LorbeviaPartFeedback_Row(ePart.GetTable())
                            {
                                part = row.FFC_RS.ToStringValue(),
                                batch = row.FFC_COM.ToInt64(),
                                sequence = row.FFC_RP.ToInt32(),
                                spBarId = row.BAR_ID.ToStringValue(),
                                soLineId = row[nameof(LorbeviaPartFeedback_Row.soLineId)].ToInt64(),
                                endDate = row.FFC_DAT_FIN.ToDateTime(true)
                            };
                            KPFR.endTime = new TimeSpan(0, KPFR.endDate.Hour, KPFR.endDate.Minute, KPFR.endDate.Second, KPFR.endDate.Millisecond);
                            ePart.NewRow(KPFR);

                        }
                        else
                        {
                            // Any other type code stops the whole export. Nothing has been saved
                            // yet, so the last processed id stays the same and the same rows are
                            // fetched again on the next run.
                            throw new InvalidOperationException("incompatible FFC_TYP");
                        }

                        // Integer percentage of the rows handled so far; with 3 rows it reports
                        // 33, 66 and 100.
                        exportThreading?.ReportProgress((++i) * 100 / feedbacks.Count);
                    }

                    if (eBar.Count > 0 || ePart.Count > 0)
                    {
                        if (exportThreading != null && exportThreading.CancellationPending)
                        {
                            throw new UserCanceledOperationException();
                        }

                        // Both tables go into one SP_Database and are written by a single Save.
                        using (var fifo = new SP_Database())
                        {
                            try
                            {
                                if (eBar.Count > 0) fifo.Add(eBar);
                                if (ePart.Count > 0) fifo.Add(ePart);

                                fifo.Save();

                                // The id moves forward only after Save succeeds and is taken from
                                // FFC_ID of the last fetched row. If Save throws, the id is left
                                // unchanged and the error is logged and rethrown. The change is
                                // made only to the options object in memory; SerializeOptions is
                                // what writes it out.
                                options.LastProcessedFeedbackId = feedbacks.GetLast().FFC_ID.ToInt32();

                                Log.WriteLog(Enums.LogEventType.INFO, string.Format("LastProcessedId updated in Parameters: {0}", options.LastProcessedFeedbackId), "", "");
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex, "", "", false);
                                throw;
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog(Enums.LogEventType.DEBUG, "nothing to do: eBar and ePart empty", "", "");
                    }



                }
                else
                {
                    Log.WriteLog(Enums.LogEventType.INFO, "nothing to do: feedbacks empty", "", "");
                }





            }
            finally
            {
                // This block runs after success, cancellation, a refused confirmation and every
                // exception, so the connection and the logging flag are always reset and progress
                // always ends at 100.
                if (ConnectionSQLServer.CurrentConnection != null) ConnectionSQLServer.CurrentConnection.CloseConnexion();
                ConnectionSQLServer.CurrentConnection = null;

                ConnexionManager.PlmMain.LogCommand = false;

                exportThreading?.ReportProgress(100);
            }

            // This line is not reached when an exception is thrown or when the confirmation is
            // refused, because that return leaves the method.
            Log.WriteLog(Enums.LogEventType.INFO, "end of ExportDatabase.Start()", "", "");
        }

        /// <summary>
        /// Show options dialog for the parameters table of export process.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckProtection()) throw new ProtectException();
            var result = DialogResult.None;
            // The dialog edits the same options instance that Run reads, so changes made there
            // apply to the next run.
            using (FormExportOptionsManager feom = new FormExportOptionsManager(options, readOnly))
            {
                if (IsDebugMode) feom.SetTitle(Name + "LangExportOptionsDialogTitle" + feom.Form.Text);
                feom.Load();
                result = feom.ShowDialog();
            }
            return result;
        }


        /// <summary>
        /// Set Options for the export.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // A null argument keeps the current options; any type other than ExportOptions is
                // rejected.
                if (!(options is ExportOptions opts)) throw new ArgumentOutOfRangeException();
                this.options = opts;
            }
        }

        /// <summary>
        /// Get Options for the export.
        /// </summary>
        public LinkOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// Serialize options of this interface.
        /// </summary>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Deserialize options.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            // If the XML does not yield an ExportOptions, the as cast gives null and defaults are
            // used, so options is never left null.
            if (options == null)
            {
                options = new ExportOptions();
            }
        }

        /// <summary>
        /// Check if a valid license is present.
        /// </summary>
        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }

        /// <summary>
        /// Set interface as read only.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }
}
