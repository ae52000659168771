/*
 * Connects a data import to the link framework as a link object that holds its own options,
 * license check and run entry point. Run chooses its path from the host process: under an .exe it
 * opens a progress form that runs the import object in the background with the current options.
 * Otherwise it acts as a scheduled job that imports only once the configured interval has passed
 * since the last recorded run, then raises Completed. Options must be supplied first through
 * DeserializeOptions or SetOptions, because Run and ShowDialogOptions read the options field
 * directly.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Cad.Graphics;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Minonix.ProAlphaImport
{
    public class ProAlphaImport : IFeedbackDataImport, ILinkObject
	{
		public bool UseThread
		{
			get { return true; }
			set { }
		}
        private string[] filePath;
		private bool readOnly;
        private FeatureInfo softProtect;
        ProAlphaImportOptions options;
        ILinkData linkData;
        public ILinkData LinkData
        {
            get { return linkData; }
            set { linkData = value; }
        }
        /// <summary>
        /// Returns LinkData cast to Link_Row, and throws ArgumentNullException both when LinkData
        /// is null and when it holds another type.
        /// </summary>
        NormeLin.Base.Link.Link_Row LinkRow
        {
            get { if (LinkData != null)
                    if (LinkData is NormeLin.Base.Link.Link_Row)
                        return (NormeLin.Base.Link.Link_Row)LinkData;

                throw new ArgumentNullException("LinkData");
            }
        }

        #region ILinkObject - interface

        public bool HasOptions
        {
            get {
                return true;
            }
        }
        Exception lastException;

        public Exception LastException
        {
            get { return lastException; }
            private set { lastException = value; }
        }
        public string Name
        {
            get { return "ProAlphaImport"; }
        }
        public bool SingleFile
        {
            get { return true; }
        }
        public bool LookInSubFolders
        {
            get { return false; }
        }

        public event EventHandler Completed;

        public ProAlphaImport()
		{
			// Feature info is looked up only once the manager is initialized; if it is not,
			// softProtect stays null and CheckLicense returns true.
			if (Manager.Initialized)
				softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
        }

        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (System.Windows.Forms.Application.ExecutablePath.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase))
            {
                //Form gestione della reimportazione dei dati di ProAlpha
                try
                {
                    // The interactive import object is built without options, which reach it only
                    // through the args passed to RunWorkerAsync; any exception is shown in a
                    // message box instead of being propagated.
                    using (Jalvavel.Forms.FormProcess process = new Jalvavel.Forms.FormProcess(new ProAlphaImportObject(), false, true, false, false))
                        process.RunWorkerAsync(new ProAlphaImportArgs(options));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // Example: LastRun at 10:00 with Interval 180 gives 179 minutes at 12:59, so the
                // import is skipped, and 180 minutes at 13:00, so it runs; LastRun equal to
                // MinValue means it has never run, so it runs at once.
                TimeSpan timeSpan = DateTime.Now - options.LastRun;
                if (options.LastRun == DateTime.MinValue ||
                    timeSpan.TotalMinutes >= options.Interval)
                {
                    //GESTIONE SCHEDULATA DELLA IMPORTAZIONE
                    try
                    {
                        // A failure to unlock the graphics license is ignored so the scheduled
                        // import still proceeds.
                        ValvoNia.Cad.Graphics.EyeshotHelper.UnlockLicense();
                    }
                    catch
                    { }

                    ProAlphaImportObject act = new ProAlphaImportObject(options);
                    // LastRun and SaveAfterRun change only when ImportData returns true and a
                    // Completed handler is attached; otherwise the next call measures the interval
                    // from the earlier run.
                    if (act.ImportData())
                        if(Completed != null)
                        {
                            options.LastRun = DateTime.Now;
                            options.SaveAfterRun = true;
                        }
                }

                // On the scheduled path Completed is raised with null args whether the import ran
                // or was skipped; the interactive path never raises it.
                if (Completed != null)
                    Completed(this, null);
            }
        }
        public string GetFileFilter()
        {
            return null;
        }
        public bool CheckLicense()
        {
            if (softProtect != null)
                return softProtect != null && softProtect.IsValid;
            else return true;
        }
        public void DeserializeOptions(string xml)
        {
            // A null or wrongly typed result falls back to default options: a 180-minute interval
            // and a LastRun marking no previous run.
            options = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ProAlphaImportOptions)) as ProAlphaImportOptions;
            if (options == null)
                options = new ProAlphaImportOptions();
        }
        public Jalvavel.Processes.Api.Model.Link.LinkOptions GetOptions()
        {
            return options;
        }
        public string SerializeOptions()
        {
            return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(options);
        }
        public void SetOptions(Jalvavel.Processes.Api.Model.Link.LinkOptions options)
        {
            // A null argument keeps the current options; a non-null argument of any other options
            // type throws.
            if ((object)options != null)
            {
                this.options = options as ProAlphaImportOptions;
                if (this.options == null)
                    throw new ArgumentOutOfRangeException();
            }
        }
        public DialogResult ShowDialogOptions()
        {
            // The license is checked before the dialog opens, so an invalid feature raises
            // ProtectException.
            if (!CheckLicense())
                throw new ProtectException((string)null);
            DialogResult result = DialogResult.None;
            // The dialog receives the current options and the read-only flag set through
            // SetReadOnly.
            using (FormProAlphaImportOptionsManager manager = new FormProAlphaImportOptionsManager(options, readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }
            return result;
        }
        public void SetReadOnly(bool value)
		{
			readOnly = value;
		}
        #endregion ILinkObject - interface
    }
}
