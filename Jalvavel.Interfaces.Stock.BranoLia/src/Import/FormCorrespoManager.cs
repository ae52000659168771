/*
 * Drives a dialog whose grid maps profile, material, treatment and, optionally, execution-class
 * choices of a correspondence table to product keys. The constructor links the lookup tables,
 * builds the grid columns and picks a row filter for one of four modes. When the form is shown, a
 * BackgroundWorker runs FindCleProd: in Import mode it fills product keys by querying the product
 * table, and in Update mode it removes rows with dangling references and saves the table.
 * Double-clicking a key cell opens a product search dialog for that one row, and OK checks every
 * row before the dialog closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using Jalvavel.Forms;
using ValvoNia.Base;
using ElnoRa;
using ValvoNia.Base.Enums;
using NormeLin.Base.Profile;
using ElnoRa.Data;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using NormeLin.Base.ExecutionClass;
using ValvoNia.UI;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// Overrides the HandleEvents, UnhandleEvents and Trad hooks of FormManager and works on the
    /// inherited FormCorrespo through the form field.
    /// </summary>
    public class FormCorrespoManager : FormManager<FormCorrespo>
    {
        #region constructeur
        /// <summary>
        /// exeClass picks which columns are built: true gives an execution-class column and no
        /// material column, false gives the reverse. mode sets the filter, editability and buttons.
        /// </summary>
        public FormCorrespoManager(Correspo_Table correspoTable,
                                   Profile_Table profileTable,
                                   Material_Table materialTable,
                                   Treatment_Table treatmentTable,
                                   bool exeClass,
                                   CorrespoMode mode)
        {
            this.correspoTable = correspoTable;
            // Only the profile and material tables are handed to the correspondence table itself;
            // the treatment table is kept only by this manager.
            correspoTable.ProfileTable = profileTable;
            correspoTable.MaterialTable = materialTable;

            this.profileTable = profileTable;
            this.materialTable = materialTable;
            this.treatmentTable = treatmentTable;

            this.mode = mode;
            this.execClass = exeClass;

            // Built on the grid so that FindCleProd, which runs on the worker thread, can route
            // its grid changes through this helper.
            this.threading = new MultiThreading(form.dgvCorrespo);

            // Columns are added here, in the constructor; in Selection mode a CleProdSp value set
            // afterwards updates the filter.
            CreateTableColumn();
        } 
        #endregion

        #region Fields externe
        private string cleProdSp = string.Empty;
        /// <summary>
        /// Key used to filter rows in Selection mode. An empty value switches to the
        /// filterCleProdSP_null filter; in the other modes the value is only stored.
        /// </summary>
        public string CleProdSp
        {
            get { return cleProdSp; }
            set
            {
                cleProdSp = value;
                if (mode == CorrespoMode.Selection)
                    correspoTable.Filter = cleProdSp != string.Empty
                        ? Correspo_Factory.filterCleProdSP + cleProdSp
                        : Correspo_Factory.filterCleProdSP_null;
            }
        }

        /// <summary>
        /// Product key of the grid's current row as text. It is empty when there is no current row
        /// or when the row isn't bound to a Correspo_Row.
        /// </summary>
        public string CleProduits
        {
            get
            {
                if (form.dgvCorrespo.CurrentRow == null)
                    return string.Empty;
                Correspo_Row row = form.dgvCorrespo.CurrentRow.DataBoundItem as Correspo_Row;
                if (row != null)
                    return row.CLEPRODUITS.ToString();

                return string.Empty;
            }
        } 
        #endregion

        #region fields
        /// <summary>
        /// Runs FindCleProd off the UI thread once the form is shown.
        /// </summary>
        BackgroundWorker bgWorker = new BackgroundWorker();

        Profile_Table profileTable;
        Material_Table materialTable;
        Treatment_Table treatmentTable;
        /// <summary>
        /// Set only by CreateTableColumn when execClass is true and left null otherwise, so every
        /// later use checks it for null first.
        /// </summary>
        NormeLin.Base.ExecutionClass.ExecutionClass_Table execClassTable;

        Correspo_Table correspoTable; 

        CorrespoMode mode;
        MultiThreading threading;
        bool execClass;
        #endregion

        #region Handle/Unhandle Events

        /// <summary>
        /// Subscribes the form, button, grid and worker handlers inside form.InvokeMethod;
        /// UnhandleEvents removes the same set.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.InvokeMethod(() =>
            {
                form.Shown += new EventHandler(form_Shown);
                form.btnOk.Click += new EventHandler(btnOk_Click);
                form.btnCancel.Click += new EventHandler(btnCancel_Click);
                form.dgvCorrespo.CellFormatting += 
                    new NormeLinGridViewCellFormattingEventHandler(dgvCorrespo_CellFormatting);
                form.dgvCorrespo.CellDoubleClick += new DataGridViewCellEventHandler(dgvCorrespo_CellDoubleClick);
                form.FormClosing += new FormClosingEventHandler(form_FormClosing);
                bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            });
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.InvokeMethod(() =>
            {
                // Removal with a new delegate instance still works because C# delegates compare
                // equal when their target and method match.
                bgWorker.DoWork -= new DoWorkEventHandler(bgWorker_DoWork);
                form.Shown -= new EventHandler(form_Shown);
                form.dgvCorrespo.CellDoubleClick -= new DataGridViewCellEventHandler(dgvCorrespo_CellDoubleClick);
                form.btnOk.Click -= new EventHandler(btnOk_Click);
                form.FormClosing -= new FormClosingEventHandler(form_FormClosing);
                form.dgvCorrespo.CellFormatting -= 
                    new NormeLinGridViewCellFormattingEventHandler(dgvCorrespo_CellFormatting);
                form.btnCancel.Click -= new EventHandler(btnCancel_Click);
            });
        }
        #endregion

        #region Handled controls events

        /// <summary>
        /// Scans every row from last to first and sorts out two problem cases. Rows with no profile
        /// are deleted without asking. Rows that have a profile but no product key only trigger a
        /// Yes/No question, and on Yes their key is set to an empty string.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e)
        {
            List<Correspo_Row> rowsWithoutProfile = new List<Correspo_Row>();
            List<Correspo_Row> rowsWithoutKey = new List<Correspo_Row>();

            for (int i = correspoTable.Count - 1; i >= 0; i--)
            {
                Correspo_Row row = correspoTable[i];
                if (row.PRF_ID == DBNull.Value)
                {
                    rowsWithoutProfile.Add(row);
                    continue;
                }

                // The continue above means a row with neither a profile nor a key lands only in
                // the delete list.
                if (row.CLEPRODUITS == DBNull.Value)
                {
                    rowsWithoutKey.Add(row);
                }
            }

            // Rows are dropped and keys emptied only once the dialog closes with OK, so answering
            // No leaves the grid as it was.
            if (rowsWithoutKey.Count > 0)
            {
                if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(InterfaceBranoLiaMessage.NotSame),
                                                string.Empty,
                                                SP_Message_Image.Question,
                                                MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
            }

            foreach (Correspo_Row row in rowsWithoutProfile)
                row.bDelete();
            foreach (Correspo_Row row in rowsWithoutKey)
                row.CLEPRODUITS = string.Empty;
            form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Setting DialogResult closes the modal form without touching the rows.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            form.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region methodes

        /// <summary>
        /// Translates the form title before the base class runs its own translation.
        /// </summary>
        protected override void Trad()
        {
            form.Text = ValvoNia.Base.Traduction.TradWord(form.Text);
            base.Trad();
        }

        /// <summary>
        /// Column order is profile, then material (without execClass), treatment, execution class
        /// (with execClass) and last the product key text column. Each lookup column gets its
        /// search and return column names from its table class.
        /// </summary>
        void CreateTableColumn()
        {
            //colonne profilS
            form.dgvCorrespo.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(
                                            CorrespoColumns.Profil, 
                                            Correspo_Table.ProfilPropertyName,
                                            ProfileTable.SearchColName,
                                            ProfileTable.ReturnColName,
                                            profileTable,
                                            0));

            if (!execClass)
                //colonne materiau
                form.dgvCorrespo.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(
                                                CorrespoColumns.Materiau,
                                                Correspo_Table.MateriauPropertyName,
                                                MaterialTable.SearchColName,
                                                MaterialTable.ReturnColName,
                                                materialTable,
                                                0));

            //colonne traitement
            form.dgvCorrespo.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(
                                            CorrespoColumns.Traitement,
                                            Correspo_Table.TraitementPropertyName,
                                            TreatmentTable.SearchColName,
                                            TreatmentTable.ReturnColName,
                                            treatmentTable,
                                            0));

            if (execClass)
            {
                // The execution-class table is loaded for the current company here, and only here,
                // which is why the other users of execClassTable check it for null.
                execClassTable = NormeLin.Base.ExecutionClass.ExecutionClass_Factory.GetByCpyId(CurrentCompany.ID);
                //colonne classe dexécution
                form.dgvCorrespo.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(
                                                            CorrespoColumns.ClasseExec,
                                                            Correspo_Table.ClasseExecPropertyName,
                                                            ExecutionClassTable.SearchColName,
                                                            ExecutionClassTable.ReturnColName,
                                                            execClassTable,
                                                            0));
            }

            form.dgvCorrespo.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(
                                            CorrespoColumns.CleProduits,
                                            Correspo_Table.CleProduitsPropertyName,
                                            true,
                                            ValvoNia.Base.Traduction.TradWord(CorrespoColumns.CleProduits)));

            // Import, Export and Selection make the grid read-only. Export and Selection also hide
            // Cancel, and Update allows adding, deleting and editing rows.
            switch (mode)
            {
                case CorrespoMode.Import:
                    correspoTable.Filter = Correspo_Factory.filterCleProd;
                    form.dgvCorrespo.CanEditGrid = false;
                    break;

                case CorrespoMode.Export:
                    correspoTable.Filter = Correspo_Factory.filterCleProd;
                    form.dgvCorrespo.CanEditGrid = false;

                    form.btnCancel.Visible = false;//l'utilisateur doit cliqué btnOK
                    break;

                case CorrespoMode.Selection:
                    if (cleProdSp != string.Empty)
                        correspoTable.Filter = Correspo_Factory.filterCleProdSP + cleProdSp;
                    else
                        correspoTable.Filter = Correspo_Factory.filterCleProdSP_null;
                    form.dgvCorrespo.CanEditGrid = false;

                    form.btnCancel.Visible = false;//l'utilisateur doit cliqué btnOK

                    // Detaches the double-click handler so that this mode has no product search
                    // from the grid.
                    form.dgvCorrespo.CellDoubleClick -= new DataGridViewCellEventHandler(dgvCorrespo_CellDoubleClick);
                    break;

                case CorrespoMode.Update:
                    form.dgvCorrespo.AllowUserToAddRows = true;
                    form.dgvCorrespo.AllowUserToDeleteRows = true;
                    form.dgvCorrespo.EditGrid = true;

                    // Makes rows added from the grid be created by correspoTable_AddingNew.
                    // form_FormClosing detaches this handler again.
                    correspoTable.AddingNew += new AddingNewEventHandler(correspoTable_AddingNew);
                    break;

                default:
                    break;
            }

            //donne l'origine de données à la grille
            form.bsCorrespo.DataSource = correspoTable;
        }

        /// <summary>
        /// Supplies the object for a new grid row: a Correspo_Row over the table's underlying data,
        /// registered through NewRow with false, so the binding list holds a typed row rather than
        /// a default object.
        /// </summary>
        void correspoTable_AddingNew(object sender, AddingNewEventArgs e)
        {
            Correspo_Row temp = new Correspo_Row(correspoTable.GetTable());
            correspoTable.NewRow(temp, false);
            e.NewObject = temp;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable.Select literal; for
        /// example D'12 becomes D''12. A null value is returned as null.
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion

        #region methodes lancé en tâche de fond
        /// <summary>
        /// Runs on the worker thread and wraps its work between turning the grid's wait animation
        /// on and, at the end, rebinding the grid and turning it off.
        /// </summary>
        void FindCleProd()
        {
            threading.InvokeMethod(ChangeVisible);

            if (mode == CorrespoMode.Import)
            {
                foreach (Correspo_Row row in correspoTable)
                {
                    if (row.PRF_ID == DBNull.Value)
                        continue;

                    string filter = string.Empty;
                    string prfNam = string.Empty;

                    string profil = profileTable.FindPrimaryKey(row.PRF_ID).PRF_NAM.ToString();
                    // Rows whose profile name has no x or X, or has one only as the first
                    // character, get no key lookup.
                    if (profil.IndexOfAny("xX".ToCharArray()) <= 0)
                        continue;

                    // The name is split at its first x or X: the part before it matches PRF_DSG,
                    // and the rest, x included and trimmed, is prefixed with T for PRF_DIM. For
                    // example 40x20 gives PRF_DSG = '40' and PRF_DIM LIKE 'Tx20', each part passed
                    // through ConvertToASCII and escaped first.
                    filter = "PRF_DSG = '" +
                        EscapeFilterValue(LiaisonStock_Factory.ConvertToASCII(profil.Substring(0, profil.IndexOfAny("xX".ToCharArray())))) +
                        "' AND PRF_DIM LIKE 'T" +
                        EscapeFilterValue(LiaisonStock_Factory.ConvertToASCII(profil.Substring(profil.IndexOfAny("xX".ToCharArray())).Trim())) +
                        "'";

                    // Material and treatment names are added to the filter only when the row
                    // references them.
                    if (row.MAT_ID != DBNull.Value)
                    {
                        string columnValue = materialTable.FindPrimaryKey(row.MAT_ID).MAT_NAM.ToString();
                        filter += " AND MAT_NAM = '" + EscapeFilterValue(LiaisonStock_Factory.ConvertToASCII(columnValue)) +
                                  "'";
                    }

                    if (row.TRT_ID != DBNull.Value)
                    {
                        string anotherColumnValue = treatmentTable.FindPrimaryKey(row.TRT_ID).TRT_NOM.ToString();
                        filter += " AND TRT_NOM = '" + EscapeFilterValue(LiaisonStock_Factory.ConvertToASCII(anotherColumnValue)) + "'";
                    }

                    // The execution-class order goes into a separate clause so the query can be
                    // retried without it.
                    if (row.EXC_CLS_ID != DBNull.Value && execClassTable != null)
                    {
                        ExecutionClass_Row execClass = execClassTable.FindPrimaryKey(row.EXC_CLS_ID);
                        if (execClass != null)
                            prfNam = " AND EXC_CLS_ORD = " + execClass.EXC_CLS_ORD.ToString();
                    }

                    // The first match of the full filter wins. If nothing matches, the query is
                    // run again without the execution-class clause, and if that also finds
                    // nothing, CLEPRODUITS keeps its old value.
                    DataRow[] rows = correspoTable.TblProduit.Select(filter + prfNam);
                    if (rows.Length != 0)
                        row.CLEPRODUITS = rows[0]["NOM PRODUIT"];
                    else
                    {
                        rows = correspoTable.TblProduit.Select(filter);
                        if (rows.Length != 0)
                            row.CLEPRODUITS = rows[0]["NOM PRODUIT"];
                    }
                }
            }

            if (mode == CorrespoMode.Update)
            {
                // Walks from last to first because rows are removed along the way. A row goes when
                // any profile, material or treatment it references no longer exists in its lookup
                // table; empty references count as valid.
                for (int i = correspoTable.Count - 1; i >= 0; i--)
                {
                    bool existe = true;
                    Correspo_Row row = correspoTable[i];
                    if (row.PRF_ID != DBNull.Value)
                        existe = profileTable.FindPrimaryKey(row.PRF_ID) != null;

                    if (existe && row.MAT_ID != DBNull.Value)
                        existe = materialTable.FindPrimaryKey(row.MAT_ID) != null;

                    if (existe && row.TRT_ID != DBNull.Value)
                        existe = treatmentTable.FindPrimaryKey(row.TRT_ID) != null;

                    if (!existe)
                        correspoTable.Remove(row);
                }
                // Saved even when no row was removed.
                Correspo_Factory.Save(correspoTable);
            }

            //attend que la grille soit fini d'être peuplé
            threading.InvokeMethod(() => form.dgvCorrespo.DataSource = this.form.bsCorrespo);
            // Runs after the grid is bound, so the wait animation stays on for the whole pass.
            threading.InvokeMethod(() => form.dgvCorrespo.EnableWaitAnim = false);
        }
        #endregion

        #region handled external controls event
        void dgvCorrespo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative column index means the row header was clicked, so there is nothing to do.
            if (e.ColumnIndex < 0)
                return;

            var dgv = form.dgvCorrespo;
            // Only the product key column opens the search dialog.
            if (dgv.Columns[e.ColumnIndex].DataPropertyName != Correspo_Table.CleProduitsPropertyName)
                return;
            
            Correspo_Row row = dgv.CurrentRow.DataBoundItem as Correspo_Row;
            if (row == null)
                return;
            
            // The search manager gets the correspondence table and is disposed when the dialog
            // closes.
            using (FormFindProduitManager formFindProduitManager = new FormFindProduitManager(correspoTable))
            {
                formFindProduitManager.Load();
                string searchColumnValue = string.Empty;

                #region construction de la chaine de caractère à recherché dans la table PRODUITS
                // The title takes the form Profile - Material - Treatment - Class. Each part is
                // added only when the row references it, and the profile uses its search column
                // while the others use their return columns.
                if (row.PRF_ID != DBNull.Value)
                    searchColumnValue = profileTable.FindPrimaryKey(row.PRF_ID).DataRow[ProfileTable.SearchColName].ToString().Trim();


                if (row.MAT_ID != DBNull.Value)
                    searchColumnValue += " - " + materialTable.FindPrimaryKey(row.MAT_ID).DataRow[MaterialTable.ReturnColName].ToString().Trim();
                if (row.TRT_ID != DBNull.Value)
                    searchColumnValue += " - " + treatmentTable.FindPrimaryKey(row.TRT_ID).DataRow[TreatmentTable.ReturnColName].ToString().Trim();

                // execClassTable is only loaded when the execution-class column exists.
                if (row.EXC_CLS_ID != DBNull.Value && execClassTable != null)
                    searchColumnValue += " - " + execClassTable.FindPrimaryKey(row.EXC_CLS_ID).DataRow[ExecutionClassTable.ReturnColName].ToString().Trim();
                #endregion

                // When the row has no references the title is left as the manager set it.
                if (searchColumnValue != string.Empty)
                    formFindProduitManager.TITLE = searchColumnValue;

                // The chosen key is copied only when the search dialog is closed with OK;
                // cancelling leaves the row unchanged.
                if (formFindProduitManager.ShowDialog() == DialogResult.OK)
                    row.CLEPRODUITS = formFindProduitManager.CLEPRODUITS;
            }
        }

        /// <summary>
        /// Only the profile column's displayed text is changed, through ConvertToUnicode, which
        /// pairs with the ConvertToASCII used when building product queries. Null values are left
        /// as they are.
        /// </summary>
        void dgvCorrespo_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            if (form.dgvCorrespo.Columns[e.ColumnIndex].DataPropertyName == Correspo_Table.ProfilPropertyName)
                if (e.Value != null)
                    e.Value = LiaisonStock_Factory.ConvertToUnicode(e.Value.ToString());
        }

        /// <summary>
        /// Starting the worker here, rather than in the constructor, means FindCleProd begins only
        /// once the form is visible.
        /// </summary>
        void form_Shown(object sender, EventArgs e)
        {
            this.bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Undoes the AddingNew subscription that only Update mode makes in CreateTableColumn.
        /// </summary>
        void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mode == CorrespoMode.Update)
            {
                correspoTable.AddingNew -= new AddingNewEventHandler(correspoTable_AddingNew);
            }
        }
        #endregion

        #region methodes
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            FindCleProd();
        }

        /// <summary>
        /// Called through threading.InvokeMethod from the worker at the start of FindCleProd.
        /// </summary>
        private void ChangeVisible()
        {
            form.dgvCorrespo.EnableWaitAnim = true;
        }
        #endregion
    }
}
