/*
 * Shows one assembly in a dialog with two tabs: a read-only grid of the assembly's composition,
 * and a view-only list of linked documents. The constructors set the assembly, pick the starting
 * tab and hide the tab strip. Load then fills only the active tab, and each tab change fills the
 * newly shown one. Function keys, and barcodes typed between two '*' characters, switch tabs or
 * close the form, and some of them record a key in KeyCodeReturn for the caller. Documents come
 * from the assembly alone, or, when piece IDs are given, from the assembly plus each piece's
 * detail links.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.DocLink;
using NormeLin.Plm.Assembly;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public sealed class FormAssemblyManager : FormManager<Forms.FormAssembly>
    {
        #region Fields

        /// <summary>
        /// -1 means no project was given; the piece-list constructor leaves it at this value.
        /// </summary>
        private int selectedProject = -1;
        private int selectedAssembly = -1;
        private DocLink_Table dlDocsTable;
        /// <summary>
        /// Set while a preview task is running, so LoadDocumentsThread starts at most one at a
        /// time.
        /// </summary>
        private Task dlTask;
        private string assemblyDisplayName;
        /// <summary>
        /// True between the opening '*' of a barcode and its closing '*'; while true,
        /// FormAssembly_KeyPress swallows every typed character into lireBarCode.
        /// </summary>
        private bool decodingBarCode = false;
        private string lireBarCode = "";
        /// <summary>
        /// When non-null and non-empty, LoadDocuments merges the detail documents of each piece ID
        /// with the assembly's own documents.
        /// </summary>
        private List<int> bradavanPceID;
        /// <summary>
        /// Chooses a 22-pixel grid row height when true and 36 pixels otherwise.
        /// </summary>
        private bool contextCncMode = false;
        /// <summary>
        /// The key whose action closed the form (F1, F2, F5 or F6), for the caller to read; it
        /// stays None when the form closes any other way.
        /// </summary>
        private Keys keyCodeReturn = Keys.None;


        #endregion Fields
        #region Properties

        public bool DecodingBarCode
        {
            get { return decodingBarCode; }
            set { decodingBarCode = value; }
        }

        public int SelectedProject
        {
            get { return selectedProject; }
            set { selectedProject = value; }
        }

        public int SelectedAssembly
        {
            get { return selectedAssembly; }
            set { selectedAssembly = value; }
        }

        public Keys KeyCodeReturn { get => keyCodeReturn; internal set => keyCodeReturn = value; }

        #endregion Properties
        #region Constructors

        public FormAssemblyManager(int comId, int assId, string assemblyDisplayName, bool showDocuments, bool contextCncMode)
        {
            this.contextCncMode = contextCncMode;
            selectedProject = comId;
            selectedAssembly = assId;
            // Columns are built before the grid options below are set, so those options apply to
            // the generated layout.
            GenerateColumns();
            Form.dgvParts.CanEditGrid = false;
            Form.dgvParts.AllowUserToAddRows = false;
            Form.dgvParts.AllowUserToDeleteRows = false;
            Form.dgvParts.AllowUserToChangeEditGrid = false;
            Form.dgvParts.SaveConfig = true;
            // The attachments tab exists only when electronic document management is on, so
            // showDocuments has no effect when it is off.
            Form.tiAttachments.Visible = Param.ElectronicDocumentManagement;
            this.assemblyDisplayName = assemblyDisplayName;
            if (Form.tiAttachments.Visible && showDocuments)
            {
                Form.tsGeneral.SelectedTab = Form.tiAttachments;
            }

            // The tab strip is hidden, so tabs can be changed only with F3, F4 or barcode actions.
            Form.tsGeneral.Visible = false;
            Form.dlAttachments.SimpleMode = true;
            Form.dlAttachments.ViewOnly = true;
        }

        /// <summary>
        /// Builds no grid columns and leaves selectedProject at -1; columns are generated later,
        /// the first time the grid tab is selected while it has none.
        /// </summary>
        public FormAssemblyManager(List<int> bradavanPceID, int assID, string assemblyDisplayName, bool contextCncMode)
        {
            this.contextCncMode = contextCncMode;
            this.bradavanPceID = bradavanPceID;
            this.selectedAssembly = assID;

           

            this.assemblyDisplayName = assemblyDisplayName;
            // The attachments tab is shown here whatever Param.ElectronicDocumentManagement says,
            // and the dialog opens on it.
            Form.tiAttachments.Visible = true;
            Form.tsGeneral.SelectedTab = Form.tiAttachments;
            Form.tsGeneral.Visible = false;
            Form.dlAttachments.SimpleMode = true;
            Form.dlAttachments.ViewOnly = true;
        }

        #endregion Constructors
        #region Methods

        public override void Load()
        {
            base.Load();

            // Only the active tab is filled. For example, opening on attachments loads documents,
            // and the grid stays empty until F3 switches to it.
            if (Form.tiAttachments.Visible && Form.tsGeneral.SelectedTab == Form.tiAttachments)
                LoadDocuments();
            else
            {
                Form.dgvParts.LoadDataAuto();
            }
        }

        protected override void Trad()
        {
            base.Trad();
            UpdateTitle();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.tsGeneral.SelectedTabChanged += TsGeneral_SelectedTabChanged;
            Form.dgvParts.LoadingDataAuto += DgvParts_LoadingDataAuto;
            Form.btnCancel.Click += BtnCancel_Click;
            Form.KeyDown += FormAssembly_KeyDown;
            Form.dgvParts.BeginLoadDataAuto += DgvParts_BeginLoadDataAuto;
            Form.KeyPress += FormAssembly_KeyPress;
        }





        /// <summary>
        /// Detaches the same six handlers that HandleEvents attaches, so repeated attach and detach
        /// cycles do not stack handlers.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCancel.Click -= BtnCancel_Click;
            Form.KeyPress -= FormAssembly_KeyPress;
            Form.dgvParts.BeginLoadDataAuto -= DgvParts_BeginLoadDataAuto;
            Form.dgvParts.LoadingDataAuto -= DgvParts_LoadingDataAuto;
            Form.KeyDown -= FormAssembly_KeyDown;
            Form.tsGeneral.SelectedTabChanged -= TsGeneral_SelectedTabChanged;
        }






        /// <summary>
        /// The title names the active tab. When a display name is given, it is appended in brackets
        /// after five spaces, as in "Documents     [ name ]".
        /// </summary>
        private void UpdateTitle()
        {
            if (Form.tsGeneral.SelectedTab == Form.tiAttachments)
                Form.Text = Traduction.TradWord("Documents");
            else
                Form.Text = Traduction.TradWord("Composition de l'assemblage");
            // A blank display name leaves Form.Text as the plain tab title and skips SetTitle.
            if (!string.IsNullOrWhiteSpace(assemblyDisplayName))
            {
                SetTitle(string.Format("{0}     [ {1} ]", Form.Text, assemblyDisplayName));
            }
        }

        private void TsGeneral_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            UpdateTitle();
            if (e.NewTab == Form.tiAttachments)
            {
                LoadDocuments();
            }
            else
            {
                // An empty column set means the piece-list constructor was used, because the other
                // constructor builds the columns up front.
                if (this.Form.dgvParts.Columns.Count <= 0)
                { GenerateColumns(); }
                Form.dgvParts.LoadDataAuto();
            }
        }
        private void GenerateColumns()
        {
            // The base part layout is built first, and the columns listed below are then hidden.
            // Names not present in the generated layout are skipped by the Contains check.
            BuildViewColumns.Part(this.Form.dgvParts, ProjectManagerMode.ProjectManager, false, null);

            this.Form.dgvParts.Function = Function.ReadOnlyFunction();
            List<string> bradavanColumns = new List<string>();
            bradavanColumns.Add(PartColumns.Archived);
            bradavanColumns.Add(PartColumns.SpecCaracter);

            bradavanColumns.Add(PartColumns.OptCaracter);
            bradavanColumns.Add(PartColumns.Custom1);
            bradavanColumns.Add(PartColumns.Note);
            bradavanColumns.Add(PartColumns.DosCaracter);
            bradavanColumns.Add(PartColumns.TecCaracter);
            bradavanColumns.Add(PartColumns.ProcessName);
            bradavanColumns.Add(PartColumns.Material_Name);
            bradavanColumns.Add(PartColumns.Material_Thick);
            // Row height is set here, so it follows contextCncMode as it was set before this runs.
            this.Form.dgvParts.RowTemplateHeight = contextCncMode ? 22 : 36;
            foreach (var colName in bradavanColumns)
            {
                if (this.Form.dgvParts.Columns.Contains(colName))
                {
                    this.Form.dgvParts.Columns[colName].Visible = false;
                }
            }

        }

        private void FormAssembly_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the cancel button, so DialogResult becomes Cancel before the
            // form closes.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                Form.btnCancel.RaiseClick();
            }
            else if (e.KeyCode == Keys.F1 || e.KeyCode == Keys.F2 || e.KeyCode == Keys.F5 || e.KeyCode == Keys.F6)
            {
                // These four keys close the dialog and store the key, so the caller can act on it.
                Close();
                KeyCodeReturn = e.KeyCode;
            }
            else if (e.KeyCode == Keys.F3)
            {
                if (Form.tiAttachments.Visible && Form.tsGeneral.SelectedTab == Form.tiAttachments)
                    Form.tsGeneral.SelectedTab = Form.tiGeneral;
                else
                    Close();
            }
            else if (e.KeyCode == Keys.F4)
            {
                // When document management is off, F4 does nothing at all. When it is on, F4 opens
                // attachments from the grid, or closes the form if attachments are already shown.
                if (Param.ElectronicDocumentManagement)
                {
                    if (Form.tiAttachments.Visible && Form.tsGeneral.SelectedTab == Form.tiGeneral)
                        Form.tsGeneral.SelectedTab = Form.tiAttachments;
                    else
                        Close();
                }
            }
        }

        /// <summary>
        /// A barcode arrives as keystrokes framed by '*'. The first '*' starts capture, characters
        /// build up in the buffer, and the next '*' decodes it. For example, typing *F1CODE*
        /// decodes "F1CODE", and ** decodes nothing.
        /// </summary>
        private void FormAssembly_KeyPress(object sender, KeyPressEventArgs e)
        {
            Console.WriteLine("---------------------" + (e.KeyChar == 13 ? "CR" : e.KeyChar.ToString()));
            if (decodingBarCode)
            {
                if (e.KeyChar == '*')
                {
                    e.Handled = true;
                    // An empty buffer, as with two '*' in a row, ends capture without decoding or
                    // alerting.
                    if (!string.IsNullOrEmpty(lireBarCode))
                    {
                        if (!DecodeBarcode(lireBarCode))
                        {
                            Helper.AlertInvalidBarCode(lireBarCode, base.Form);
                        }
                    }
                    decodingBarCode = false;
                    // The buffer is reset to null. Concatenating a char onto null yields just that
                    // char, so the next capture starts cleanly.
                    lireBarCode = null;
                    return;
                }
                else
                {
                    Console.WriteLine("**********" + e.KeyChar.ToString());
                    // Handled is set on every captured character, so the scanned text does not
                    // reach the focused control.
                    e.Handled = true;
                    lireBarCode = lireBarCode + e.KeyChar.ToString();

                    return;
                }
            }
            else
            {
                if (e.KeyChar == '*')
                {
                    decodingBarCode = true;
                    lireBarCode = null;
                    Console.WriteLine("--------Start Barcode" );
                    e.Handled = true;
                }
            }

        }





        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close, so the caller sees Cancel.
            Form.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void DgvParts_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
        }

        private void DgvParts_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The grid is reloaded from selectedAssembly each time the grid tab is shown.
            e.DataSource = Assembly_Factory.GetCompositionAssembly(selectedAssembly);
        }

        private void LoadDocuments()
        {
            // With piece IDs, the table is rebuilt on every call. It holds the assembly's links
            // followed by each piece's detail links, in list order, with nothing removed if the
            // same item appears twice.
            if (bradavanPceID != null)
            {
                if (bradavanPceID.Count > 0)
                {
                    DocLink_Table dlDocsTableSingle = DocLink_Factory.GetForEntity(null, null, DocLinkEntityTypes.PartAssembly, this.selectedAssembly);
                    dlDocsTable = new DocLink_Table();
                    foreach (var item in dlDocsTableSingle)
                    {
                        dlDocsTable.Add(item);
                    }
                    foreach (var pceid in bradavanPceID)
                    {
                        foreach (var item in DocLink_Factory.GetForEntity(null, null, DocLinkEntityTypes.PartAssemblyDetail, pceid))
                        {
                            dlDocsTable.Add(item);

                        }
                    }
                    // The merged table is tagged with the detail entity type, even though it also
                    // holds the assembly-level links.
                    dlDocsTable.SourceTableName = DocLinkEntityTypes.PartAssemblyDetail;
                    Form.dlAttachments.DocLinkTable = dlDocsTable;
                    Form.dlAttachments.ViewOnly = true;
                    return;
                }


            }
            // Without piece IDs, the cached table is reused while its first key still matches
            // selectedAssembly. A key that does not convert reads as 0 and forces a reload.
            if (dlDocsTable == null || dlDocsTable.ColKey1.ToInt32(0) != selectedAssembly)
            {
                dlDocsTable = DocLink_Factory.GetForEntity(null, null, DocLinkEntityTypes.PartAssembly, this.selectedAssembly);
                Form.dlAttachments.DocLinkTable = dlDocsTable;
                Form.dlAttachments.ViewOnly = true;
            }
        }

        /// <summary>
        /// The task sets the worker thread's culture to Variables.Culture before calling Preview.
        /// Its continuation disposes the task and clears the field, so a later call can start a new
        /// one.
        /// </summary>
        private void LoadDocumentsThread()
        {
            if (dlTask == null)
            {
                dlTask = new Task(() =>
                {
                    Thread.CurrentThread.CurrentCulture = Variables.Culture;
                    Preview();
                });
                dlTask.ContinueWith(ant =>
                {
                    using (dlTask)
                        dlTask = null;
                });
                dlTask.Start();
            }
        }

        private void Preview()
        {
            // A preview is requested only for a positive assembly ID, so the default of -1 is
            // ignored.
            if (selectedAssembly > 0)
                Program.App.DisplayPreview(Form.Owner, ElnoRa.Graphics.ManagerType.AssemblyPreview, selectedAssembly, assemblyDisplayName);
        }

        private bool DecodeBarcode(string editValue)
        {
            bool isDecoded = true;
            Console.WriteLine("---------------------" + lireBarCode);
            try
            {
                // Only barcodes classified as actions do anything. KeyCodeReturn is cleared first,
                // so the F3 and F4 actions, which only switch tabs or close, leave it as None.
                if (Helper.GetBarcodeType(editValue) == ValvoNia.Base.Enums.BarcodeType.Action)
                {
                    KeyCodeReturn = Keys.None;
                    ProdFbkBarcodeAction action = Helper.GetBarcodeAction(editValue);
                    if (action != ProdFbkBarcodeAction.Unknown)
                        switch (action)
                        {
                            default:
                                break;
                            case ProdFbkBarcodeAction.F1:
                                Close();
                                KeyCodeReturn = Keys.F1;
                                break;

                            case ProdFbkBarcodeAction.F2:
                                Close();
                                KeyCodeReturn = Keys.F2;
                                break;

                            case ProdFbkBarcodeAction.F3:
                                if (Form.tiAttachments.Visible && Form.tsGeneral.SelectedTab == Form.tiAttachments)
                                    Form.tsGeneral.SelectedTab = Form.tiGeneral;
                                else
                                    Close();
                                break;

                            // Unlike the F4 key, a scanned F4 switches to attachments from the
                            // grid even when document management is off. It closes the form only
                            // when document management is on.
                            case ProdFbkBarcodeAction.F4:
                                if (Form.tiAttachments.Visible && Form.tsGeneral.SelectedTab == Form.tiGeneral)
                                    Form.tsGeneral.SelectedTab = Form.tiAttachments;
                                else
                                {
                                    if (Param.ElectronicDocumentManagement)
                                    {
                                        Close();
                                    }
                                }
                                break;

                            case ProdFbkBarcodeAction.F5:
                                Close();
                                KeyCodeReturn = Keys.F5;
                                break;

                            case ProdFbkBarcodeAction.F6:
                                Close();
                                KeyCodeReturn = Keys.F6;
                                break;
                        }
                }

            }
            catch (Exception error)
            {
                // Any exception while classifying or acting on the barcode is shown in a message
                // box instead of being thrown to the key handler.
                ElnoRa.MessageBox.Show(error);
            }

            return isDecoded;
        }
    }

    #endregion Methods
}
