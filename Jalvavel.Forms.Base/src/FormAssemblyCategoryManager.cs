/*
 * Drives the assembly category editing form: it loads or creates one category row with its master,
 * part and time tables, binds them to the form and registers them with SpDatabase so they save
 * together. Open or New fills the fields, then AfterOpenAndNew binds and links the tables through
 * ASS_CAT_ID dependencies. BeforeSave checks the min/max pairs, and AfterSave puts the new id into
 * the lock key and the time editor. Delete may take a lock on the category's assemblies and queue
 * a command before removing the row. Button handlers add or remove master and part rows, or
 * replace the time table from an imported spreadsheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using DevComponents.DotNetBar;

using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data;

using NormeLin.Base;
using NormeLin.Base.Assembly_Category;
using NormeLin.Base.Assembly_Category_Time;
using NormeLin.Base.Assembly_Master;
using NormeLin.Base.Assembly_Part;

using Jalvavel.Forms;

using Jalvavel.Processes;
using Jalvavel.Processes.Base;

using NormeLin.Base.Lock;
using NormeLin.Plm.Assembly;

namespace Jalvavel.Forms.Base
{
    public class FormAssemblyCategoryManager : FormStandardManager<FormAssemblyCategory>
    {
        #region Private Fields 

        /// <summary>
        /// Category table from the factory; New gets it through GetById(-1), Open through the
        /// numeric key, and it is the parent in every dependency added in AfterOpenAndNew.
        /// </summary>
        Assembly_Category_Table private_assCatTable;
        /// <summary>
        /// The single category row being edited; every handler reads ASS_CAT_ID from it, so it must
        /// be set by New or Open before AfterOpenAndNew or any button runs.
        /// </summary>
        NormeLin.Base.Assembly_Category.Assembly_Category_Row private_assCatRow;
        /// <summary>
        /// Time rows for the category; may be null after AfterOpenAndNew, in which case the time
        /// editor is disabled.
        /// </summary>
        Assembly_Category_Time_Table private_assCatTimeTable;
        DpiManager dpiManager = DpiManager.GetDefault();
        Assembly_Master_Table private_assMasterTable;
        Assembly_Part_Table private_assPartTable;
        /// <summary>
        /// Lock taken in Delete on the query of assemblies for the category; it is kept in a field
        /// rather than a local so it stays held after Delete returns.
        /// </summary>
        LockRequete lockRequestMove = null;
        /// <summary>
        /// Result of adding lockRequestMove; false cancels the deletion.
        /// </summary>
        bool bRequestPlaceStockOK;

        #endregion

        #region Constructors
        public FormAssemblyCategoryManager()
		{
            // The name box is marked mandatory before any data is loaded.
            this.ChampObligatoire(this.Form.tbName);

            // Lock scoped to this form's name; its Key is filled later, from the row id in Open or
            // after the first save in AfterSave.
            this.LockStandard = new LockStandard(this.Name, $"FormAssemblyCategoryManager");
            // lblMin and lblMax are passed as exceptions here, and Trad translates them itself
            // with its own " :" and "/ " decoration.
            SetTradControlException(this.Form.lblMin, this.Form.lblMax);
        }
		#endregion

        #region Overrides
        /// <summary>
        /// Each min/max pair is checked only when both values are above zero, so zero acts as "no
        /// limit". Example: length min 500 and max 300 flags tbmMaxLength, while min 500 and max 0
        /// passes. Depth errors are shown on tbmMaxHeight.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {

            if (private_assCatRow.ASS_CAT_LEN_MIN.ToDouble() > 0)
            {               
                if (private_assCatRow.ASS_CAT_LEN_MAX.ToDouble() > 0 && private_assCatRow.ASS_CAT_LEN_MAX.ToDouble() < private_assCatRow.ASS_CAT_LEN_MIN.ToDouble())
                    SetError(this.Form.tbmMaxLength, "Valeur incorrecte", true);
            }

            if (private_assCatRow.ASS_CAT_DEPTH_MIN.ToDouble() > 0 &&
                private_assCatRow.ASS_CAT_DEPTH_MAX.ToDouble() > 0 &&
                private_assCatRow.ASS_CAT_DEPTH_MAX.ToDouble() < private_assCatRow.ASS_CAT_DEPTH_MIN.ToDouble())
                this.SetError(this.Form.tbmMaxHeight, "Valeur incorrecte", true);

            if (private_assCatRow.ASS_CAT_WIDTH_MIN.ToDouble() > 0 &&
                private_assCatRow.ASS_CAT_WIDTH_MAX.ToDouble() > 0 &&
                private_assCatRow.ASS_CAT_WIDTH_MAX.ToDouble() < private_assCatRow.ASS_CAT_WIDTH_MIN.ToDouble())
                this.SetError(this.Form.tbmMaxWidth, "Valeur incorrecte", true);
        }      
        /// <summary>
        /// A new row that was never attached to its table is Detached; cancelling then swaps the
        /// binding back to the table's first row so the form no longer shows the discarded row.
        /// </summary>
        protected override void Cancel()
        {
            if (private_assCatRow.State == System.Data.DataRowState.Detached)
            {
                private_assCatRow = private_assCatTable.GetFirst();
                this.Form.bsAssemblyCategory.DataSource = private_assCatRow;
            }
        }

        /// <summary>
        /// When the factory reports assemblies for the category, the user must confirm; Cancel
        /// stops the deletion and OK goes on to the lock step. When it reports none, the row is
        /// deleted at once.
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            if (Assembly_Factory.HasAssemblyForThisCategory(Convert.ToInt32(private_assCatRow.ASS_CAT_ID)))
            {
                if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Confirmation de la suppression de la catégorie.") + System.Environment.NewLine + 
                                    ValvoNia.Base.Traduction.TradWord("Elle ne contient pas d'assemblages."),
                    ValvoNia.Base.Traduction.TradWord("Suppression d'une catégorie"), ValvoNia.Base.Enums.SP_Message_Image.question, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    e.Cancel = true;                
                else
                {
                    // The lock covers the query of assemblies for this category id; if another
                    // session holds it, Add returns false and the deletion is cancelled.
                    lockRequestMove = new LockRequete("FormAssemblyCategoryManager", Assembly_Factory.sRequeteAssemblyForAssCat(Convert.ToInt32(private_assCatRow.ASS_CAT_ID)), this.Name);
                    bRequestPlaceStockOK = lockRequestMove.Add(true);

                    if (!bRequestPlaceStockOK)
                        e.Cancel = true;
                    else
                    {
                        // The pre-save command list is cleared first so commands queued by an
                        // earlier Delete are not run again; the single command then added is built
                        // from the category id and runs before the first table is saved.
                        SpDatabase.dbcExecBeforeFirstTable.Clear();
                        SpDatabase.dbcExecBeforeFirstTable.Add(Assembly_Factory.dcReinitAssCatId(Convert.ToInt32(private_assCatRow.ASS_CAT_ID)));
                    }
                }
            }

            if (!e.Cancel)
            {
                // Reached only when nothing above cancelled, including the case where the factory
                // check is false.
                private_assCatTable.DeleteRowCourant();
            }
        }

        /// <summary>
        /// Runs after a save. Only in creation mode does the row have a database id that the lock
        /// and the time editor did not yet know.
        /// </summary>
        protected override void AfterSave()
        {
            if (this.bEnCreation)
            {
                // Read after the save, so this is the id assigned by the database, not the value
                // the unsaved row held.
                int iAssCatId = private_assCatRow.ASS_CAT_ID.ToInt32();

                //Nouvelle categorie
                this.LockStandard.Key = LockKey.Key(iAssCatId.ToString());
                // The id is only written when it differs, which avoids resetting the editor when
                // it already has this id.
                if (this.form.assCatTimeEditor1.AssCatId != iAssCatId)
                {
                    this.form.assCatTimeEditor1.AssCatId = iAssCatId;
                }
            }

        }

        #endregion

        #region Local Methods
        protected override void New(string nom)
		{

            // Id -1 is used to get a table for a new row. The row is created on the table's schema
            // and then added through NewRow.
            this.private_assCatTable = Assembly_Category_Factory.GetById(-1);
            this.private_assCatRow = new NormeLin.Base.Assembly_Category.Assembly_Category_Row(private_assCatTable.GetTable());
            // The name is cut with (0, 31), the same limit AfterOpenAndNew puts on tbName.
            private_assCatRow.ASS_CAT_NAM = nom.SP_Substring(0, 31);

            this.private_assCatTable.NewRow(private_assCatRow);

            // Master and part tables start empty for a new category; rows are added later by the
            // buttons.
            this.private_assMasterTable = Assembly_Master_Factory.GetEmpty();
            this.private_assPartTable  = Assembly_Part_Factory.GetEmpty();


        }

        /// <summary>
        /// key must be a numeric category id: Convert.ToInt32 throws FormatException on other text.
        /// The category row is read first because the lock key comes from its ASS_CAT_ID.
        /// </summary>
        protected override void Open(string key)
        {
            this.private_assCatTable = Assembly_Category_Factory.GetById(Convert.ToInt32(key));
            this.private_assCatRow = this.private_assCatTable.GetFirst();
            this.private_assPartTable = Assembly_Part_Factory.GetByCategory(key.ToInt32());
            this.LockStandard.Key = LockKey.Key(this.private_assCatRow.ASS_CAT_ID.ToString());
            this.private_assMasterTable = Assembly_Master_Factory.GetByCategory(key.ToInt32());
        }

        /// <summary>
        /// Shared tail of Open and New; order matters because the data sources and the SpDatabase
        /// registration need the tables and the row those methods filled.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            
            this.Form.bsAssemblyCategory.DataSource = this.private_assCatRow;
            this.Form.bsAssemblyMasterTable.DataSource = this.private_assMasterTable;
            this.Form.bsAssemblyPartTable.DataSource = this.private_assPartTable;
            // 31 matches the cut applied to the name in New; 128 is the description limit.
            this.Form.tbName.MaxLength = 31;
            this.Form.tbDescription.MaxLength = 128;

            this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;

            // Registering the three tables lets one save write the category with its masters and
            // parts.
            this.SpDatabase.Add(this.private_assCatTable);
            this.SpDatabase.Add(private_assMasterTable);
            this.SpDatabase.Add(private_assPartTable);

            // The time table is looked up by the row's id, so for a new category it is fetched
            // with the id the unsaved row holds.
            this.private_assCatTimeTable = Assembly_Category_Time_Factory.GetById(private_assCatRow.ASS_CAT_ID.ToInt32());
           
            if (this.private_assCatTimeTable != null)
            {
                this.SpDatabase.Add(this.private_assCatTimeTable);
                // Links the time table's ASS_CAT_ID to the category table so a new category id can
                // reach the time rows; the last argument is the label given to the dependency.
                this.SpDatabase.AddDependency(this.private_assCatTimeTable, new string[] { "ASS_CAT_ID" },
                    this.private_assCatTable, new string[] { "ASS_CAT_ID" }, "CATEGORIE DES TEMPS D'ASSEMBLAGE");
                this.form.assCatTimeEditor1.AssCatId = private_assCatRow.ASS_CAT_ID.ToInt32();
                this.form.assCatTimeEditor1.DataSource = private_assCatTimeTable;
            }
            else
            {
               // With no time table the editor is disabled, and the import handler has no table to
               // fill.
               this.form.assCatTimeEditor1.Enabled = false;
            }

            // Same parent-child link for the master and part tables, so rows added by the buttons
            // follow the category's ASS_CAT_ID.
            this.SpDatabase.AddDependency(private_assMasterTable, new string[] { "ASS_CAT_ID" },
                private_assCatTable, new string[] { "ASS_CAT_ID" }, "CARCTERISTIQUE DES EASM");

            this.SpDatabase.AddDependency(private_assPartTable, new string[] { "ASS_CAT_ID" },
                private_assCatTable, new string[] { "ASS_CAT_ID" }, "ECASM");
        }

        /// <summary>
        /// The caller gets the id and name back only for a row that exists in the database: Added
        /// (never saved) or Detached (discarded) rows return nothing.
        /// </summary>
        protected override void BeforeClose()
        {
            if (this.private_assCatRow != null)
            {
                if (this.private_assCatRow.State != System.Data.DataRowState.Added &&
                    this.private_assCatRow.State != System.Data.DataRowState.Detached)
                    this.Retour = new ElnoRa.Data.FormRetour(this.private_assCatRow.ASS_CAT_ID.ToString(), this.private_assCatRow.ASS_CAT_NAM.ToString());
            }            
            
            base.BeforeClose();
        }

        protected override void FormVisible()
		{
			this.form.tbName.Focus();
		}

        /// <summary>
        /// Column headers are translated word by word; panel captions get " :" appended after
        /// translation, as do lblMin and lblMax with their own suffix and prefix.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            this.Form.dataGridViewTextBoxMstCategorie.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxMstCategorie.HeaderText);
            this.Form.dataGridViewTextBoxMstPrefixe.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxMstPrefixe.HeaderText);
            this.Form.pnlMstMaximum.Text = String.Format("{0} :", ValvoNia.Base.Traduction.TradWord(this.Form.pnlMstMaximum.Text));
            this.Form.pnlMstMinimum.Text = String.Format("{0} :", ValvoNia.Base.Traduction.TradWord(this.Form.pnlMstMinimum.Text));
            this.Form.dataGridViewTextBoxMstMaxLong.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxMstMaxLong.HeaderText);
            this.Form.dataGridViewTextBoxMstMaxWAme.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxMstMaxWAme.HeaderText);
            this.Form.dataGridViewTextBoxMstMaxHAile.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxMstMaxHAile.HeaderText);
            this.Form.dataGridViewTextBoxMstMinLong.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxMstMinLong.HeaderText);
            this.Form.dataGridViewTextBoxMstMinWAme.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxMstMinWAme.HeaderText);
            this.Form.dataGridViewTextBoxMstMinHAile.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxMstMinHAile.HeaderText);

            this.Form.lblMin.Text = ValvoNia.Base.Traduction.TradWord(this.Form.lblMin.Text) + " :";
            this.Form.lblMax.Text = "/ " + ValvoNia.Base.Traduction.TradWord(this.Form.lblMax.Text);

            this.Form.dataGridViewTextBoxPartCategorie.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartCategorie.HeaderText);
            this.Form.dataGridViewTextBoxPartPrefixe.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartPrefixe.HeaderText);
            this.Form.pnlPartMaximum.Text = String.Format("{0} :", ValvoNia.Base.Traduction.TradWord(this.Form.pnlPartMaximum.Text));
            this.Form.pnlPartMinimum.Text = String.Format("{0} :", ValvoNia.Base.Traduction.TradWord(this.Form.pnlPartMinimum.Text));
            this.Form.dataGridViewTextBoxPartMaxLong.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMaxLong.HeaderText);
            this.Form.dataGridViewTextBoxPartMaxWAme.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMaxWAme.HeaderText);
            this.Form.dataGridViewTextBoxPartMaxHAile.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMaxHAile.HeaderText);
            this.Form.dataGridViewTextBoxPartMaxEAme.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMaxEAme.HeaderText);
            this.Form.dataGridViewTextBoxPartMaxEAile.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMaxEAile.HeaderText);
            this.Form.dataGridViewTextBoxPartMinLong.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMinLong.HeaderText);
            this.Form.dataGridViewTextBoxPartMinWAme.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMinWAme.HeaderText);
            this.Form.dataGridViewTextBoxPartMinHAile.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMinHAile.HeaderText);
            this.Form.dataGridViewTextBoxPartMinEAme.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMinEAme.HeaderText);
            this.Form.dataGridViewTextBoxPartMinEAile.HeaderText = ValvoNia.Base.Traduction.TradWord(this.Form.dataGridViewTextBoxPartMinEAile.HeaderText);
        }

        /// <summary>
        /// Every handler wired here is removed in UnhandleEvents; the two lists must stay in step
        /// or handlers would fire twice after a re-wire.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnAddMaster.Click += new EventHandler(btnAddMaster_Click);
            this.Form.btnRemoveMaster.Click += new EventHandler(btnRemoveMaster_Click);
            this.Form.btnAddAllMaster.Click += new EventHandler(btnAddAll_MST_Click);
            this.Form.dgvAssMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAssMaster_KeyDown);

            this.Form.btnAddPart.Click += new EventHandler(btnAddPart_Click);
            this.Form.btnRemovePart.Click += new EventHandler(btnRemovePart_Click);
            this.Form.btnAddAllPart.Click += new EventHandler(btnAddAll_PCE_Click);

            this.Form.tsGeneral.SelectedTabChanged += TabControl_SelectedTabChanged;
            this.Form.btnImportAssCatTimes.Click += btnImportAssCatTimes_Click;
            
        }


        /// <summary>
        /// Removing with a new delegate instance works because delegates compare equal when target
        /// and method match.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnAddMaster.Click -= new EventHandler(btnAddMaster_Click);
            this.Form.btnRemoveMaster.Click -= new EventHandler(btnRemoveMaster_Click);
            this.Form.btnAddAllMaster.Click -= new EventHandler(btnAddAll_MST_Click);
            this.Form.dgvAssMaster.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.dgvAssMaster_KeyDown);

            this.Form.btnAddPart.Click -= new EventHandler(btnAddPart_Click);
            this.Form.btnRemovePart.Click -= new EventHandler(btnRemovePart_Click);
            this.Form.btnAddAllPart.Click -= new EventHandler(btnAddAll_PCE_Click);

            this.Form.tsGeneral.SelectedTabChanged -= TabControl_SelectedTabChanged;
            this.Form.btnImportAssCatTimes.Click -= btnImportAssCatTimes_Click;
            
        }

        #endregion

        #region Private_Methods

        /// <summary>
        /// Only the first selected file is used (SingleFile is set). The import runs in
        /// FormProcess; the current time rows are replaced only when the result holds at least one
        /// entry, otherwise the existing times are left unchanged.
        /// </summary>
        void btnImportAssCatTimes_Click(object sender, EventArgs e)
        {
            using (var dlg = new FormAssCatTimesImportManager() { SingleFile = true })
            {
                dlg.Load();
                if (dlg.ShowDialog() ==  DialogResult.OK)
                {
                    if (dlg.SelectedFiles != null)
                    {
                        if (dlg.SelectedFiles.Length > 0)
                        {
                            AssemblyCategoryTimeImport process = new AssemblyCategoryTimeImport();
                            var processArgs = new AssemblyCategoryTimeImportArgs();

                            processArgs.XlsFilePath = dlg.SelectedFiles[0];

                            using (FormProcess frmProcess = new FormProcess(process, false, true, false, false))
                            {
                                // The cast with as yields null for any other result type, which
                                // the following test treats as nothing imported.
                                var result = frmProcess.RunWorkerAsync(processArgs) as AssemblyCategoryTimeImportResult;
                                if ((result != null) && (result.DicTimes != null) && (result.DicTimes.Count > 0))
                                {
                                    try
                                    {
                                        form.Cursor = Cursors.WaitCursor;
                                        var assCatId = this.private_assCatRow.ASS_CAT_ID.ToInt32();

                                        // Existing time rows are deleted before the import's rows
                                        // are added, so the table ends with only the imported
                                        // values.
                                        private_assCatTimeTable.Delete();

                                        // Lets the form repaint with the wait cursor before the
                                        // loop of row additions.
                                        Application.DoEvents();
                                        foreach (var pair in result.DicTimes)
                                        {

                                            // The dictionary key is a pair; Item2 is passed before
                                            // Item1 to match the order of AddNewRow's parameters.
                                            private_assCatTimeTable.AddNewRow(assCatId, pair.Key.Item2, pair.Key.Item1, pair.Value);

                                        }

                                        // The editor is reloaded because rows were added to its
                                        // data source directly, not through the editor.
                                        form.assCatTimeEditor1.ReloadAll();

                                        // Positionne sur le bon onglet;
                                        if (this.Form.tsGeneral.SelectedTab != this.Form.tiTimes)
                                            this.Form.tsGeneral.SelectedTab = this.Form.tiTimes;
                                    }
                                    catch (Exception err)
                                    {
                                        ElnoRa.MessageBox.Show(err);
                                    }

                                    finally
                                    {
                                        // In finally so the cursor is reset even when adding rows
                                        // throws and the error box is shown.
                                        form.Cursor = null;
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }


        }

        /// <summary>
        /// Moving to the times tab gives keyboard focus to the time editor.
        /// </summary>
        void TabControl_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            
            if (e.NewTab == this.Form.tiTimes)
            {
                this.Form.assCatTimeEditor1.Focus();
                this.Form.assCatTimeEditor1.Select();
            }
        }       
        /// <summary>
        /// Adds one master row with an empty category value and the current category id; the grid
        /// is refreshed to show it.
        /// </summary>
        void btnAddMaster_Click(object sender, EventArgs e)
        {
            var row = new NormeLin.Base.Assembly_Master.Assembly_Master_Row(private_assMasterTable.GetTable());

            row.ASS_CAT_ID = this.private_assCatRow.ASS_CAT_ID;
            row.ASS_MST_CAT = "";
            this.private_assMasterTable.NewRow(row);

            this.Form.dgvAssMaster.Refresh();
        }

        /// <summary>
        /// Ensures one master row for each letter A to Z with no prefix. Letters already present
        /// (found with a null prefix) are skipped, so repeated clicks create no duplicates; with A
        /// and C present, 24 rows are added.
        /// </summary>
        void btnAddAll_MST_Click(object sender, EventArgs e)
        {

            string lettres = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            for (int i = 0; i < lettres.Length; i++)
            {

                var row = this.private_assMasterTable.FindByCatAndPre(lettres[i].ToString(), DBNull.Value);
                if (row == null)
                {
                    row = new Assembly_Master_Row(private_assMasterTable.GetTable());
                    row.ASS_CAT_ID = this.private_assCatRow.ASS_CAT_ID;
                    row.ASS_MST_CAT = lettres[i].ToString();
                    this.private_assMasterTable.NewRow(row);
                }
            }

            this.Form.dgvAssMaster.Refresh();
        }
   
        /// <summary>
        /// Nothing is removed while the form is in the Suppression lock state.
        /// </summary>
        void btnRemoveMaster_Click(object sender, EventArgs e)
        {
            if (this.Verrou == ValvoNia.Base.Enums.Verrou.Suppression) return;
           
            // Walks the selection from the end because removing a bound row can shrink
            // SelectedRows; a forward loop would skip rows or go past the end.
            for (int i = this.form.dgvAssMaster.SelectedRows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = this.form.dgvAssMaster.SelectedRows[i];
                this.private_assMasterTable.Remove((NormeLin.Base.Assembly_Master.Assembly_Master_Row)row.DataBoundItem);
            }           
        }

        /// <summary>
        /// Same as btnAddMaster_Click, for the part table and ASS_PCE_CAT.
        /// </summary>
        void btnAddPart_Click(object sender, EventArgs e)
        {
            var row = new NormeLin.Base.Assembly_Part.Assembly_Part_Row(private_assPartTable.GetTable());

            row.ASS_CAT_ID = this.private_assCatRow.ASS_CAT_ID;
            row.ASS_PCE_CAT = "";
            this.private_assPartTable.NewRow(row);

            this.Form.dgvAssPart.Refresh();
        }

        /// <summary>
        /// Part version of btnAddAll_MST_Click: one row per letter A to Z, added only if no row
        /// with that letter and a null prefix exists.
        /// </summary>
        void btnAddAll_PCE_Click(object sender, EventArgs e)
        {
            string lettres = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            for (int i = 0; i < lettres.Length; i++)
            {
                var row = this.private_assPartTable.FindByCatAndPre(lettres[i].ToString(), DBNull.Value);
                if (row == null)
                {
                    row = new Assembly_Part_Row(private_assPartTable.GetTable());
                    row.ASS_CAT_ID = this.private_assCatRow.ASS_CAT_ID;
                    row.ASS_PCE_CAT = lettres[i].ToString();
                    this.private_assPartTable.NewRow(row);
                }
            }

            this.Form.dgvAssPart.Refresh();
        }

        /// <summary>
        /// Same backward removal and Suppression guard as btnRemoveMaster_Click, on the part grid.
        /// </summary>
        void btnRemovePart_Click(object sender, EventArgs e)
        {
            if (this.Verrou == ValvoNia.Base.Enums.Verrou.Suppression) return;

            for (int i = this.form.dgvAssPart.SelectedRows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = this.form.dgvAssPart.SelectedRows[i];
                this.private_assPartTable.Remove((NormeLin.Base.Assembly_Part.Assembly_Part_Row)row.DataBoundItem);
            }
        }        

        /// <summary>
        /// The Insert key in the master grid behaves like the add button.
        /// </summary>
        private void dgvAssMaster_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Insert)
                btnAddMaster_Click(this, new EventArgs());
        }
        #endregion
    }
}
