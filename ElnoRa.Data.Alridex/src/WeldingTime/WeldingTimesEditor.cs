/*
 * Edits a table of welding times in which each column is a thickness and each row is a length,
 * with values held in a WeldingTimeList. The two input fields add thicknesses and lengths to the
 * list, and their delete buttons remove the ones whose columns or rows are selected. Each
 * structural change raises a list event that calls Reload, which rebuilds the grid's columns, rows
 * and cell times from the list. Cell edits go back to the list through CellValueChanged, and copy
 * requests from the grid go to the list's Copy. Reload detaches the grid's CellValueChanged and
 * SelectionChanged handlers while it fills cells, so its own writes are not sent back to the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ElnoRa;

namespace ElnoRa.Data.Alridex.WeldingTime
{
    [ToolboxBitmap(typeof(DevComponents.DotNetBar.ButtonX))]
    public class WeldingTimesEditor : SpUserControl
    {
        #region Membres

        /// <summary>
        /// Starts as an empty list so that the constructor's CheckList has something to subscribe
        /// to. LoadList replaces it only while this field is not null.
        /// </summary>
        WeldingTimeList mWeldingTimeList = new WeldingTimeList();

        /// <summary>
        /// Used in Reload to scale the 150-pixel column width to the screen DPI.
        /// </summary>
        DpiManager mDpiManager;

        #endregion


        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public WeldingTimesEditor()
        {
            // InitializeComponent must run before ReadRequiredParameters, which sets units on the
            // input controls it creates. ResetInputControlsState comes last so the length input
            // starts disabled.
            mDpiManager = DpiManager.GetDefault();
            InitializeComponent();
            ReadRequiredParameters();
            ResetInputControlsState();
        }

        #endregion


        #region Propriétés

        private bool mCopyAllowed;

        /// <summary>
        /// Obtient ou définit si la copie de cellule est autorisée
        /// </summary>
        [Category("SelbeRel"), Browsable(true), DefaultValue(false), Description("Indique si la copie de cellule est autorisée.")]
        public bool CopyAllowed
        {
            get { return mCopyAllowed; }
            set
            {
                mCopyAllowed = value;
                // Forwarded to the grid, which raises CopyRequired when a copy is made.
                mDGV.CopyAllowed = value;
            }
        }

        private bool mShowInputControls = true;

        /// <summary>
        /// Obtient ou définit si les contrôles de saisie sont visible
        /// </summary>
        [Category("SelbeRel"), Browsable(true), DefaultValue(true), Description("Indique si les contrôles de saisie sont visibles.")]
        public bool ShowInputControls
        {
            get { return mShowInputControls; }
            set
            {
                mShowInputControls = value;
                // panel1 holds both the length and the thickness inputs.
                panel1.Visible = mShowInputControls;
            }
        }

        #endregion


        #region Variables privées

        /// <summary>
        /// Formats thickness column headers and supplies the unit label for row headers. It is set
        /// up in ReadRequiredParameters as a length with two decimals and a point separator.
        /// </summary>
        UnitConverter mUnit;

        #endregion


        #region Méthodes privées

        /// <summary>
        /// Gives both inputs the unit from Param.Unite, zeroes them, configures mUnit, hides the
        /// check-all buttons and subscribes to the initial list.
        /// </summary>
        private void ReadRequiredParameters()
        {
            mTxtX.SP_Unite = Param.Unite;
            txtL.SP_Unite = Param.Unite;
            mTxtX.SP_Val = 0;
            txtL.SP_Val = 0;
            mUnit = new UnitConverter();
            mUnit.SP_Unite = Param.Unite;
            mUnit.SP_Type = MeasurementType.Length;
            mUnit.SP_Nb_Decimale = 2;
            mUnit.SP_separation_decimale = DecimalSeparator.Point;
            btnCheckAll.Visible = false;
            CheckList();
        }

        /// <summary>
        /// The length input stays disabled until a thickness is added or Reload finds lengths. Any
        /// exception here is swallowed.
        /// </summary>
        private void ResetInputControlsState()
        {
            try
            {
                txtL.Enabled = false;
                mTxtX.DeleteButtonEnabled = false;
                txtL.DeleteButtonEnabled = false;
            }
            catch { }
        }

        /// <summary>
        /// Must be paired with UnCheckList. Subscribing twice to the same list would make each list
        /// event run Reload twice.
        /// </summary>
        private void CheckList()
        {
            if (mWeldingTimeList != null)
            {
                mWeldingTimeList.LengthAdded += new MeasureEventHandler(mWeldingTimeL_LengthAdded);
                mWeldingTimeList.LengthDeleted += new MeasureEventHandler(mWeldingTimeL_LengthDeleted);
                mWeldingTimeList.ThicknessAdded += new MeasureEventHandler(mWeldingTimeL_ThicknessAdded);
                mWeldingTimeList.ThicknessDeleted += new MeasureEventHandler(mWeldingTimeL_ThicknessDeleted);
                mWeldingTimeList.AfterCopy += new WeldingTimeCopyEventHandler(mWeldingTimeList_AfterCopy);
            }
        }

        /// <summary>
        /// Removing with a new delegate works because delegates compare equal when they have the
        /// same target and method.
        /// </summary>
        private void UnCheckList()
        {
            if (mWeldingTimeList != null)
            {
                mWeldingTimeList.LengthAdded -= new MeasureEventHandler(mWeldingTimeL_LengthAdded);
                mWeldingTimeList.LengthDeleted -= new MeasureEventHandler(mWeldingTimeL_LengthDeleted);
                mWeldingTimeList.ThicknessAdded -= new MeasureEventHandler(mWeldingTimeL_ThicknessAdded);
                mWeldingTimeList.ThicknessDeleted -= new MeasureEventHandler(mWeldingTimeL_ThicknessDeleted);
                mWeldingTimeList.AfterCopy -= new WeldingTimeCopyEventHandler(mWeldingTimeList_AfterCopy);
            }
        }

        /// <summary>
        /// Maps the target thickness and length to a grid column and row, then reapplies that
        /// cell's current value (0 if not numeric) through SetSelection.
        /// </summary>
        private void mWeldingTimeList_AfterCopy(object sender, double copyFrom_Thickness, double copyFrom_Length, double copyTo_Thickness, double copyTo_Length)
        {
            int rowIndex = mDGV.GetLengthIndex(copyTo_Length);
            int colIndex;
            mDGV.SetSelection(rowIndex, colIndex = mDGV.GetThicknessIndex(copyTo_Thickness), mDGV.Rows[rowIndex].Cells[colIndex].Value.ToDouble(0));
        }

        /// <summary>
        /// Each of the four structural events rebuilds the whole grid.
        /// </summary>
        private void mWeldingTimeL_ThicknessDeleted(object sender, double thickness)
        {
            Reload();
        }

        private void mWeldingTimeL_ThicknessAdded(object sender, double thickness)
        {
            Reload();
        }

        private void mWeldingTimeL_LengthDeleted(object sender, double length)
        {
            Reload();
        }

        private void mWeldingTimeL_LengthAdded(object sender, double length)
        {
            Reload();
        }

        /// <summary>
        /// Values of zero or less are ignored. After the first thickness, lengths can be entered.
        /// The input is cleared for the next value.
        /// </summary>
        private void mBtnAddX_AddButtonClick(object sender, EventArgs e)
        {
            if (mWeldingTimeList != null && mTxtX.SP_Val > 0)
            {
                mWeldingTimeList.AddThickness(mTxtX.SP_Val);
                if (txtL.Enabled == false)
                    txtL.Enabled = true;
                mTxtX.Reset();
            }
        }

        /// <summary>
        /// Mirrors the thickness handler: only positive lengths are added.
        /// </summary>
        private void mBtnAddL_AddButtonClick(object sender, EventArgs e)
        {
            if (mWeldingTimeList != null && txtL.SP_Val > 0)
            {
                mWeldingTimeList.AddLength(txtL.SP_Val);
                if (mTxtX.Enabled == false)
                    mTxtX.Enabled = true;
                // The length input is reset here, so the typed thickness stays in mTxtX.
                txtL.Reset();
            }
        }

        /// <summary>
        /// With every cell selected, all data is cleared instead. Otherwise each removal fires
        /// ThicknessDeleted, and Reload rebuilds the columns in list order. Deleting from the
        /// highest index down keeps lower indices valid: with columns 1 and 3 selected, column 3
        /// goes first, and column 1 still maps to the same thickness after the rebuild.
        /// </summary>
        private void mBtnDeleteX_DeleteButtonClick(object sender, EventArgs e)
        {
            if (mDGV.AreAllCellsSelected(false))
            {
                Clear();
                return;
            }
            if (mWeldingTimeList != null && mDGV.SelectedColumns.Count > 0)
                foreach (int colToDelete in mDGV.SelectedColumns.Cast<DataGridViewColumn>().Select(c => c.Index).ToList().OrderByDescending(i => i))
                    mWeldingTimeList.RemoveThickness(mDGV.GetThickness(colToDelete));
        }

        /// <summary>
        /// Same rules as thickness deletion, applied to selected rows and lengths, again from the
        /// highest index down.
        /// </summary>
        private void mBtnDeleteL_DeleteButtonClick(object sender, EventArgs e)
        {
            if (mDGV.AreAllCellsSelected(false))
            {
                Clear();
                return;
            }
            if (mWeldingTimeList != null && mDGV.SelectedRows.Count > 0)
                foreach (int rowToDelete in mDGV.SelectedRows.Cast<DataGridViewRow>().Select(c => c.Index).ToList().OrderByDescending(i => i))
                    mWeldingTimeList.RemoveLength(mDGV.GetLength(rowToDelete));
        }

        /// <summary>
        /// Writes 1 into every selected cell through SetSelection. These buttons are hidden by
        /// ReadRequiredParameters.
        /// </summary>
        private void btnCheckAll_CheckAllButtonClick(object sender, EventArgs e)
        {
            foreach (DataGridViewCell cell in mDGV.SelectedCells)
                mDGV.SetSelection(cell.RowIndex, cell.ColumnIndex, 1);
        }

        /// <summary>
        /// Writes 0 into every selected cell.
        /// </summary>
        private void btnCheckAll_UncheckAllButtonClick(object sender, EventArgs e)
        {
            foreach (DataGridViewCell cell in mDGV.SelectedCells)
                mDGV.SetSelection(cell.RowIndex, cell.ColumnIndex, 0);
        }

        /// <summary>
        /// The grid only raises the request. The list performs the copy and then raises AfterCopy.
        /// </summary>
        private void mDGV_CopyRequired(object sender, double copyFrom_Thickness, double copyFrom_Length, double copyTo_Thickness, double copyTo_Length)
        {
            if (mWeldingTimeList != null)
                mWeldingTimeList.Copy(copyFrom_Thickness, copyFrom_Length, copyTo_Thickness, copyTo_Length);
        }

        /// <summary>
        /// The row gives the length and the column gives the thickness. A cell value that cannot be
        /// read as a number counts as 0, so it removes the entry.
        /// </summary>
        private void mDGV_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (mWeldingTimeList != null)
            {
                double sLength = mDGV.GetLength(e.RowIndex);
                double sThickness;
                double valueOfTime;
                valueOfTime = mDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToDouble(0);
                sThickness = mDGV.GetThickness(e.ColumnIndex);
                if (valueOfTime > 0)
                    //L'utilisateur a ajouté une nouvelle valeur de temps non nulle
                    mWeldingTimeList.AddSelection(sThickness, sLength, valueOfTime);
                else
                    //L'utilisateur a effacé un enregistrement
                    mWeldingTimeList.RemoveSelection(sThickness, sLength);
            }
        }

        /// <summary>
        /// Commits the edit as soon as the cell becomes dirty, so CellValueChanged fires at once
        /// rather than when the cell loses focus.
        /// </summary>
        private void mDGV_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            mDGV.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// The check for a column index of -1 or less excludes the top-left header cell. The
        /// clicked column's thickness is loaded into the thickness input.
        /// </summary>
        private void mDGV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0)
                mTxtX.SP_Val = mDGV.GetThickness(e.ColumnIndex);
        }

        /// <summary>
        /// Loads the clicked row's length into the length input.
        /// </summary>
        private void mDGV_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
                txtL.SP_Val = mDGV.GetLength(e.RowIndex);
        }

        /// <summary>
        /// Delete buttons are enabled only for whole selected columns or rows, or when every cell
        /// is selected. An input is cleared when no matching row or column is selected.
        /// </summary>
        private void mDGV_SelectionChanged(object sender, EventArgs e)
        {
            mTxtX.DeleteButtonEnabled = mDGV.SelectedColumns.Count > 0 || mDGV.AreAllCellsSelected(false);
            txtL.DeleteButtonEnabled = mDGV.SelectedRows.Count > 0 || mDGV.AreAllCellsSelected(false);
            if (mDGV.SelectedRows.Count <= 0)
                txtL.Reset();
            if (mDGV.SelectedColumns.Count <= 0)
                mTxtX.Reset();
        }


        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Puts focus on the thickness input when the control loads.
            ActiveControl = mTxtX;
        }

        #region Méthodes publiques

        /// <summary>
        /// Empties the list and the grid, then disables the length input again.
        /// </summary>
        public void Clear()
        {
            if (mWeldingTimeList != null)
                mWeldingTimeList.Clear();
            mDGV.Clear();
            ResetInputControlsState();
        }

        /// <summary>
        /// Unsubscribes from the old list, subscribes to the new one, and rebuilds. Passing null
        /// leaves the field null, and after that later calls do nothing.
        /// </summary>
        public void LoadList(WeldingTimeList weldingTimeList)
        {
            if (mWeldingTimeList != null)
            {
                UnCheckList();
                mWeldingTimeList = weldingTimeList;
                CheckList();
                Reload();
            }
        }

        /// <summary>
        /// Remembers the current cell so that it can be restored after the rebuild.
        /// </summary>
        public void Reload()
        {
            Point cell = mDGV.CurrentCellAddress;
            try
            {
                // Detached so that Clear and SetSelection do not write back to the list or reset
                // the inputs.
                mDGV.CellValueChanged -= new DataGridViewCellEventHandler(mDGV_CellValueChanged);
                mDGV.SelectionChanged -= new EventHandler(mDGV_SelectionChanged);
                mDGV.Clear();
                // No columns or rows are built when the list has no thicknesses, and rows are
                // added only once columns exist.
                if (mWeldingTimeList != null && mWeldingTimeList.Thicknesses.Count > 0)
                {
                    foreach (double t in mWeldingTimeList.Thicknesses)
                    {
                        LongTimeSpanEditColumn mColumn = new LongTimeSpanEditColumn();
                        mColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                        mColumn.EditSecond = true;
                        mColumn.CellValueType = ValueType.TimeSpan;
                        mColumn.Width = mDpiManager.GetX(150);
                        mColumn.Lt1sShowEmpty = true;
                        // The header text is formatted by mUnit. The Tag keeps the raw thickness,
                        // which is read back when the cells are filled.
                        mColumn.HeaderText = mUnit.SetVal(t);
                        mColumn.Tag = t;
                        mDGV.Columns.Add(mColumn);
                    }
                    if (mWeldingTimeList.Lengths.Count > 0)
                    {
                        foreach (double l in mWeldingTimeList.Lengths)
                        {
                            DataGridViewRow mRow = new DataGridViewRow();
                            DataGridViewRowHeaderCell mRowHeaderCell = new DataGridViewRowHeaderCell();
                            // Shows the raw length in current-culture formatting, not mUnit's
                            // two-decimal format, followed by the unit label.
                            mRowHeaderCell.Value = string.Format("{0} {1}", l, mUnit.sLibUnit());
                            mRow.Tag = l;
                            mRow.HeaderCell = mRowHeaderCell;
                            mDGV.Rows.Add(mRow);
                        }
                        // Lengths exist, so the length input is enabled.
                        if (txtL.Enabled == false)
                            txtL.Enabled = true;
                    }
                    // Looks up every thickness and length pair. A null result means no time is
                    // stored, and that cell stays empty.
                    int j = 0;
                    while (j < mDGV.Columns.Count)
                    {
                        double thkCpr = mDGV.Columns[j].Tag.ToDouble(0);
                        for (int i = 0; i < mDGV.Rows.Count; i++)
                        {
                            double currentLength = mDGV.Rows[i].Tag.ToDouble(0);
                            double? timeValue = mWeldingTimeList.GetTimeValue(thkCpr, currentLength);
                            if (timeValue != null)
                            {
                                mDGV.SetSelection(i, j, timeValue.Value);
                                mDGV.UpdateCellValue(j, i);
                            }
                        }
                        j++;
                    }
                    mDGV.RefreshEdit();
                    mDGV.Refresh();
                    // The old address is restored only if it still fits the new grid. If the
                    // current cell was at column 3 and a thickness was deleted, leaving 3 columns,
                    // the restore is skipped.
                    if (cell.X >= 0 && cell.Y >= 0 && cell.X < mDGV.Columns.Count && cell.Y < mDGV.Rows.Count)
                        mDGV.CurrentCell = mDGV.Rows[cell.Y].Cells[cell.X];
                }
            }
            catch
            { }
            finally
            {
                // Runs even when the rebuild throws. The exception is swallowed, so the grid may
                // be left partly built.
                mDGV.CellValueChanged += new DataGridViewCellEventHandler(mDGV_CellValueChanged);
                mDGV.SelectionChanged += new EventHandler(mDGV_SelectionChanged);
            }
        }


        #endregion

        /// <summary>
        /// Disposes the designer container before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private PanelEx panel1;
        private PanelEx panel6;
        private CheckAllButtons btnCheckAll;
        private DgvWeldingTimes mDGV;
        private PanelEx panel5;
        private PanelEx panel4;
        private PanelEx panel2;
        private PanelEx panel3;
        private LabelX labelX1;
        private BizLenInput mTxtX;
        private BindingSource mBindingSource;
        private LabelX labelX2;
        private BizLenInput txtL;

        /// <summary>
        /// Lays out the inputs in a top panel and the grid in a fill panel, with a thickness
        /// caption above the grid and a vertical length caption and check-all buttons to its left.
        /// It also wires up the input and grid event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            components = new System.ComponentModel.Container();
            panel1 = new PanelEx();
            txtL = new BizLenInput();
            mTxtX = new BizLenInput();
            panel6 = new PanelEx();
            panel5 = new PanelEx();
            mDGV = new DgvWeldingTimes();
            panel4 = new PanelEx();
            labelX2 = new LabelX();
            panel2 = new PanelEx();
            panel3 = new PanelEx();
            labelX1 = new LabelX();
            btnCheckAll = new CheckAllButtons();
            mBindingSource = new BindingSource(components);
            panel1.SuspendLayout();
            panel6.SuspendLayout();
            panel5.SuspendLayout();
            ((ISupportInitialize)mDGV).BeginInit();
            panel4.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            ((ISupportInitialize)mBindingSource).BeginInit();
            SuspendLayout();
            panel1.CanvasColor = SystemColors.Control;
            panel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel1.Controls.Add(txtL);
            panel1.Controls.Add(mTxtX);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1030, 30);
            panel1.Style.Alignment = StringAlignment.Center;
            panel1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel1.Style.GradientAngle = 90;
            panel1.TabIndex = 0;
            txtL.BackColor = Color.Transparent;
            txtL.Enabled = false;
            txtL.Label = "Longueur";
            txtL.Location = new Point(52, 2);
            txtL.Margin = new System.Windows.Forms.Padding(0);
            txtL.MinimumSize = new Size(280, 28);
            txtL.Name = "txtL";
            txtL.ShowDeleteButton = true;
            txtL.Size = new Size(290, 28);
            txtL.TabIndex = 0;
            txtL.AddButtonClick += new EventHandler(mBtnAddL_AddButtonClick);
            txtL.DeleteButtonClick += new EventHandler(mBtnDeleteL_DeleteButtonClick);
            mTxtX.BackColor = Color.Transparent;
            mTxtX.Label = "Épaisseur";
            mTxtX.Location = new Point(486, 2);
            mTxtX.Margin = new System.Windows.Forms.Padding(0);
            mTxtX.MinimumSize = new Size(280, 28);
            mTxtX.Name = "mTxtX";
            mTxtX.ShowDeleteButton = true;
            mTxtX.Size = new Size(290, 28);
            mTxtX.TabIndex = 1;
            mTxtX.AddButtonClick += new EventHandler(mBtnAddX_AddButtonClick);
            mTxtX.DeleteButtonClick += new EventHandler(mBtnDeleteX_DeleteButtonClick);
            panel6.CanvasColor = SystemColors.Control;
            panel6.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel6.Controls.Add(panel5);
            panel6.Dock = DockStyle.Fill;
            panel6.Location = new Point(0, 30);
            panel6.Name = "panel6";
            panel6.Size = new Size(1030, 620);
            panel6.Style.Alignment = StringAlignment.Center;
            panel6.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel6.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panel6.Style.Border = eBorderType.SingleLine;
            panel6.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel6.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel6.Style.GradientAngle = 90;
            panel6.TabIndex = 1;
            panel5.CanvasColor = SystemColors.Control;
            panel5.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel5.Controls.Add(mDGV);
            panel5.Controls.Add(panel4);
            panel5.Controls.Add(panel2);
            panel5.Dock = DockStyle.Fill;
            panel5.Location = new Point(0, 0);
            panel5.Name = "panel5";
            panel5.Size = new Size(1030, 620);
            panel5.Style.Alignment = StringAlignment.Center;
            panel5.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel5.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panel5.Style.Border = eBorderType.SingleLine;
            panel5.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel5.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel5.Style.GradientAngle = 90;
            panel5.TabIndex = 0;
            mDGV.AllowDrop = true;
            mDGV.AllowUserToAddRows = false;
            mDGV.AllowUserToDeleteRows = false;
            mDGV.AllowUserToResizeColumns = false;
            mDGV.AllowUserToResizeRows = false;
            mDGV.BackgroundColor = Color.White;
            mDGV.BorderStyle = BorderStyle.None;
            mDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            mDGV.CopyAllowed = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            mDGV.DefaultCellStyle = dataGridViewCellStyle1;
            mDGV.Dock = DockStyle.Fill;
            mDGV.EnableWaitAnim = false;
            mDGV.GridColor = Color.FromArgb(208, 215, 229);
            mDGV.Location = new Point(52, 50);
            mDGV.Margin = new System.Windows.Forms.Padding(0);
            mDGV.Name = "mDGV";
            mDGV.OverSelection = false;
            mDGV.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            mDGV.ShowCellErrors = false;
            mDGV.ShowEditingIcon = false;
            mDGV.ShowRowErrors = false;
            mDGV.Size = new Size(978, 570);
            mDGV.StandardTab = true;
            mDGV.TabIndex = 2;
            mDGV.CopyRequired += new WeldingTimeCopyEventHandler(mDGV_CopyRequired);
            mDGV.CellValueChanged += new DataGridViewCellEventHandler(mDGV_CellValueChanged);
            mDGV.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(mDGV_ColumnHeaderMouseClick);
            mDGV.CurrentCellDirtyStateChanged += new EventHandler(mDGV_CurrentCellDirtyStateChanged);
            mDGV.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(mDGV_RowHeaderMouseClick);
            mDGV.SelectionChanged += new EventHandler(mDGV_SelectionChanged);
            panel4.CanvasColor = SystemColors.Control;
            panel4.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel4.Controls.Add(labelX2);
            panel4.Dock = DockStyle.Top;
            panel4.Font = new Font("Segoe UI", 15.75F);
            panel4.Location = new Point(52, 0);
            panel4.Name = "panel4";
            panel4.Padding = new System.Windows.Forms.Padding(1);
            panel4.Size = new Size(978, 50);
            panel4.Style.Alignment = StringAlignment.Center;
            panel4.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel4.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panel4.Style.Border = eBorderType.SingleLine;
            panel4.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel4.Style.BorderSide = eBorderSide.Right | eBorderSide.Top | eBorderSide.Bottom;
            panel4.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel4.Style.GradientAngle = 90;
            panel4.TabIndex = 0;
            labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            labelX2.Dock = DockStyle.Fill;
            labelX2.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelX2.Location = new Point(1, 1);
            labelX2.Margin = new System.Windows.Forms.Padding(0);
            labelX2.Name = "labelX2";
            labelX2.Size = new Size(976, 48);
            labelX2.TabIndex = 0;
            labelX2.Text = "Épaisseur";
            labelX2.TextAlignment = StringAlignment.Center;
            panel2.CanvasColor = SystemColors.Control;
            panel2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel2.Controls.Add(panel3);
            panel2.Controls.Add(btnCheckAll);
            panel2.Dock = DockStyle.Left;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Padding = new System.Windows.Forms.Padding(1);
            panel2.Size = new Size(52, 620);
            panel2.Style.Alignment = StringAlignment.Center;
            panel2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panel2.Style.Border = eBorderType.SingleLine;
            panel2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel2.Style.GradientAngle = 90;
            panel2.TabIndex = 0;
            panel3.CanvasColor = SystemColors.Control;
            panel3.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel3.Controls.Add(labelX1);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(1, 49);
            panel3.Name = "panel3";
            panel3.Size = new Size(50, 570);
            panel3.Style.Alignment = StringAlignment.Center;
            panel3.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel3.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panel3.Style.Border = eBorderType.SingleLine;
            panel3.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel3.Style.BorderSide = eBorderSide.Top;
            panel3.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel3.Style.GradientAngle = 90;
            panel3.TabIndex = 0;
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Dock = DockStyle.Fill;
            labelX1.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelX1.Location = new Point(0, 0);
            labelX1.Margin = new System.Windows.Forms.Padding(0);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(50, 570);
            labelX1.TabIndex = 0;
            labelX1.Text = "Longueur";
            labelX1.TextAlignment = StringAlignment.Center;
            labelX1.TextOrientation = eOrientation.Vertical;
            labelX1.VerticalTextTopUp = false;
            btnCheckAll.BackColor = Color.Transparent;
            btnCheckAll.Border = eBorderType.None;
            btnCheckAll.Dock = DockStyle.Top;
            btnCheckAll.Location = new Point(1, 1);
            btnCheckAll.Margin = new System.Windows.Forms.Padding(0);
            btnCheckAll.MinimumSize = new Size(30, 45);
            btnCheckAll.Name = "btnCheckAll";
            btnCheckAll.Size = new Size(50, 48);
            btnCheckAll.TabIndex = 1;
            btnCheckAll.CheckAllButtonClick += new EventHandler(btnCheckAll_CheckAllButtonClick);
            btnCheckAll.UncheckAllButtonClick += new EventHandler(btnCheckAll_UncheckAllButtonClick);
            mBindingSource.AllowNew = false;
            Controls.Add(panel6);
            Controls.Add(panel1);
            Name = "WeldingTimesEditor";
            Size = new Size(1030, 650);
            panel1.ResumeLayout(false);
            panel6.ResumeLayout(false);
            panel5.ResumeLayout(false);
            ((ISupportInitialize)mDGV).EndInit();
            panel4.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((ISupportInitialize)mBindingSource).EndInit();
            ResumeLayout(false);
        }
    }
}
