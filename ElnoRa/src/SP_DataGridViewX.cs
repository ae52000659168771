/*
 * Extends the DevComponents grid with column setup from the data source, translated headers, drag
 * start detection, delayed cell tooltips, a loading animation and sorting that keeps the current
 * item. Setting DataSource finds the DataTable behind the source, widens text columns from its
 * schema and titles them through the SP_Traduction lookups for TradContext. Mouse down, move and
 * up share state fields: a press on one of several selected rows keeps the selection until
 * release, a long enough left-button drag raises DragStart, and hovering a cell that implements
 * ICellSupperToolTip shows its tooltip after a one-second timer. A header click records the
 * BindingSource current item, which OnSorted restores after the sort. Static helpers collect rows
 * in error and move a column to the last display position.
 */
using Variables = ValvoNia.UI.Variables;
using Traduction = ValvoNia.Base.Traduction;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Constants;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using System;
using Math = System.Math;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// DevComponents/DataGridViewX qui gère les titres de colonnes, la multi select, la généreration des colonnes en fonction de la source de donnée.
    /// </summary>
    [Description("DataGridView qui implémente des fonctionnalités supplémentaires.")]
    public class SP_DataGridViewX : DataGridViewX
    {
        /// <summary>
        /// Translation context used by SetColonnTitle when DataSource is set; the property setter
        /// keeps it at zero or above.
        /// </summary>
        private int _TradContext;
        /// <summary>
        /// DPI manager taken once in the constructor and used by ScaleCoumnsAndRows.
        /// </summary>
        private DpiManager _dpiMan;
        /// <summary>
        /// Table found behind the current DataSource, or null when the source is of another kind or
        /// columns are not generated automatically; both the width and the title passes read it.
        /// </summary>
        private DataTable _dataTable;
        private bool _overSelection;
        /// <summary>
        /// True from a mouse down on a real cell until the next mouse up; while it is set and
        /// OverSelection is off, mouse moves go to drag detection instead of the base grid.
        /// </summary>
        private bool _clickInnerContent;
        /// <summary>
        /// Set once the drag threshold is crossed, so DragStart is raised only once per press;
        /// reset on each mouse down.
        /// </summary>
        private bool _isDraging;
        private WaitAnim _waitAnim;
        private bool _enableWait;
        /// <summary>
        /// Tooltip waiting for the timer or already shown; HideToolTip and OnMouseMove compare
        /// against it and clear it.
        /// </summary>
        private ICellSupperToolTip _oldTootItip;
        private Timer _TooItipAnimTimer;
        /// <summary>
        /// BindingSource current item saved on a left header click, so OnSorted can move back to it
        /// after the rows are reordered.
        /// </summary>
        private object _oldCurrent;
        private bool _isSorting;
        /// <summary>
        /// Marks a press on a row that belongs to a selection of more than one row, whose base
        /// mouse-down handling is deferred to OnMouseUp.
        /// </summary>
        private bool _hasMouseDownMultipleSelectedRows;

        /// <summary>
        /// Représente le context de traduction de la datagridview.
        /// </summary>
        [Browsable(false)]
        public int TradContext
        {
            get
            {
                return _TradContext;
            }
            set
            {
                // Negative contexts are rejected here, matching the check in SetColonnTitle.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                _TradContext = value;
            }
        }

        [Category("SelbeRel")]
        [Description("Source de donnnée de la DataGridView.")]
        public new object DataSource
        {
            get
            {
                return base.DataSource;
            }
            set
            {
                // The base binding is set first, then the table behind the source is found to size
                // and title the generated columns. A source of any other kind leaves _dataTable
                // null.
                base.DataSource = value;

                // Width and title handling only happen for generated columns; with
                // AutoGenerateColumns off, _dataTable keeps whatever value it had before.
                if (AutoGenerateColumns)
                {
                    _dataTable = null;
                    if (base.DataSource is DataTable)
                    {
                        _dataTable = (DataTable)base.DataSource;
                    }
                    else if (base.DataSource is GridTable)
                    {
                        _dataTable = ((GridTable)base.DataSource).GetDataTable();
                    }
                    else if (base.DataSource is DataView)
                    {
                        _dataTable = ((DataView)base.DataSource).Table;
                    }
                    if (_dataTable != null)
                    {
                        // Layout is suspended so the width changes and header updates for all
                        // columns are applied in one layout pass.
                        SuspendLayout();
                        AutoGenerateColumn();
                        SetColonnTitle(_TradContext);
                        ResumeLayout();
                    }
                }
            }
        }
        [Category("SelbeRel")]
        [Description("Indique si la multi sélection est activé sans relâchement du clic souris.")]
        public bool OverSelection
        {
            get
            {
                return _overSelection;
            }
            set
            {
                _overSelection = value;
            }
        }
        [Category("SelbeRel")]
        [Description("Permet d'activer l'animation de chargement.")]
        public bool EnableWaitAnim
        {
            get
            {
                return _enableWait;
            }
            set
            {
                // Showing the wait animation disables the grid and hiding it enables it again, so
                // input is blocked while loading.
                base.Enabled = !value; //if animation is set then grid is disabled.
                _enableWait = value;
                // The animation object exists from the constructor until Dispose, so the check
                // only matters after disposal.
                if (_waitAnim != null)
                {
                    _waitAnim.Enabled = _enableWait;
                }
            }
        }
        [Category("SelbeRel")]
        [Description("Indique si un trie est en court.")]
        public bool IsSorting
        {
            get
            {
                // True between a call to one of the Sort overrides and the following OnSorted.
                return _isSorting;
            }
        }
        [Category("SelbeRel")]
        [Description("Permet de générer ou non les colonnes en automatique.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new bool AutoGenerateColumns
        {
            get
            {
                return base.AutoGenerateColumns;
            }
            set
            {
                base.AutoGenerateColumns = value;
            }
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        public SP_DataGridViewX()
        {
            _dpiMan = DpiManager.GetDefault();
            // User painting with double buffering lets OnPaint draw the wait animation over the
            // grid without flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            DoubleBuffered = true;
            _waitAnim = new WaitAnim(this);
            // The timer gives the hover delay before a tooltip appears: OnMouseMove starts it and
            // its Tick shows the pending tooltip.
            _TooItipAnimTimer = new Timer();
            // One second of hovering over the same cell before its tooltip is shown.
            _TooItipAnimTimer.Interval = 1000;
            _TooItipAnimTimer.Tick += new EventHandler(TooItipAnimTimer_Tick);
        }

        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit Avant le Dispose du control.")]
        public event EventHandler BeforeDispose;

        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit lorsque l'utilisateur démarre une séquence de DragAndDrop.")]
        public event DragStartEventHandler DragStart;

        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit lorsque un tooltip est sur le point de s'afficher.")]
        public event BeforeSuperTooltipShowEventHandler BeforeSuperTooltipShow;

        public delegate void DragStartEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Point of the last mouse down, the origin for the drag distance measured in OnMouseMove.
        /// </summary>
        private Point _MouseDowMouseLocation = Point.Empty;
        
        /// <summary>
        /// Génération automatique des colonnes par rapport à la source de donnée.
        /// </summary>
        private void AutoGenerateColumn()
        {
            int maxLenght = 0;
            if (_dataTable != null)
            {
                // Walks the columns the base grid has just generated for the new source; columns
                // whose DataPropertyName is not in the table keep their width before the DPI step.
                foreach (DataGridViewColumn col in Columns)
                {
                    if (_dataTable.Columns[col.DataPropertyName] != null)
                    {
                        // Only text columns are widened from the schema: MaxLength times 7
                        // pixels, capped at 400, and never narrower than the current width. For
                        // example a MaxLength of 10 gives 70 pixels.
                        if (_dataTable.Columns[col.DataPropertyName].DataType == typeof(String))
                        {
                            maxLenght = _dataTable.Columns[col.DataPropertyName].MaxLength * 7;
                            if (maxLenght > 400)
                            {
                                maxLenght = 400;
                            }
                            if (maxLenght > col.Width)
                            {
                                col.Width = maxLenght;
                            }
                        }
                    }
                    // Every column, bound or not, then has its width passed through the default
                    // DPI manager, including widths just taken from the schema.
                    col.Width = ValvoNia.Base.DpiManager.GetDefault().GetX(col.Width);
                }
            }
        }
        /// <summary>
        /// Set les titre des colonnes de la datagridview avec le context passé en paramètre.
        /// </summary>
        /// <param name="context"></param>
        private void SetColonnTitle(int context = 0)
        {
            if (context < 0)
            {
                throw new ArgumentOutOfRangeException("le context de traduction de la grille doit etre sup ou equal à 0");
            }
            if (_dataTable != null)
            {
                string colDescrip;
                foreach (DataGridViewColumn col in Columns)
                {
                    colDescrip = "";
                    // A named table is looked up by table and column name with the given context;
                    // an unnamed table falls back to table names stored in the column's extended
                    // properties.
                    if (_dataTable.TableName != "")
                    {
                        // rajout des descriptions de colonne depuis les table SP_Traduction
                        colDescrip = SP_Traduction.GetDescriptionForTableColonne(_dataTable.TableName, col.DataPropertyName, context);
                        // When the table-level lookup gives nothing, only tables whose name starts
                        // with "SP_" try the lookup by column name alone.
                        if (string.IsNullOrWhiteSpace(colDescrip))
                            {
                            if (_dataTable.TableName.StartsWith("SP_"))
							{
                                colDescrip = SP_Traduction.GetDescriptionForColonne(col.DataPropertyName, context);
                            }
                        }
                    }
                    else
                    {
                        // mm chose mais dans le cas ou la datatable n'a pas de nom
                        if (_dataTable.Columns[col.DataPropertyName] != null)
                        {
                            // This branch calls the two-argument lookup, so the context parameter
                            // is not passed for unnamed tables.
                            if (_dataTable.Columns[col.DataPropertyName].ExtendedProperties.ContainsKey("TableName"))
                            {
                                colDescrip = SP_Traduction.GetDescriptionForTableColonne(_dataTable.Columns[col.DataPropertyName].ExtendedProperties["TableName"].ToString(), col.DataPropertyName);
                                // si dans la table les extended properties ajouté depuis les composants du type SP_RecordContextEditor
                                int i = 0;
                                // Tries "TableNames_0", "TableNames_1" and so on in order until
                                // one gives a description or the next key is missing; for example
                                // with keys up to "TableNames_2", at most three extra lookups are
                                // made.
                                while (colDescrip == "" && _dataTable.Columns[col.DataPropertyName].ExtendedProperties.ContainsKey("TableNames_" + i.ToString()))
                                {
                                    colDescrip = SP_Traduction.GetDescriptionForTableColonne(_dataTable.Columns[col.DataPropertyName].ExtendedProperties["TableNames_" + i.ToString()].ToString(), col.DataPropertyName);
                                    i++;
                                }
                            }
                        }
                    }
                    // A found description is translated into the header; otherwise the header is
                    // changed only when the property name contains "@@", and any other header is
                    // left as the base grid set it.
                    if (colDescrip != "")
                    {
                        col.HeaderText = Traduction.TradWord(colDescrip);
                    }
                    else
                    {
                        int indexSeparateur = col.DataPropertyName.IndexOf("@@");
                        if (indexSeparateur >= 0)
                        {
                            // The position given is five characters after the start of "@@", that
                            // is three characters past the end of the separator.
                            col.HeaderText = Traduction.TradWord(StringFunctions.SP_Substring(col.DataPropertyName, indexSeparateur + 5));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Affiche le Tiilp fourni dans la portée parente.
        /// </summary>
        /// <param name="tip"></param>
        private void ShowTootlip(ICellSupperToolTip tip)
        {
            if (tip == null)
            {
                return;
            }
            // A tooltip without a provider cannot be shown or hidden, so this is treated as a
            // misuse rather than skipped.
            if (tip.Provider == null)
            {
                throw new InvalidOperationException();
            }
            // Subscribers are notified before the provider is asked to show, so they can adjust
            // the tooltip first; with ShowMode off the event is still raised but nothing is shown.
            OnShowTooltip(tip);
            if (tip.Provider.ShowMode)
            {
                tip.Provider.Show();
            }
            _oldTootItip = tip;
        }
        /// <summary>
        /// Gestion avant le show du tooltip.
        /// </summary>
        /// <param name="tip"></param>
        private void OnShowTooltip(ICellSupperToolTip tip)
        {
            if (BeforeSuperTooltipShow != null)
            {
                BeforeSuperTooltipShow(this, tip);
            }
        }
        /// <summary>
        /// Cache le tooltip ouvert. 
        /// </summary>
        private void HideToolTip()
        {
            if (_oldTootItip != null)
            {
                // Hides the tooltip and forgets it, so a pending timer tick finds nothing to show.
                _oldTootItip.Provider.Hide();
                _oldTootItip = null;
            }
        }
        private void TooItipAnimTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so each hover shows the tooltip once, not on every second.
            _TooItipAnimTimer.Stop();

            if (_oldTootItip != null)
            {
                ShowTootlip(_oldTootItip);
            }
        }


        #region override

        /// <summary>
        /// gerer les keys qui serait l'equivalent du clic à 0.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // F3 is routed to the base zero-key handling instead of the normal key handling.
            if (e.KeyCode == Keys.F3)
            {
                return base.ProcessZeroKey(e.KeyData);
            }
            else
            {
                return base.ProcessDataGridViewKey(e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Levée de l'event before dispose
            OnBeforeDispose(this, new EventArgs());

            base.Dispose(disposing);
            if (_waitAnim != null)
            {
                _waitAnim.Dispose();
                _waitAnim = null;
            }
            if (_TooItipAnimTimer != null)
            {
                _TooItipAnimTimer.Stop();
                // The Tick handler is removed before disposing the timer so it cannot call back
                // into a disposed grid.
                _TooItipAnimTimer.Tick -= new EventHandler(TooItipAnimTimer_Tick);
                _TooItipAnimTimer.Dispose();
                _TooItipAnimTimer = null;
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                base.OnKeyDown(e);
            }
            catch
            {
                // to avoid release exceptions when navigating with key board if user press multy key at a time.
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

        }

        /// <summary>
        /// Gestion de la multi sélection s’il y a lieu.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            _hasMouseDownMultipleSelectedRows = false;
            DataGridView.HitTestInfo hit;
            _MouseDowMouseLocation = e.Location;
            _isDraging = false;
            hit = HitTest(e.X, e.Y);
            // A press on a header or outside the cells resets the content flag and goes straight
            // to the base grid.
            if (hit.ColumnIndex == -1 || hit.RowIndex == -1)
            {
                _clickInnerContent = false;
                base.OnMouseDown(e);
            }
            else
            {
                _clickInnerContent = true;
                // Passing this press to the base grid would reduce a selection of several rows to
                // the clicked row, which would lose the rows about to be dragged; the base call is
                // made at mouse up instead.
                if (SelectedRows.Contains(Rows[hit.RowIndex]) && SelectedRows.Count != 1)
                {
                    _hasMouseDownMultipleSelectedRows = true;
                }
                else
                {
                    base.OnMouseDown(e);
                }
            }
            // Any pressed button hides the visible tooltip.
            HideToolTip();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_hasMouseDownMultipleSelectedRows)
            {
                // The deferred mouse down is replayed with the mouse-up arguments, so releasing
                // without dragging selects the clicked row as a normal click would.
                base.OnMouseDown(e);
                _hasMouseDownMultipleSelectedRows = false;
            }
            base.OnMouseUp(e);
            _clickInnerContent = false;
        }

        /// <summary>
        /// gestion de tooTip si le curseur passe dessus.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit;
            ICellSupperToolTip tip;
            double difX;
            double difY;
            // With OverSelection on, moves always reach the base grid, which lets the user extend
            // the selection while the button is held; otherwise moves after a press inside a cell
            // are kept from it.
            if (!_clickInnerContent || _overSelection)
            {
                base.OnMouseMove(e);
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (!_isDraging)
                    {
                        difX = Math.Abs(_MouseDowMouseLocation.X - e.X);
                        difY = Math.Abs(_MouseDowMouseLocation.Y - e.Y);
                        // The drag starts once the pointer is more than 25 pixels from the press
                        // point: moving 15 across and 20 down gives exactly 25 and does not start
                        // it, 20 and 20 gives about 28.3 and does.
                        if (Math.Sqrt(difX * difX + difY * difY) > 25)
                        {
                            _isDraging = true;
                            OnDragStart();
                        }
                    }
                }
            }
            tip = null;
            hit = HitTest(e.X, e.Y);
            // Only a real cell can provide a tooltip; headers and empty space give null, which
            // hides any current tooltip.
            if (hit.RowIndex >= 0)
            {
                if (hit.ColumnIndex >= 0)
                {
                    tip = Rows[hit.RowIndex].Cells[hit.ColumnIndex] as ICellSupperToolTip;
                }
            }
            // Nothing changes while the pointer stays over the same tooltip cell, so the timer is
            // not restarted on every move.
            if (tip != _oldTootItip)
            {
                HideToolTip();
                if (tip != null)
                {
                    _oldTootItip = tip;
                    _TooItipAnimTimer.Start();
                }
            }
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // When the grid becomes visible, both scroll bars are enabled and repainted.
            if (Visible)
            {
                if (this.VerticalScrollBar != null)
                {
                    this.VerticalScrollBar.Enabled = true;
                    this.VerticalScrollBar.Refresh();
                }
                if (this.HorizontalScrollBar != null)
                {
                    this.HorizontalScrollBar.Enabled = true;
                    this.HorizontalScrollBar.Refresh();
                }

            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_waitAnim != null)
            {
                if (_waitAnim.Enabled)
                {
                    // The animation colour follows the application colour scheme, dark blue for
                    // the Sp2025 style and plain blue otherwise.
                    if (Variables.SoftStyle == ValvoNia.UI.Enums.ColorSchemePlm.Sp2025)
                    {
                        _waitAnim.Color = ColorStyle.Sp2025.DarkBlue;
                    }
                    else
                    {
                        _waitAnim.Color = System.Drawing.Color.Blue;
                    }
                }
            }
            // The animation is drawn after the grid itself so it appears on top of the cells.
            _waitAnim.Draw(e.Graphics);
        }

        /// <summary>
        /// Raised from Dispose before any resource is released.
        /// </summary>
        protected virtual void OnBeforeDispose(object sender, EventArgs e)
        {
            if (BeforeDispose != null)
            {
                BeforeDispose(sender, e);
            }
        }

        /// <summary>
        /// Raised from OnMouseMove once per press when the drag threshold is crossed.
        /// </summary>
        protected virtual void OnDragStart()
        {
            if (DragStart != null)
            {
                DragStart(this, new EventArgs());
            }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a BindingSource source keeps its current item across sorts; other sources
                // go straight to the base handling.
                BindingSource bindingSource = DataSource as BindingSource;
                if (bindingSource != null)
                {
                    if (CurrentRow != null)
                    {
                        // The current cell is moved to the clicked column in the current row
                        // before the item is recorded.
                        CurrentCell = CurrentRow.Cells[e.ColumnIndex];
                    }
                    _oldCurrent = bindingSource.Current;
                }
            }
            base.OnColumnHeaderMouseClick(e);
        }

        /// <summary>
        /// Gere la Mec d e la tri
        /// </summary>
        /// <param name="dataGridViewColumn"></param>
        /// <param name="direction"></param>
        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            // The flag is raised before the base sort so handlers called during the sort can read
            // IsSorting.
            _isSorting = true;
            base.Sort(dataGridViewColumn, direction);
        }
        /// <summary>
        /// Gere la Mec d e la tri
        /// </summary>
        /// <param name="comparer"></param>
        public override void Sort(System.Collections.IComparer comparer)
        {
            _isSorting = true;
            base.Sort(comparer);
        }
        protected override void OnSorted(EventArgs e)
        {
            base.OnSorted(e);
            BindingSource bindingSource = DataSource as BindingSource;
            if (bindingSource != null)
            {
                // The position is only moved back when the sort changed the current item and the
                // saved item is still in the list.
                if (_oldCurrent != null && _oldCurrent != bindingSource.Current)
                {
                    // The returned index is a row position in the BindingSource list, not a column
                    // index; -1 means the item is gone and the position stays as the sort left it.
                    int colIndex = bindingSource.IndexOf(_oldCurrent);
                    if (colIndex != -1)
                    {
                        bindingSource.Position = colIndex;
                    }
                }
                // The saved item is cleared so a later sort not started from a header click does
                // not restore a stale item.
                _oldCurrent = null;
            }
            // The flag is cleared after every sort, whatever the kind of source.
            _isSorting = false;
        }
        #endregion
        /// <summary>
        /// Redimentionne les cellules et les lignes en fonction du DPI. 
        /// </summary>
        public void ScaleCoumnsAndRows()
        {
            // Works on the current sizes, so each call scales the header widths, row heights and
            // column widths again.
            RowHeadersWidth = _dpiMan.GetX(RowHeadersWidth);
            // Scaling the row template also sizes rows added later.
            RowTemplate.Height = _dpiMan.GetY(RowTemplate.Height);

            foreach (DataGridViewRow _row in Rows)
            {
                _row.Height = _dpiMan.GetY(_row.Height);
            }
            ColumnHeadersHeight = _dpiMan.GetY(ColumnHeadersHeight);

            foreach (DataGridViewColumn _column in Columns)
            {
                _column.Width = _dpiMan.GetX(_column.Width);
            }
        }

        /// <summary>
        /// Same check without reporting whether saving may go on.
        /// </summary>
        static public List<DataGridViewRow> HaveRowError(DataGridViewX dgv)
        {
            bool canSaveInDeconnected = false;
            return HaveRowError(dgv, out canSaveInDeconnected);
        }

        /// <summary>
        /// Vérifie si une ligne a une erreur est retourne la liste contenant les lignes avec un erreur
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        static public List<DataGridViewRow> HaveRowError(DataGridViewX dgv, out bool canSave)
        {
            bool allerror = false;
            bool blockSave = false;
            IDataErrorInfo di;
            List<DataGridViewRow> res = new List<DataGridViewRow>();
            List<DataGridViewRow> resSave = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // The flags are reset for each row so one row's result does not leak into the
                // next.
                allerror = false;
                blockSave = false;
                di = row.DataBoundItem as IDataErrorInfo;
                if (di == null)
                {
                    // Rows with no IDataErrorInfo item are judged by the error text the grid has
                    // for them.
                    allerror = !String.IsNullOrEmpty(row.GetErrorText(row.Index));
                }
                else
                {
                    allerror = !String.IsNullOrEmpty(di.Error);
                    if (!allerror)
                    {
                        IExpandParentObject iexpand = row.DataBoundItem as IExpandParentObject;
                        // An item whose Expand value matches translated value 980 has its child
                        // items checked as well, and the parent row is marked in error when any
                        // child reports one.
                        if (iexpand != null && iexpand.Expand.ToString() == GlobalValues.GetTradVal(980))
                        {
                            foreach (object item in iexpand.ChildRowBindingList)
                            {
                                IDataErrorInfo child = item as IDataErrorInfo;
                                if (child != null)
                                {
                                    // Checking stops at the first child in error; children before
                                    // it clear the row's error text, so a parent with no child in
                                    // error ends with no text.
                                    allerror = !String.IsNullOrEmpty(child.Error);
                                    if (allerror)
                                    {
                                        row.ErrorText = Traduction.TradWord("Erreur : un ou plusieurs des articles d'un ensemble en erreur.");
                                        break;
                                    }
                                    else
                                    {
                                        row.ErrorText = null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            row.ErrorText = null;
                        }
                    }
                    else
                    {
                        // An item in error blocks saving unless it is a SolveVanDataErrorInfo that
                        // allows saving with errors; errors found only through child items never
                        // block saving.
                        if (di is SolveVanDataErrorInfo && ((SolveVanDataErrorInfo)di).AllowSavingIfError)
                        {
                            blockSave = false;
                        }
                        else
                        {
                            blockSave = true;
                        }
                    }
                }
                if (allerror)
                {
                    res.Add(row);
                    if (blockSave)
                    {
                        resSave.Add(row);
                    }
                }
            }
            // Saving is allowed when no error row blocks it, even if the returned list is not
            // empty.
            canSave = (resSave.Count == 0);
            return res;
        }

        /// <summary>
        /// Met à jour l'index d'affichage de la colonne pour la déplacer en dernière.
        /// </summary>
        /// <param name="movedColumn">Colonne à déplacer en dernière colonne.</param>
        /// <exception cref="ArgumentNullException">Si movedColumn est null.</exception>
        /// <exception cref="ArgumentException">La colonne n'appartient pas à son DataGridView.</exception>
        /// <exception cref="InvalidOperationException">la colonne est non attachée à un DataGridView.</exception>
        public static void MoveColumnLast(DataGridViewColumn movedColumn)
        {
            DataGridViewColumn[] sortedColumns;
            int columnIndex;
            DataGridViewColumn col;
            if (movedColumn == null)
            {
                throw new ArgumentNullException("movedColumn");
            }
            if (movedColumn.DataGridView == null)
            {
                throw new InvalidOperationException("La colonne " + "doit être attaché à un DataGridView");
            }
            DataGridView dataGridView = movedColumn.DataGridView;
            if (!dataGridView.Columns.Contains(movedColumn))
            {
                throw new ArgumentException("movedColumn");
            }

            // Sort the columns by display index.
            sortedColumns = new DataGridViewColumn[dataGridView.Columns.Count];
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                sortedColumns[column.DisplayIndex] = column;
            }


            // Set the move column display index from last position
            int finalDisplayIndex = 0;
            // The other columns keep their display order and are renumbered from 0, leaving the
            // last index for the moved column; for example with A, B, C at 0, 1, 2, moving A gives
            // B 0, C 1 and A 2.
            for (columnIndex = 0; columnIndex < sortedColumns.Length; columnIndex++)
            {
                col = sortedColumns[columnIndex];
                if (col == movedColumn)
                {
                    continue;
                }

                col.DisplayIndex = finalDisplayIndex;
                finalDisplayIndex++;
            }
            movedColumn.DisplayIndex = finalDisplayIndex;
        }
    }
}
