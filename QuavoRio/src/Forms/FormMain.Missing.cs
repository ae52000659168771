using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace QuavoRio.Forms
{
    /// <summary>
    /// Written piece (no file holds it): the main window of the tools (Cam3D export, XML export,
    /// 4D import). FormMainManager wires its menu, its OK and Cancel buttons and its background
    /// worker; each tool's form adds its own panels to pnlPrincipal.
    /// </summary>
    public class FormMain : Jalvavel.Forms.FormBaseDialog
    {
        internal Bar mnuBar;
        internal ButtonItem mnuFile;
        internal ButtonItem mnuOpen;
        internal ButtonItem mnuExit;
        internal ButtonItem mnuTools;
        internal ButtonItem mnuOptions;
        internal ElnoRa.LanguageButtonItem mnuLanguage;
        internal ButtonItem mnuLicense;
        internal ButtonItem mnuHelp;
        internal ButtonItem mnuAbout;
        internal ButtonItem mnuLicenseTerms;
        internal ButtonItem mnuUpdate;
        internal ButtonItem mnuWebSite;
        internal ButtonItem mnuContact;
        internal ButtonX btnOk;
        internal ButtonX btnCancel;
        internal BackgroundWorker bgwWorker;

        public FormMain()
        {
            mnuBar = new Bar();
            mnuFile = new ButtonItem("mnuFile", "File");
            mnuOpen = new ButtonItem("mnuOpen", "Open");
            mnuExit = new ButtonItem("mnuExit", "Exit");
            mnuTools = new ButtonItem("mnuTools", "Tools");
            mnuOptions = new ButtonItem("mnuOptions", "Options");
            mnuLanguage = new ElnoRa.LanguageButtonItem();
            mnuLicense = new ButtonItem("mnuLicense", "License");
            mnuHelp = new ButtonItem("mnuHelp", "?");
            mnuAbout = new ButtonItem("mnuAbout", "About");
            mnuLicenseTerms = new ButtonItem("mnuLicenseTerms", "License terms");
            mnuUpdate = new ButtonItem("mnuUpdate", "Update");
            mnuWebSite = new ButtonItem("mnuWebSite", "Web site");
            mnuContact = new ButtonItem("mnuContact", "Contact");
            btnOk = new ButtonX();
            btnCancel = new ButtonX();
            bgwWorker = new BackgroundWorker();

            mnuFile.SubItems.Add(mnuOpen);
            mnuFile.SubItems.Add(mnuExit);
            mnuTools.SubItems.Add(mnuOptions);
            mnuTools.SubItems.Add(mnuLanguage);
            mnuTools.SubItems.Add(mnuLicense);
            mnuHelp.SubItems.Add(mnuAbout);
            mnuHelp.SubItems.Add(mnuLicenseTerms);
            mnuHelp.SubItems.Add(mnuUpdate);
            mnuHelp.SubItems.Add(mnuWebSite);
            mnuHelp.SubItems.Add(mnuContact);
            mnuBar.Items.Add(mnuFile);
            mnuBar.Items.Add(mnuTools);
            mnuBar.Items.Add(mnuHelp);
            mnuBar.Dock = DockStyle.Top;
            mnuBar.Name = "mnuBar";

            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.Dock = DockStyle.Right;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Dock = DockStyle.Right;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnCancel);

            bgwWorker.WorkerReportsProgress = true;
            bgwWorker.WorkerSupportsCancellation = true;

            Controls.Add(buttons);
            Controls.Add(mnuBar);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Name = "FormMain";
        }
    }
}
