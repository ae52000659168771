/*
 * Shows a grid of profiles with imported values on one side and database values on the other, and
 * collects the names of the rows the user ticks. The dictionary constructor binds the dictionary's
 * values through bsProfileComparison, builds a fixed set of columns with the check box last, and
 * then binds the grid. Cell formatting colours each compared field that is unequal or out of
 * tolerance, and the import and database sides get opposite colours depending on the tick. A space
 * key or mouse-up on the check box column commits the tick by moving focus away and back, and the
 * list-changed handler can untick some category mismatches. Panels over the two halves follow
 * resizing and horizontal scrolling, and OK copies the ticked names into SelectedProfiles before
 * closing.
 */
using DevComponents.DotNetBar.Rendering;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Profile;
using ValvoNia.UI;
using Jalvavel.Processes.Plm.Import;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Import
{
    /// <summary>
    /// Manager of the FormProfileComparison dialog; Form, Close and the HandleEvents/UnhandleEvents
    /// pair come from the base manager and are extended here.
    /// </summary>
    public sealed class FormProfileComparisonManager : FormBaseDialogManager<FormProfileComparison>
    {
        /// <summary>
        /// Width in pixels of each dimension column, A through R1, on both sides.
        /// </summary>
        private const int ColumnWidth = 50;
        /// <summary>
        /// Width of the category and unit columns on both sides.
        /// </summary>
        private const int WideColumnWidth = 60;

        /// <summary>
        /// Names (PRF_NAM) of the ticked rows, in list order. Only ButtonOk_Click assigns it, so it
        /// is an empty list until OK is clicked and should be read after the dialog closes.
        /// </summary>
        public List<string> SelectedProfiles => _SelectedProfiles;
        private List<string> _SelectedProfiles = new List<string>();

        /// <summary>
        /// Sets up no columns and no binding; only the dictionary constructor does that.
        /// </summary>
        public FormProfileComparisonManager()
        {

        }

        // Constructor with a Dictionary
        public FormProfileComparisonManager(Dictionary<string, Processes.Plm.Import.ImportManager.ProfileComparison> dico)
        {
            // The dictionary keys are not used. Rows follow the order of dico.Values, and
            // ButtonOk_Click later casts DataSource back to the List built here.
            Form.bsProfileComparison.DataSource = dico.Values.ToList();

            // The user cannot add, delete or resize rows, so the row set is exactly the comparison
            // list.
            Form.dgvProfileComparison.AllowUserToAddRows = false;
            Form.dgvProfileComparison.AllowUserToDeleteRows = false;
            Form.dgvProfileComparison.AllowUserToResizeRows = false;
            // Set to false so binding does not append one column per property; only the columns
            // InitDgv adds appear, matched by DataPropertyName.
            Form.dgvProfileComparison.AutoGenerateColumns = false;
            Form.dgvProfileComparison.RowHeadersVisible = false;

            // Columns are added before the DataSource is set, so the binding fills these columns
            // by their DataPropertyName.
            InitDgv();

            Form.dgvProfileComparison.DataSource = Form.bsProfileComparison;
        }

        /// <summary>
        /// Attaches the button, grid, binding source and form handlers after the base class
        /// attaches its own.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += ButtonOk_Click;
            Form.dgvProfileComparison.CellFormatting += dgvProfileComparison_CellFormatting;
            Form.dgvProfileComparison.Scroll += dgvProfileComparison_Scroll;
            // Space and mouse-up both go to CheckRow, which only acts when the current cell is in
            // the check box column.
            Form.dgvProfileComparison.KeyUp += Form_KeyUp;
            // Form_MouseHover is attached to MouseUp, so it runs when a mouse button is released
            // on the grid.
            Form.dgvProfileComparison.MouseUp += Form_MouseHover;
            // Allows a tick to be reverted right after it reaches the item; see
            // BsProfileComparison_ListChanged.
            Form.bsProfileComparison.ListChanged += BsProfileComparison_ListChanged;
            Form.Resize += Form_Resize;
        }

        #region --- Privates Methods ---

        
        /// <summary>
        /// On an item change, clears the tick of the binding source's current row if its categories
        /// differ and its database category is C, P, M or S. Example: the import category differs,
        /// the database category is P, and the user ticks the row; Checked goes back to false, so
        /// OK does not return that row. A row with any other database category keeps its tick. The
        /// test uses Current, not the item at e.NewIndex.
        /// </summary>
        private void BsProfileComparison_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Adds, deletes and resets are ignored; only an edit to an existing item is handled.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Current is null when the list is empty, which leaves nothing to check.
                if (Form.bsProfileComparison.Current != null)
                {
                    if (((Processes.Plm.Import.ImportManager.ProfileComparison)Form.bsProfileComparison.Current).Checked)
                    {
                        // When the categories are equal the tick is never reverted, whatever the
                        // database category is.
                        if ((!((Processes.Plm.Import.ImportManager.ProfileComparison)Form.bsProfileComparison.Current).IsEqualPRF_CAT))
                        {
                            // Each test compares the stored string with the enum member's name, so
                            // the database category must match that name exactly, case included.
                            if (
                                ((Processes.Plm.Import.ImportManager.ProfileComparison)Form.bsProfileComparison.Current).DatabasePRF_CAT == (ValvoNia.Base.Enums.Profile_Category.C).ToString()
                                || (((Processes.Plm.Import.ImportManager.ProfileComparison)Form.bsProfileComparison.Current).DatabasePRF_CAT == (ValvoNia.Base.Enums.Profile_Category.P).ToString())
                                || (((Processes.Plm.Import.ImportManager.ProfileComparison)Form.bsProfileComparison.Current).DatabasePRF_CAT == (ValvoNia.Base.Enums.Profile_Category.M).ToString())
                                || (((Processes.Plm.Import.ImportManager.ProfileComparison)Form.bsProfileComparison.Current).DatabasePRF_CAT == (ValvoNia.Base.Enums.Profile_Category.S).ToString()))
                            {
                                ((Processes.Plm.Import.ImportManager.ProfileComparison)Form.bsProfileComparison.Current).Checked = false;
                            }
                        }
                    }
                }

            }

        }


        /// <summary>
        /// Detaches the button, grid and form handlers after the base class detaches its own.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOk.Click -= ButtonOk_Click;
            Form.dgvProfileComparison.CellFormatting -= dgvProfileComparison_CellFormatting;
            Form.dgvProfileComparison.Scroll -= dgvProfileComparison_Scroll;
            Form.dgvProfileComparison.KeyUp -= Form_KeyUp;
            
            Form.dgvProfileComparison.MouseUp -= Form_MouseHover;
            Form.Resize -= Form_Resize;
        }

        /// <summary>
        /// Keeps only the ticked items of the bound list and stores their names. Example: rows X
        /// (ticked), Y and Z (ticked) give SelectedProfiles = [X, Z]. The cast expects the
        /// List&lt;ProfileComparison&gt; that the dictionary constructor assigned.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            List<Processes.Plm.Import.ImportManager.ProfileComparison> listPRF = (Form.bsProfileComparison.DataSource as List<Processes.Plm.Import.ImportManager.ProfileComparison>).Where(d => d.Checked).ToList();

            _SelectedProfiles = listPRF.Select(p => p.PRF_NAM).ToList();

            // The names are stored before Close, so a caller that reads SelectedProfiles after the
            // dialog returns sees the new list.
            Close();
        }
        /// <summary>
        /// Only the space bar, which toggles a check box cell in a DataGridView, triggers the focus
        /// move.
        /// </summary>
        private void Form_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                CheckRow();
            }
        }
        /// <summary>
        /// Runs on every mouse-button release over the grid; clicks outside the check box column
        /// are filtered out in CheckRow.
        /// </summary>
        private void Form_MouseHover(object sender, MouseEventArgs e)
        {

            CheckRow();
        }

        /// <summary>
        /// When the current cell is in the last (check box) column, queues a move to the
        /// next-to-last column and straight back. Leaving the cell ends its edit, so the toggled
        /// tick is committed to the bound item, and moving back returns focus to where the user
        /// clicked. BeginInvoke runs this after the current key or mouse event has finished, so the
        /// toggle itself has already happened.
        /// </summary>
        private void CheckRow()
        {
            // ColumnCount - 1 is the check box column because InitDgv adds it last, at index 25 of
            // 26.
            if ((Form.dgvProfileComparison.CurrentCell != null) && Form.dgvProfileComparison.CurrentCell.ColumnIndex == Form.dgvProfileComparison.ColumnCount - 1)
            {
                Form.BeginInvoke(new Action(() =>
                {
                    // Any exception from the two moves is discarded, and the tick handling ends
                    // there.
                    try
                    {

                        // Déplace le focus vers une cellule à l'avant dernière colonne
                        Form.dgvProfileComparison.CurrentCell = Form.dgvProfileComparison.CurrentRow.Cells[Form.dgvProfileComparison.ColumnCount - 2];

                        // Déplace le focus vers une cellule à la dernière colonne
                        Form.dgvProfileComparison.CurrentCell = Form.dgvProfileComparison.CurrentRow.Cells[Form.dgvProfileComparison.ColumnCount - 1];
                    }
                    catch (Exception)
                    {
                    }
                }));

            }

        }

        /// <summary>
        /// Colours each cell as it is formatted. Every column except the check box gets the
        /// renderer's normal row background, and the check box gets the window colour. A compared
        /// field that is unequal or out of tolerance then overrides that background. Database cells
        /// turn green when the row is ticked and red when it is not, while the matching import
        /// cells use the opposite pair. Example: DatabasePRF_A is out of tolerance and the row is
        /// ticked, so the database A cell is green and the import A cell is red.
        /// </summary>
        private void dgvProfileComparison_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            // Skips header cells (row -1) and rows that have no bound item.
            if (e.RowIndex >= 0 && Form.dgvProfileComparison.Rows[e.RowIndex].DataBoundItem != null)
            {
                var ent = Form.dgvProfileComparison.Rows[e.RowIndex].DataBoundItem as Processes.Plm.Import.ImportManager.ProfileComparison;
                if (ent != null && e.ColumnIndex >= 0)
                {
                    if (e.ColumnIndex != Form.dgvProfileComparison.ColumnCount - 1)
                    {
                        // The cast requires GlobalManager.Renderer to be an Office2007Renderer;
                        // any other renderer type makes it throw.
                        e.CellStyle.BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start;
                    }
                    else
                    {
                        e.CellStyle.BackColor = SystemColors.Window;
                    }


                    // Columns are identified by DataPropertyName, so the checks below follow the
                    // bound property rather than the column position.
                    string field = Form.dgvProfileComparison.Columns[e.ColumnIndex].DataPropertyName;
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_CAT))
                    {
                        // The tooltip is stored on the cell, so it is cleared first; otherwise
                        // text from an earlier out-of-tolerance state would remain.
                        Form.dgvProfileComparison.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = string.Empty;
                        if (!ent.IsIntoToleranceOther)
                        {
                           Form.dgvProfileComparison.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = ent.GetDiffOther();
                        }
                    }

                    // The category cell is coloured by either of two flags: a category mismatch or
                    // an out-of-tolerance "other" value.
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_CAT))
                    {
                        if (!ent.IsEqualPRF_CAT || !ent.IsIntoToleranceOther)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    // The unit has only an equality flag; the dimensions below use tolerance flags
                    // instead.
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_UNIT))
                    {
                        if (!ent.IsEqualPRF_UNIT)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    // A through R1 each follow this rule with their own IsIntoTolerance flag; a
                    // cell within tolerance keeps the base background.
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_A))
                    {
                        if (!ent.IsIntoTolerancePRF_A)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_B))
                    {
                        if (!ent.IsIntoTolerancePRF_B)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_C))
                    {
                        if (!ent.IsIntoTolerancePRF_C)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_E))
                    {
                        if (!ent.IsIntoTolerancePRF_E)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_H))
                    {
                        if (!ent.IsIntoTolerancePRF_H)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_R))
                    {
                        if (!ent.IsIntoTolerancePRF_R)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_B1))
                    {
                        if (!ent.IsIntoTolerancePRF_B1)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_C1))
                    {
                        if (!ent.IsIntoTolerancePRF_C1)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_E1))
                    {
                        if (!ent.IsIntoTolerancePRF_E1)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_R1))
                    {
                        if (!ent.IsIntoTolerancePRF_R1)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Green : Color.Red;
                        }
                    }
                    // Colonnes mettant en exergue d'éventuelles anomalies pour l'import
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_CAT))
                    {
                        // Uses the same two flags as the database category cell with the colours
                        // swapped, so a ticked mismatch shows red here and green on the database
                        // side.
                        if (!ent.IsEqualPRF_CAT || !ent.IsIntoToleranceOther)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    // Mirrors DatabasePRF_UNIT with the colours swapped.
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_UNIT))
                    {
                        if (!ent.IsEqualPRF_UNIT)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    // Each import dimension cell below mirrors its database twin: red when the row
                    // is ticked, green when it is not.
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_A))
                    {
                        if (!ent.IsIntoTolerancePRF_A)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_B))
                    {
                        if (!ent.IsIntoTolerancePRF_B)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_C))
                    {
                        if (!ent.IsIntoTolerancePRF_C)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_E))
                    {
                        if (!ent.IsIntoTolerancePRF_E)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_H))
                    {
                        if (!ent.IsIntoTolerancePRF_H)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_R))
                    {
                        if (!ent.IsIntoTolerancePRF_R)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_B1))
                    {
                        if (!ent.IsIntoTolerancePRF_B1)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_C1))
                    {
                        if (!ent.IsIntoTolerancePRF_C1)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_E1))
                    {
                        if (!ent.IsIntoTolerancePRF_E1)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }
                    if (field == nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_R1))
                    {
                        if (!ent.IsIntoTolerancePRF_R1)
                        {
                            e.CellStyle.BackColor = ent.Checked ? Color.Red : Color.Green;
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Builds 26 columns in a fixed order: the profile name, then 12 import columns (category,
        /// unit, A, B, C, E, H, R, B1, C1, E1, R1), the same 12 for the database, and the check box
        /// last. CheckRow and the formatting background depend on the check box being last, and
        /// AdjustPnlSizeAndLoc depends on the name column being first.
        /// </summary>
        private void InitDgv()
        {
            // The name column is 120 pixels wide, and its width sets where the import panel
            // starts.
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.PRF_NAM), Traduction.TradWord("Profilé"), 120));

            Form.dgvProfileComparison.Columns.Add(GetCategoryColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_CAT), WideColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumnForDlibInfo(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_UNIT), WideColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_A), "A", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_B), "B", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_C), "C", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_E), "E", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_H), "H", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_R), "R", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_B1), "B1", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_C1), "C1", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_E1), "E1", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.ImportPRF_R1), "R1", ColumnWidth));

            Form.dgvProfileComparison.Columns.Add(GetCategoryColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_CAT), WideColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumnForDlibInfo(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_UNIT), WideColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_A), "A", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_B), "B", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_C), "C", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_E), "E", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_H), "H", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_R), "R", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_B1), "B1", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_C1), "C1", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_E1), "E1", ColumnWidth));
            Form.dgvProfileComparison.Columns.Add(GetColumn(nameof(Processes.Plm.Import.ImportManager.ProfileComparison.DatabasePRF_R1), "R1", ColumnWidth));

            // Unlike every other column, this one is not marked ReadOnly, so the tick is the only
            // value the user can change.
            DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
            check.DataPropertyName = nameof(Processes.Plm.Import.ImportManager.ProfileComparison.Checked);
            check.HeaderText = Traduction.TradWord("Intégrer");
            check.Name = nameof(Processes.Plm.Import.ImportManager.ProfileComparison.Checked);
            check.Width = 30;

            Form.dgvProfileComparison.Columns.Add(check);
            // Places the panels for an unscrolled grid once all column widths are set.
            AdjustPnlSizeAndLoc(0);

        }


        /// <summary>
        /// Places the panels again with offset 0, as for an unscrolled grid.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            AdjustPnlSizeAndLoc(0);
        }

        /// <summary>
        /// Places the import panel after the name column and the database panel 5 pixels after it,
        /// both 616 pixels wide. Example: name column 120, grid Left 10, offset 0 gives import Left
        /// = 120 + 10 + 2 = 132 and database Left = 616 + 132 + 5 = 753. With offset 40 both move
        /// left by 40, to 92 and 713.
        /// </summary>
        private void AdjustPnlSizeAndLoc(int offset)
        {

            Form.pnlImport.Left = Form.dgvProfileComparison.Columns[0].Width + Form.dgvProfileComparison.Left + 2 - offset;
            Form.pnlImport.Width = 616;
            Form.pnlDatabase.Left = Form.pnlImport.Width + Form.pnlImport.Left + 5;
            Form.pnlDatabase.Width = Form.pnlImport.Width;
        }

        /// <summary>
        /// Only horizontal scrolls move the panels; the new scroll value is passed as the offset so
        /// the panels shift with the columns. Vertical scrolls are ignored.
        /// </summary>
        private void dgvProfileComparison_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                AdjustPnlSizeAndLoc(e.NewValue);
            }
        }

        /// <summary>
        /// Builds a read-only text column whose Name equals its DataPropertyName, so the column
        /// name and the bound property stay the same.
        /// </summary>
        private DataGridViewTextBoxColumn GetColumn(string dataPropertyName, string headerText, int width)
        {
            return new DataGridViewTextBoxColumn { DataPropertyName = dataPropertyName, HeaderText = headerText, Name = dataPropertyName, Width = width, ReadOnly = true };
        }

        /// <summary>
        /// Same settings as GetColumn, but builds an SPProfileCategoryColumn with the translated
        /// "Category" header.
        /// </summary>
        private DataGridViewColumn GetCategoryColumn(string dataPropertyName, int width)
        {
            return new SPProfileCategoryColumn { DataPropertyName = dataPropertyName, HeaderText = Traduction.TradWord("Category"), Name = dataPropertyName, Width = width, ReadOnly = true };
        }

        /// <summary>
        /// Builds a read-only text column with the translated "Unit" header; it is used for both
        /// unit columns.
        /// </summary>
        private DataGridViewColumn GetColumnForDlibInfo(string dataPropertyName, int width)
        {
            return new DataGridViewTextBoxColumn { DataPropertyName = dataPropertyName, HeaderText = Traduction.TradWord("Unit"), Name = dataPropertyName, Width = width, ReadOnly = true };
        }
        #endregion


    }
}
