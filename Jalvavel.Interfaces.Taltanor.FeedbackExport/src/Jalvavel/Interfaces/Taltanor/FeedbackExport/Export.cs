#region Using directives

using System;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

using System.Windows.Forms;

using DialogResult = System.Windows.Forms.DialogResult;

#endregion

namespace Jalvavel.Interfaces.Taltanor.FeedbackExport
{
    public class Export : IFeedbackDataExport
    {
        private FeatureInfo softProtect;
        private ExportOptions options;
        private bool readOnly;

        /// <summary>
        /// Indicates which if the plugin has options.
        /// </summary>
        public bool HasOptions => true;

        /// <summary>
        /// Name of the plugin. Shown in the GUI.
        /// </summary>
        public string Name => "Feedback export to TALTANOR (Steel Service Center)";


        /// <summary>
        /// Without an initialized licence manager, softProtect stays null and the outcome of
        /// CheckLicense depends on how LinkExtensions handles null.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

            options = new ExportOptions();
        }


        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            Log.WriteLog(LogEventType.Information, "Starting feedback data export " + Name);

            // The licence is checked before any options are used or any data is read.
            if (!CheckLicense())
                throw new ProtectException();

            // Options can be null after SetOptions or deserialization paths elsewhere. Defaults
            // are rebuilt here, which queries the company table again.
            if (options == null)
                options = new ExportOptions();

            if (options.VelberexCpyId.IsNullOrDbNull())
                throw new ArgumentNullException("No VELBEREX company found or specified.");

            Log.WriteLog(LogEventType.Information, "Using company ID: " + options.VelberexCpyId);

            if (options.TaltanorCpyId.IsNullOrDbNull())
                throw new ArgumentNullException("No TALTANOR company found or specified.");

            Log.WriteLog(LogEventType.Information, "Using company ID: " + options.TaltanorCpyId);

            // Without a configured shipping workstation, one is looked up for the TALTANOR company by
            // tolerance code 15. The result is stored in the options and so is kept for later
            // runs.
            if (options.ShippingWsId.IsNullOrDbNull())
            {
                var wsType = Ws_Factory.GetCommandWsByTolCor(15, options.TaltanorCpyId.ToInt32());
                var value = wsType.ExecuteScalar();

                if (value.IsNullOrDbNull())
                    throw new ArgumentNullException("No shipping workstation found or specified.");

                options.ShippingWsId = value;
            }
            else
                Log.WriteLog(LogEventType.Information, "Using default shipping workstation ID: " + options.ShippingWsId);

            if (options.ProductionWsId.IsNullOrDbNull())
                throw new ArgumentNullException("No production workstation found or specified.");

            Log.WriteLog(LogEventType.Information, "Using default production workstation ID: " + options.ProductionWsId);

            var previousFeedbackId = options.LastProcessedFeedbackId;

            try
            {
                Log.WriteLog(LogEventType.Information, $"Checking for new {Strings.FEEDBACK_SINGULAR}s. Starting at the last processed {Strings.FEEDBACK_SINGULAR} with the ID: {options.LastProcessedFeedbackId}.");
                // Every ID except LastProcessedFeedbackId is held as an object and converted here.
                // The null checks above guarantee each one is set.
                var fbkCslTable = FeedbackFbkCsl_Factory.GetForTaltanorFb1Export(options.LastProcessedFeedbackId, options.TaltanorCpyId.ToInt32(), options.VelberexCpyId.ToInt32(), options.ShippingWsId.ToInt32(), options.ProductionWsId.ToInt32(), linkData.UserId);

                if (fbkCslTable != null && fbkCslTable.Count > 0)
                {
                    // The batch is assumed ordered by ascending FFC_ID, so the last row is the
                    // highest ID processed. The cursor advances before conversion, so rows in this
                    // batch are not fetched again even if converting some of them fails.
                    options.LastProcessedFeedbackId = fbkCslTable[fbkCslTable.Count - 1]
                        .FFC_ID.ToInt32();

                    using (var feedbacks = new Feedbacks())
                    {
                        var exceptions = feedbacks.FbkCslToRaw(fbkCslTable);

                        // Conversion errors come back as a list rather than being thrown, so one
                        // bad row does not stop the others.
                        if (exceptions != null && exceptions.Count > 0)
                            exceptions.ForEach(ex => { Log.WriteLog(ex); });
                    }
                }
                else
                    Log.WriteLog(LogEventType.Information, "No new feedbacks since last process.");
            }
            catch (Exception ex)
            {
                options.LastProcessedFeedbackId = previousFeedbackId;
                Log.WriteLog(ex);
                throw;
            }
        }


        /// <summary>
        /// Shows the options dialog.
        /// </summary>
        /// <returns>The result from the options dialog.</returns>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            var result = DialogResult.None;

            // The dialog edits the same options instance, so changes apply even before
            // serialization.
            using (var manager = new FormExportOptionsManager(options, readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }

            return result;
        }


        /// <summary>
        /// Sets the options for the plugin.
        /// </summary>
        /// <param name="options">Defined options for the plugin.</param>
        public void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options. An argument of any other LinkOptions type
            // is rejected.
            if (options != null)
            {
                var exportOptions = options as ExportOptions;

                if (exportOptions == null)
                    throw new ArgumentOutOfRangeException();

                this.options = exportOptions;
            }
        }


        /// <summary>
        /// Gets the options defined for the plugin.
        /// </summary>
        /// <returns>Defined options for the plugin.</returns>
        public LinkOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// Serializes the plugin options.
        /// </summary>
        /// <returns>Plugin options as XML.</returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }


        /// <summary>
        /// Deserializes the plugin options.
        /// </summary>
        /// <param name="xml">Plugin options as XML</param>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            // Unreadable or empty XML falls back to defaults, which resets LastProcessedFeedbackId
            // to 0 so that export starts from the beginning.
            if (options == null)
                options = new ExportOptions();
        }


        /// <summary>
        /// Checks if the license is correct.
        /// </summary>
        /// <returns>True - license is correct. False - license is incorrect.</returns>
        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }


        /// <summary>
        /// Sets whether the options dialog may be changed or not.
        /// </summary>
        /// <param name="value">True - readonly. False - may be changed.</param>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }
}
