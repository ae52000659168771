/*
 * Manages the main feedback screen. On load it enables each button from the function's
 * modification right and from whether the ProductionManager module is present. Most buttons open
 * another screen through SendRibbonDroitManager, and only while the save button is disabled. The
 * force-collect button starts a background search on a lazily created FeedbackClient, and
 * OnReportSearchEnd finishes the work when the search completes. The screen demand given at
 * construction is stored, checked when the form becomes visible, and passed on to the
 * mismatch-fixing screen.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Base.Link;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Plm;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;
using TeldaRia;
using TeldaRia.Clients;
using TeldaRia.ServiceContracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback
{
    public class FormFeedbackMainManager : FormStandardManager<FormFeedbackMain>
    {
        /// <summary>
        /// Wraps the form's import button and is bound to the current company. It is refreshed with
        /// FeedbackDataImport links after open or new, and its RunLink event is handled by
        /// m_BtnImport_RunLink.
        /// </summary>
        private ButtonImport m_BtnImport;
        /// <summary>
        /// Created on the first force-collect click and reused afterwards; only its ReportSearchEnd
        /// subscription is added and removed per search.
        /// </summary>
        private FeedbackClient m_FeedbackClient;
        /// <summary>
        /// Keeps the enum's default value when the parameterless constructor is used. It is read by
        /// DoByScreenDemand and forwarded to FormFixMissmatchManager.
        /// </summary>
        private FeedbackScreenDemand m_ScreenDemand;

        public FormFeedbackMainManager()
            : base()
        {
            m_BtnImport = new ButtonImport();
            m_BtnImport.BtnImport = Form.btnImport;
            m_BtnImport.CompanyId = CurrentCompany.ID;
            // The import button is shown only in technical debug mode or when the current user has
            // the IsUserSelbeRel flag.
            Form.btnImport.Visible = (Variables.IsModeDebugTech || CurrentUser.IsUserSelbeRel) ? true : false;
        }

        /// <summary>
        /// Chains to this() so the import button is set up before the screen demand is stored.
        /// </summary>
        public FormFeedbackMainManager(FeedbackScreenDemand screenDemand) : this()
        {
            m_ScreenDemand = screenDemand;
        }

        /// <summary>
        /// Charge l'objet
        /// </summary>
        public override void Load()
        {
            base.Load();

            // Editing buttons follow Function.bModification, refresh and edition need only the
            // ProductionManager module, and manual feedback and export need both.
            Form.btnRawData.Enabled = Function.bModification;
            Form.btnForceCollectBoxes.Enabled = Function.bModification;
            Form.btnEditConnections.Enabled = Function.bModification;
            Form.btnRefresh.Enabled = ModuleManager.Manager.HaveModule(Features.ProductionManager);
            Form.btnXmlConnections.Enabled = Function.bModification;
            Form.btnXmlMissingBooking.Enabled = Function.bModification;
            Form.btnEditMrpExplosionParams.Enabled = Function.bModification;
            Form.btnEditSchedulingBlock.Enabled = Function.bModification;
            Form.btnScreenMissingBooking.Enabled = Function.bModification;
            Form.btnEdition.Enabled = ModuleManager.Manager.HaveModule(Features.ProductionManager);
            Form.btnFixMissmatch.Enabled = Function.bModification;
            Form.btnFbkMan.Enabled = Function.bModification && ModuleManager.Manager.HaveModule(Features.ProductionManager);
            Form.btnExport.Enabled = Function.bModification && ModuleManager.Manager.HaveModule(Features.ProductionManager);
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Reloads the import button's link list after base.AfterOpenAndNew has completed
            // opening or creating.
            m_BtnImport.Refresh(LinkType.FeedbackDataImport);
        }

        protected override void HandleEvents()
        {
            // Each subscription here has a matching removal in UnhandleEvents. A handler added
            // without a matching removal would run twice once events are handled again.
            Form.btnFbkMan.Click += new System.EventHandler(btnFbkMan_Click);
            Form.btnRawData.Click += new System.EventHandler(btnRawData_Click);
            Form.btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
            Form.btnExport.Click += new System.EventHandler(btnExport_Click);
            m_BtnImport.RunLink += new RunLinkEventHandler(m_BtnImport_RunLink);
            Form.btnForceCollectBoxes.Click += new System.EventHandler(btnForceCollectBoxes_Click);
            Form.btnEditConnections.Click += BtnEditConnections_Click;
            Form.btnEdition.Click += new System.EventHandler(btnEdition_Click);
            Form.btnAttendance.Click += new System.EventHandler(btnAttendance_Click);
            Form.btnFixMissmatch.Click += BtnFixMissmatch_Click;
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            // Removing through a new delegate instance works because delegates compare equal when
            // their target and method match.
            Form.btnFbkMan.Click -= new System.EventHandler(btnFbkMan_Click);
            Form.btnRawData.Click -= new System.EventHandler(btnRawData_Click);
            Form.btnRefresh.Click -= new System.EventHandler(btnRefresh_Click);
            Form.btnExport.Click -= new System.EventHandler(btnExport_Click);
            m_BtnImport.RunLink -= new RunLinkEventHandler(m_BtnImport_RunLink);
            Form.btnForceCollectBoxes.Click -= new System.EventHandler(btnForceCollectBoxes_Click);
            Form.btnEditConnections.Click -= BtnEditConnections_Click;
            Form.btnEdition.Click -= new System.EventHandler(btnEdition_Click);
            Form.btnAttendance.Click -= new System.EventHandler(btnAttendance_Click);
            Form.btnFixMissmatch.Click -= BtnFixMissmatch_Click;
            base.UnhandleEvents();
        }

        protected override void BeforeClose()
        {
            base.BeforeClose();
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Runs after the base makes the form visible, so a requested mismatch screen opens on
            // top of a shown form.
            DoByScreenDemand();
        }

        /// <summary>
        /// Completion handler for the search started in btnForceCollectBoxes_Click. It forces data
        /// collection on the first endpoint found and reports the outcome in a message box.
        /// </summary>
        private void OnReportSearchEnd(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.UseWaitCursor = false;

            // Paired with the subscription made on each click, so every search leaves no handler
            // behind and a later click adds exactly one.
            if (m_FeedbackClient != null)
                m_FeedbackClient.ReportSearchEnd -= new RunWorkerCompletedEventHandler(OnReportSearchEnd);

            // Any result that is not a non-empty endpoint dictionary, null included, ends in the
            // final warning.
            if (e.Result is Dictionary<ServiceIdentity, EndpointAddress> && ((Dictionary<ServiceIdentity, EndpointAddress>)e.Result).Count > 0)
            {
                EndpointAddress ipAddress = null;
                // Only the first value in the dictionary's enumeration order is used; any further
                // endpoints are ignored.
                foreach (EndpointAddress ip in ((Dictionary<ServiceIdentity, EndpointAddress>)e.Result).Values)
                {
                    ipAddress = ip;
                    break;
                }
                // Can still be null when the dictionary's first value was null, which leads to the
                // other warning.
                if (ipAddress != null)
                {
                    try
                    {
                        // The service diagnostic is checked first; a Critical overall status shows
                        // a warning and returns without forcing collection.
                        var check = ConfigurationClient.GetDiagnostic(ipAddress);
                        if (check.OveralStatus == ServiceDiagnosticStatus.Critical)
                        {
                            ElnoRa.MessageBox.Show(Traduction.TradWord((aps.aicm(480676))), Traduction.TradWord((aps.aicm(480838))), SP_Message_Image.Warning);
                            return;
                        }
                        // The return code is mapped to a message: 0 gives information, 1 an error
                        // and -1 a warning; any other value shows nothing.
                        int result = FeedbackClient.ForceDataCollection(ipAddress);
                        switch (result)
                        {
                            case 0: ElnoRa.MessageBox.Show(Traduction.TradWord((aps.aicm(480611))), Traduction.TradWord((aps.aicm(480838))), SP_Message_Image.Information); break;
                            case 1: ElnoRa.MessageBox.Show(Traduction.TradWord((aps.aicm(480586))), Traduction.TradWord((aps.aicm(480838))), SP_Message_Image.Error); break;
                            case -1: ElnoRa.MessageBox.Show(Traduction.TradWord((aps.aicm(480792))), Traduction.TradWord((aps.aicm(480838))), SP_Message_Image.Warning); break;
                        }
                    }
                    catch (Exception ex)
                    { ElnoRa.Data.MessageBox.Show(ex); }
                }
                else
                    ElnoRa.MessageBox.Show(Traduction.TradWord((aps.aicm(480692))), Traduction.TradWord((aps.aicm(480838))), SP_Message_Image.Warning);
            }
            else
                ElnoRa.MessageBox.Show(Traduction.TradWord((aps.aicm(480747))), Traduction.TradWord((aps.aicm(480838))), SP_Message_Image.Warning);
        }

        /// <summary>
        /// Subscribes to the search result before starting the search. The wait cursor is set
        /// application-wide until OnReportSearchEnd clears it.
        /// </summary>
        void btnForceCollectBoxes_Click(object sender, EventArgs e)
        {
            if (m_FeedbackClient == null)
                m_FeedbackClient = new FeedbackClient();

            m_FeedbackClient.ReportSearchEnd += new RunWorkerCompletedEventHandler(OnReportSearchEnd);
            m_FeedbackClient.BeginSearch();
            Application.UseWaitCursor = true;
        }

        private void BtnFixMissmatch_Click(object sender, EventArgs e)
        {
            DoFixMissmatch();
        }

        void BtnEditConnections_Click(object sender, EventArgs e)
        {
            // Opens the connection editor only while the save button is disabled; otherwise the
            // click does nothing.
            if (Form.tsBtnSave.Enabled == false)
            {
                Function function = new Function();
                function.bModification = true;
                // The target screen's manager type goes into a new Function with modification
                // enabled, and SendRibbonDroitManager opens it. The raw data, manual feedback and
                // attendance buttons repeat this pattern.
                function.TypeFunction = typeof(FormConnectionEditManager);
                SendRibbonDroitManager(function);
            }
        }

        void btnRawData_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnSave.Enabled == false)
            {
                Function function = new Function();
                function.bModification = true;
                function.TypeFunction = typeof(FormFeedbackDisplayManager);
                SendRibbonDroitManager(function);
            }
        }

        void btnFbkMan_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnSave.Enabled == false)
            {
                Function function = new Function();
                function.bModification = true;
                function.TypeFunction = typeof(FormFeedbackManualManager);
                SendRibbonDroitManager(function);
            }
        }

        void btnExport_Click(object sender, EventArgs e)
        {
            // Opens export selection for FeedbackDataExport links, with no object given as the
            // first argument.
            var formExport = new ExportSelectManager(null, LinkType.FeedbackDataExport);
            try
            {
                // Set before the dialog is shown so the chosen options are saved after an export.
                formExport.SaveOptionsAfterExport = true;
                formExport.ShowDialog();
                formExport.Load();
            }
            finally
            {
                // The finally block disposes the export manager even when the dialog or Load
                // throws.
                if (formExport != null)
                    formExport.Dispose();
            }
        }

        void m_BtnImport_RunLink(object sender, RunLinkEventArgs e)
        {
            try
            {
                // Takes the first link matching the id raised by the import button and runs its
                // import with the form and DLL initializers. Any failure is shown in a message
                // box.
                LinkImportManager manager = new LinkImportManager(Link_Factory.GetById(e.LinkId).GetFirst());
                manager.RunImport(null, null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
            }
            catch (Exception ex)
            { ElnoRa.Data.MessageBox.Show(ex); }
        }

        void btnRefresh_Click(object sender, EventArgs e)
        {
            // The finally block restores the default cursor whatever happens inside the try.
            Form.Cursor = Cursors.WaitCursor;
            try
            {
            }
            finally
            {
                Form.Cursor = Cursors.Default;
            }
        }

        void btnAttendance_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnSave.Enabled == false)
            {
                Function function = new Function();
                function.bModification = true;
                function.TypeFunction = typeof(FormFixAttendanceManager);
                SendRibbonDroitManager(function);
            }
        }

        void btnEdition_Click(object sender, EventArgs e)
        {
            // ForceUserToSave runs first, and the save button is then checked again, so the report
            // screen opens only if saving left the button disabled.
            if (Form.tsBtnSave.Enabled)
                ForceUserToSave();

            if (Form.tsBtnSave.Enabled == false)
            {
                Function function = new Function();
                function.bModification = true;
                // The context passes the current user and the ProductionManager report module to
                // FormReportManager as the only parameter.
                var context = new ReportContext();
                context.UserId = CurrentUser.ID;
                context.ReportModule = ReportModule.ProductionManager;
                function.TypeFunction = typeof(FormReportManager);
                function.Parameter = new object[] { context };
                SendRibbonDroitManager(function);
            }
        }

        private void DoByScreenDemand()
        {
            // Only the NotConsolidated and Quarantine demands open the mismatch screen; any other
            // value does nothing.
            if (m_ScreenDemand == FeedbackScreenDemand.NotConsolidated || m_ScreenDemand == FeedbackScreenDemand.Quarantine)
                DoFixMissmatch();
        }

        private void DoFixMissmatch()
        {
            if (Form.tsBtnSave.Enabled == false)
            {
                Function function = new Function();
                function.bModification = true;
                function.TypeFunction = typeof(FormFixMissmatchManager);
                // Forwards the stored demand; from the button this is the value set at
                // construction.
                function.Parameter = new object[] { m_ScreenDemand };
                SendRibbonDroitManager(function);
            }
        }
    }
}
