/*
 * Runs the SAP feedback export for one link and keeps the export options for it. The constructor
 * fetches the license feature info, if licensing is ready, and creates default options. Every
 * public entry except the option getters and setters calls CheckLicense first. Run takes the id
 * from the link data, opens a SAP helper with the connection options and, only after it gets a
 * token, passes the id and options to Helper.DoPackagesFeedback. The options instance is replaced
 * by SetOptions or DeserializeOptions, and ShowDialogOptions edits it in place.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;
using VelviLor;
using NormeLin.Base.Link;
using Core = ValvoNia;
using Licensing = VelviLor;

namespace Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport
{
    public class Export : IFeedbackDataExport
    {

        #region vars

        /// <summary>
        /// Stays null when the licensing manager was not initialized at construction; it is passed
        /// to the license check as is.
        /// </summary>
        private FeatureInfo softProtect = null;
        private ExportOptions options = null;
        /// <summary>
        /// Read only when the options dialog is built, so SetReadOnly must come before
        /// ShowDialogOptions to have effect.
        /// </summary>
        private bool readOnly = false;

        #endregion

        #region public properties

        public bool HasOptions
        {
            get { return true; }
        }
        public string Name
        {
            get { return "E0001001010111111111 - SAP"; }
        }

        #endregion

        #region plm xml specific

        public Export()
        {
            if (Licensing.Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Core.Base.Features.CustomInterface];

            options = new ExportOptions();

            Core.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, Name + " instanciated", "", "");
        }

        #endregion

        #region IFeedbackExport Members

        private bool CheckProtection()
        {
            // Throws instead of returning false, so callers never see a false result.
            if (!CheckLicense()) throw new Licensing.ProtectException();
            return true;
        }
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, Jalvavel.Processes.Api.Model.Link.ILinkExportParameters parameters)
        {
            if (!CheckProtection()) throw new Licensing.ProtectException();

            if (linkData == null)
                throw new ArgumentNullException("LinkData is null.");

            Core.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, "Performing FeedbackExport -" + this.Name, "", "");
            #region debugging code
            Core.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info,
                "Decimal separator: " + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator
                , "", "");

            int id;

            id = linkData.Id;

            Core.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info,
                "Link data - id: " + id.ToString()
                , "", "");

            #endregion

            // The using block disposes the helper even when the feedback step throws.
            using (var sapHuHelper = new SapHUHelper(options.ConnectionOptions, ignoreBatch: true))
            {
                // If no token is obtained, nothing is exported and no error is raised.
                if (sapHuHelper.GetToken())
                {
                    Helper.DoPackagesFeedback(sapHuHelper, id, options);
                }
            }
        }

        // IFeedbackExport Members
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            if (!CheckProtection()) throw new Licensing.ProtectException();

            DialogResult result = DialogResult.None;

            using (FormExportOptionsManager formExportOptionsManager = new FormExportOptionsManager(options, readOnly))
            {
                // Load runs before ShowDialog so the form is filled before it is shown.
                formExportOptionsManager.Load();
                result = formExportOptionsManager.ShowDialog();
            }

            return result;

        }
        public void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options unchanged.
            if (options != null)
            {
                ExportOptions _options = options as ExportOptions;

                // Non-null options of any other LinkOptions type are rejected.
                if (_options == null)
                    throw new ArgumentOutOfRangeException();

                this.options = _options;
            }
        }
        /// <summary>
        /// Returns the live instance that Run and the dialog use.
        /// </summary>
        public LinkOptions GetOptions()
        {
            return options;
        }
        public string SerializeOptions()
        {
            return Processes.Api.Link.LinkDllLoader.Serialize(options);
        }
        public void DeserializeOptions(string xml)
        {
            options = Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            // A null result, or one that is not ExportOptions, falls back to defaults, so options
            // is never null after this call.
            if (options == null)
                options = new ExportOptions();
        }
        public bool CheckLicense()
        {
            return LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        #endregion
    }
}
