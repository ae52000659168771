/*
 * Runs a customer-file import for a host through IFeedbackDataImport, either interactively or on a
 * schedule. Options come from XML or from the host, can be edited in a licence-gated dialog, and
 * are serialized back. When the executable is the import manager, Run shows a progress form;
 * otherwise it imports only after the configured interval, records the run and raises Completed.
 * Run reads options, so DeserializeOptions or SetOptions must supply them first.
 */
namespace Jalvavel.Interfaces.Tornetor.CustomerImport {
    using NormeLin.Base;
    using NormeLin.Base.Link;
    using Jalvavel.Forms;
    using VelviLor;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;
    using System;
    using System.Windows.Forms;
    using Core = ValvoNia;

    public class CustomerImport : IFeedbackDataImport {
        string[] filePath;
        bool readOnly;
        FeatureInfo softProtect;
        CustomerImportOptions options;

        public bool UseThread { get => true; set { } }
        public ILinkData LinkData { get; set; }
        /// <summary>
        /// Throws ArgumentNullException whenever LinkData is not a Link_Row, including when it is
        /// null.
        /// </summary>
        Link_Row LinkRow { get => LinkData is Link_Row ? LinkData as Link_Row : throw new ArgumentNullException(nameof(LinkRow)); }
        public bool HasOptions { get => true; }
        public Exception LastException { get; private set; }
        public event EventHandler Completed;

        public string Name => "Importa file clienti";

        public bool SingleFile { get => true; }
        public bool LookInSubFolders { get => false; }

        public CustomerImport() {
            // The feature is looked up only once Manager is initialized; otherwise softProtect
            // stays null and CheckLicense returns true.
            if (Manager.Initialized) {
                softProtect = Manager.CompleteFeatureInfoList[Core.Base.Features.CustomInterface];
            }
        }
        public void Run(string[] filePath, ILinkImportParameters parameters) {
            // A case-insensitive match on the executable name selects interactive mode, where the
            // progress form runs the import and the method returns without updating LastRun or
            // raising Completed.
            if (Application.ExecutablePath.EndsWith($"{nameof(ImportManager)}.exe", StringComparison.CurrentCultureIgnoreCase)) {
                try {
                    using (FormProcess m_Frm = new FormProcess(new CustomerImportObject(), false, true, false, false)) {
                        m_Frm.RunWorkerAsync(new CustomerImportArgs(options));
                    }
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
                return;
            }
            // MinValue means never run, which forces an import; with Interval 30 and a last run 20
            // minutes ago, 20 < 30 skips it.
            bool doRun = options.LastRun == DateTime.MinValue || (DateTime.Now - options.LastRun).TotalMinutes >= options.Interval;

            if (doRun) {
                if (new CustomerImportObject(options).ImportData()) {
                    // LastRun and SaveAfterRun change only when Completed has a subscriber, so the
                    // handler can persist the updated options.
                    if (Completed != null) {
                        options.LastRun = DateTime.Now;
                        options.SaveAfterRun = true;
                    }
                }
            }
            // Raised whether or not an import ran or succeeded.
            Completed?.Invoke(this, null);
        }
        public string GetFileFilter() {
            return null;
        }
        public bool CheckLicense() {
            if (softProtect != null) {
                return softProtect != null && softProtect.IsValid;
            }
            return true;
        }
        public void DeserializeOptions(string xml) {
            options = LinkDllLoader.Deserialize(xml, typeof(CustomerImportOptions)) as CustomerImportOptions;
            // A failed or mismatched deserialization yields null, which is replaced by default
            // options.
            if (options == null) {
                options = new CustomerImportOptions();
            }
        }
        public LinkOptions GetOptions() {
            return options;
        }
        public string SerializeOptions() {
            return LinkDllLoader.Serialize(options);
        }
        public void SetOptions(LinkOptions options) {
            if (options != null) {
                // A null argument keeps the current options, and any other options type throws.
                this.options = options as CustomerImportOptions ?? throw new ArgumentOutOfRangeException();
            }
        }
        public DialogResult ShowDialogOptions() {
            // A present but invalid licence feature refuses the dialog.
            if (CheckLicense() == false) {
                throw new ProtectException();
            }
            DialogResult result = DialogResult.None;
            using (FormCustomerImportOptionsManager m_Frm = new FormCustomerImportOptionsManager(options, readOnly)) {
                m_Frm.Load();
                result = m_Frm.ShowDialog();
            }
            return result;
        }
        public void SetReadOnly(bool value) {
            readOnly = value;
        }
    }
}
