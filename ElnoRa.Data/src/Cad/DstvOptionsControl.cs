/*
 * A Windows Forms panel for editing one DstvOptions object through data binding. The bsOptions
 * binding source holds the options, and the check boxes and the scribing radio panel are bound to
 * its properties in InitializeComponent. The bsListCategories source takes a list from bsOptions
 * and feeds the dgvCategories grid, whose columns are added by code because automatic column
 * generation is off. Replacing DstvOptions swaps the bound object and raises PropertyChanged. The
 * constructor must run InitializeComponent before it copies the panel colours and adds the grid
 * columns, because both need the controls it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv;
using ValvoNia.UI;
using Padding = System.Windows.Forms.Padding;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Cad
{
    /// <summary>
    /// CONTRÔLE DE GESTION DES OPTIONS DE SOLVING DSTV
    /// </summary>
    public class DstvOptionsControl : SpUserControl, INotifyPropertyChanged
    {
        #region PROPRIETES

        // propriétés
        private DstvOptions _dstvOptions;
        /// <summary>
        /// Starts true to match the DefaultValue(true) attribute and the grid, which is visible
        /// after InitializeComponent.
        /// </summary>
        private bool _showProfileCategories = true;

        /// <summary>
        /// Indique si le fond du contrôle est transparent.
        /// </summary>
        [Description("Indique si le fond du contrôle est transparent.")]
        [DefaultValue(false)]
        public bool IsTransparent
        {
            get
            {
                return _isTransparent;
            }
            set
            {
                // Setting the current value again returns at once, so the panel colours are only
                // rewritten on a real change.
                if (_isTransparent == value)
                {
                    return;
                }
                _isTransparent = value;
                if (_isTransparent)
                {
                    // Both gradient colours get zero alpha as well as Color.Transparent, so
                    // neither end of the gradient paints.
                    pnlMain.Style.BackColor1.Alpha = 0;
                    pnlMain.Style.BackColor1.Color = Color.Transparent;
                    pnlMain.Style.BackColor2.Alpha = 0;
                    pnlMain.Style.BackColor2.Color = Color.Transparent;
                }
                else
                {
                    // Restores the colours copied in the constructor, so any colour change made to
                    // pnlMain after construction is lost when transparency is turned off.
                    pnlMain.Style.BackColor1.Alpha = _backColor1.Alpha;
                    pnlMain.Style.BackColor1.Color = _backColor1.Color;
                    pnlMain.Style.BackColor2.Alpha = _backColor2.Alpha;
                    pnlMain.Style.BackColor2.Color = _backColor2.Color;
                }
            }
        }

        /// <summary>
        /// Gets or sets the border sides that are displayed.
        /// </summary>
        [Description("Gets or sets the border sides that are displayed.")]
        [DefaultValue(eBorderSide.All)]
        public eBorderSide BorderSide
        {
            // The border setting lives on pnlMain's style, not on the control itself.
            get { return pnlMain.Style.BorderSide; }
            set { pnlMain.Style.BorderSide = value; }
        }

        /// <summary>
        /// Indique si la grille des catégories de profil est affichée.
        /// </summary>
        [Description("Indique si la grille des catégories de profil est affichée.")]
        [DefaultValue(true)]
        public bool ShowProfileCategories
        {
            get
            {
                return _showProfileCategories;
            }
            set
            {
                // Visible and Enabled are switched together, so a hidden grid also cannot take
                // focus or input.
                if (_showProfileCategories != value)
                {
                    _showProfileCategories = value;
                    grpCategories.Visible = _showProfileCategories;
                    dgvCategories.Visible = _showProfileCategories;

                    grpCategories.Enabled = _showProfileCategories;
                    dgvCategories.Enabled = _showProfileCategories;

                    if (_showProfileCategories)
                    {
                        // Showing the grid sets a fixed 530 by 370 size. It does not restore the
                        // size the control had before.
                        Size = new Size(530, 370);
                    }
                    else
                    {
                        // Hiding the grid shrinks the control to MinimumSize, which
                        // InitializeComponent sets to 270 by 70.
                        Size = MinimumSize;
                    }
                }
            }
        }

        /// <summary>
        /// Get/Set des options de solving DSTV
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DstvOptions DstvOptions
        {
            get { return _dstvOptions; }
            set
            {
                // Assigning the instance already held does nothing and raises no event.
                if (_dstvOptions != value)
                {
                    _dstvOptions = value;
                    // When the value is null, the data source becomes the DstvOptions type. The
                    // bindings keep their property schema but have no item to edit, and the getter
                    // then returns null.
                    if (value != null)
                        bsOptions.DataSource = value;
                    else
                        bsOptions.DataSource = typeof(DstvOptions);
                    InvokePropertyChanged(ai.cfe(16926));
                }
            }
        }
        #endregion

        #region CONSTRUCTEURS
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public DstvOptionsControl()
        {
            // Double buffering reduces flicker when the gradient panel and grid repaint.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // This style is needed before a Color.Transparent background can be accepted.
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();

            // Copies the designer colours into new ColorEx objects, so IsTransparent can restore
            // them after setting alpha to zero.
            _backColor1 = new ColorEx { Color = pnlMain.Style.BackColor1.Color, Alpha = pnlMain.Style.BackColor1.Alpha };
            _backColor2 = new ColorEx { Color = pnlMain.Style.BackColor2.Color, Alpha = pnlMain.Style.BackColor2.Alpha };

            // Writes the field directly instead of using the property, so no PropertyChanged is
            // raised during construction.
            _dstvOptions = new DstvOptions();

            // Replaces the type placeholder that InitializeComponent gave bsOptions with a real
            // instance. This gives the categories list a list to bind to.
            bsOptions.DataSource = _dstvOptions;

            // Needed because the grid has AutoGenerateColumns set to false and would otherwise
            // show no columns.
            InitColumnsCategories();

            if (!DesignMode)
            {
                // The handler is only attached at run time, so the designer never builds list
                // items.
                SetEvent();
            }
        }
        #endregion

        #region EVENEMENTS

        private void SetEvent()
        {
            // Lets the binding source get a ready-made list item when the grid's new row or
            // toolbar adds one.
            bsListCategories.AddingNew += _bsListCategories_AddingNew;
        }

        private void RemoveEvent()
        {
            // Detaches the handler attached in SetEvent. Dispose calls this.
            bsListCategories.AddingNew -= _bsListCategories_AddingNew;
        }

        #region INITIALISATION DU CONTROL

        /// <summary>
        /// Init des colonnes de dgvCategories
        /// </summary>
        private void InitColumnsCategories()
        {
            DataGridViewTextBoxColumn dgvColumn0 = new DataGridViewTextBoxColumn();
            SPProfileCategoryColumn dgvColumn1;

            // 
            // dgvCategories.prefix
            // 
            dgvColumn0.Name = ai.cfe(17407);
            // The DataPropertyName values must match property names on the list items, or the
            // cells stay empty.
            dgvColumn0.DataPropertyName = ai.cfe(17287);
            dgvColumn0.HeaderText = Traduction.TradWord(ai.cfe(17398));
            // Both columns are 188 pixels wide, 376 in total, inside a grid 524 pixels wide.
            dgvColumn0.Width = 188;
            dgvCategories.Columns.Add(dgvColumn0);

            //
            // dgvCategories.category
            //
            dgvColumn1 = new SPProfileCategoryColumn();
            // The second column uses the custom profile-category column type, so the category cell
            // is edited as a category value rather than free text.
            dgvColumn1.Name = ai.cfe(17301);
            dgvColumn1.DataPropertyName = ai.cfe(17368);
            dgvColumn1.HeaderText = Traduction.TradWord(ai.cfe(17293));
            dgvColumn1.Width = 188;

            // Add columns to dgvCategories
            dgvCategories.Columns.Add(dgvColumn1);

            // Sets the same row height that InitializeComponent already set.
            dgvCategories.RowTemplateHeight = 31;
        }
        #endregion


        private void _bsListCategories_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Each new row starts with an empty prefix and the Not_Used category. Because
            // bsListCategories has AllowNew set to true, adding a row takes this object instead of
            // asking the binding source to build one.
            e.NewObject = new PrefixCategoryLink(string.Empty, Profile_Category.Not_Used);
        }

        #endregion

        #region METHODES

        #region INotifyPropertyChanged
        /// <summary>
        /// Evenement INotifyPropertyChanged
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// INotifyPropertyChanged.PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Adds the handler without a lock. It reads the current list, combines it with the
                // new handler, and swaps the result in only if the field is unchanged.
                PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                    // If another thread changed the field since it was read, CompareExchange
                    // returns that newer value. The loop then combines again from it.
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
            remove
            {
                PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    // Removal follows the same retry loop as add. Removing a handler that was
                    // never added leaves the list unchanged.
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
            }
        }

        /// <summary>
        /// Lève l'événement PropertyChanged
        /// </summary>
        /// <param name="propertyName">Le nom de la propritété modifiée</param>
        private void InvokePropertyChanged(string propertyName)
        {
            // With no subscribers the field is null and nothing is raised.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Redéfinition de Dispose
        /// <summary>
        /// Redéfinition de la méthode Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs whether the call comes from Dispose or from finalization.
            RemoveEvent();

            if (disposing)
            {
                if (components != null)
                {
                    // Disposing the container also disposes both binding sources, because they
                    // were constructed with components.
                    components.Dispose();
                }
            }
            // The base class disposes the child controls, including pnlMain and the grid.
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Méthode InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            pnlMain = new PanelEx();
            chkDeleteMarking = new CheckBoxX();
            chkDeletePointing = new CheckBoxX();
            grpCategories = new GroupPanel();
            bsListCategories = new BindingSource(components);
            chkTopFlangeClockwiseRadius = new CheckBoxX();
            chkScribing = new CheckBoxX();
            chkIgnoreChamfers = new CheckBoxX();
            pnlScribing = new RadioButtonPanel();
            rdbScribingKO = new CheckBoxX();
            bsOptions = new BindingSource(components);
            rdbScribingPU = new CheckBoxX();
            dgvCategories = new SP_DataGridView();
            pnlMain.SuspendLayout();
            grpCategories.SuspendLayout();
            ((ISupportInitialize)bsListCategories).BeginInit();
            pnlScribing.SuspendLayout();
            ((ISupportInitialize)bsOptions).BeginInit();
            ((ISupportInitialize)dgvCategories).BeginInit();
            base.SuspendLayout();
            pnlMain.CanvasColor = SystemColors.Control;
            pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlMain.Controls.Add(chkIgnoreChamfers);
            pnlMain.Controls.Add(pnlScribing);
            pnlMain.Controls.Add(chkDeleteMarking);
            pnlMain.Controls.Add(chkDeletePointing);
            pnlMain.Controls.Add(grpCategories);
            pnlMain.Controls.Add(chkTopFlangeClockwiseRadius);
            pnlMain.Controls.Add(chkScribing);
            pnlMain.DisabledBackColor = Color.Empty;
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = ai.cfe(17470);
            pnlMain.Size = new Size(530, 322);
            pnlMain.Style.Alignment = StringAlignment.Center;
            pnlMain.Style.BackColor1.Color = Color.FromArgb(227, 239, 255);
            pnlMain.Style.Border = eBorderType.SingleLine;
            pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlMain.Style.GradientAngle = 90;
            pnlMain.TabIndex = 0;

            chkDeleteMarking.BackgroundStyle.CornerType = eCornerType.Square;
            chkDeleteMarking.DataBindings.Add(new Binding(ai.cfe(16471), bsOptions, ai.cfe(17650), true, DataSourceUpdateMode.OnPropertyChanged));
            chkDeleteMarking.Location = new Point(14, 32);
            chkDeleteMarking.Name = ai.cfe(16572);
            chkDeleteMarking.Size = new Size(256, 23);
            chkDeleteMarking.Style = eDotNetBarStyle.StyleManagerControlled;
            chkDeleteMarking.TabIndex = 1;
            chkDeleteMarking.Text = ai.cfe(16461);
            chkDeletePointing.BackgroundStyle.CornerType = eCornerType.Square;
            chkDeletePointing.DataBindings.Add(new Binding(ai.cfe(16471), bsOptions, ai.cfe(16495), true, DataSourceUpdateMode.OnPropertyChanged));
            chkDeletePointing.Location = new Point(14, 3);
            chkDeletePointing.Name = ai.cfe(16510);
            chkDeletePointing.Size = new Size(256, 23);
            chkDeletePointing.Style = eDotNetBarStyle.StyleManagerControlled;
            chkDeletePointing.TabIndex = 0;
            chkDeletePointing.Text = ai.cfe(16416);
            grpCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grpCategories.BackColor = Color.FromArgb(255, 255, 255);
            grpCategories.CanvasColor = SystemColors.Control;
            grpCategories.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            grpCategories.Controls.Add(dgvCategories);
            grpCategories.DisabledBackColor = Color.Empty;
            grpCategories.DrawTitleBox = false;
            grpCategories.Location = new Point(3, 119);
            grpCategories.Name = ai.cfe(16733);
            grpCategories.Size = new Size(524, 200);
            grpCategories.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            grpCategories.Style.BackColorGradientAngle = 90;
            grpCategories.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            grpCategories.Style.BorderBottomWidth = 1;
            grpCategories.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            grpCategories.Style.BorderLeftWidth = 1;
            grpCategories.Style.BorderRightWidth = 1;
            grpCategories.Style.BorderTop = eStyleBorderType.Solid;
            grpCategories.Style.BorderTopWidth = 1;
            grpCategories.Style.CornerDiameter = 4;
            grpCategories.Style.CornerType = eCornerType.Square;
            grpCategories.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            grpCategories.StyleMouseDown.CornerType = eCornerType.Square;
            grpCategories.StyleMouseOver.CornerType = eCornerType.Square;
            grpCategories.TabIndex = 5;
            grpCategories.Text = ai.cfe(18095);
            bsListCategories.AllowNew = true;
            bsListCategories.DataMember = ai.cfe(18002);
            bsListCategories.DataSource = bsOptions;
            chkTopFlangeClockwiseRadius.BackgroundStyle.CornerType = eCornerType.Square;
            chkTopFlangeClockwiseRadius.DataBindings.Add(new Binding(ai.cfe(16471), bsOptions, ai.cfe(17626), true, DataSourceUpdateMode.OnPropertyChanged));
            chkTopFlangeClockwiseRadius.Location = new Point(14, 62);
            chkTopFlangeClockwiseRadius.Name = ai.cfe(16723);
            chkTopFlangeClockwiseRadius.Size = new Size(251, 22);
            chkTopFlangeClockwiseRadius.Style = eDotNetBarStyle.StyleManagerControlled;
            chkTopFlangeClockwiseRadius.TabIndex = 2;
            chkTopFlangeClockwiseRadius.Text = ai.cfe(16759);
            chkScribing.BackgroundStyle.CornerType = eCornerType.Square;
            chkScribing.DataBindings.Add(new Binding(ai.cfe(16471), bsOptions, ai.cfe(16805), true, DataSourceUpdateMode.OnPropertyChanged));
            chkScribing.Location = new Point(276, 4);
            chkScribing.Name = ai.cfe(16698);
            chkScribing.Size = new Size(251, 22);
            chkScribing.Style = eDotNetBarStyle.StyleManagerControlled;
            chkScribing.TabIndex = 3;
            chkScribing.Text = ai.cfe(16805);

            chkIgnoreChamfers.BackgroundStyle.CornerType = eCornerType.Square;
            chkIgnoreChamfers.DataBindings.Add(new Binding(ai.cfe(16471), bsOptions, ai.cfe(17534), true, DataSourceUpdateMode.OnPropertyChanged));
            chkIgnoreChamfers.Location = new Point(14, 90);
            chkIgnoreChamfers.Name = ai.cfe(17411);
            chkIgnoreChamfers.Size = new Size(256, 23);
            chkIgnoreChamfers.Style = eDotNetBarStyle.StyleManagerControlled;
            chkIgnoreChamfers.TabIndex = 6;
            chkIgnoreChamfers.Text = ai.cfe(16639);

            pnlScribing.BackColor = Color.FromArgb(255, 255, 255);
            pnlScribing.CanvasColor = SystemColors.Control;
            pnlScribing.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            pnlScribing.Controls.Add(rdbScribingKO);
            pnlScribing.Controls.Add(rdbScribingPU);
            pnlScribing.DataBindings.Add(new Binding(ai.cfe(16531), bsOptions, ai.cfe(16553), true, DataSourceUpdateMode.OnPropertyChanged));
            pnlScribing.DisabledBackColor = Color.Empty;
            pnlScribing.Location = new Point(276, 32);
            pnlScribing.Name = ai.cfe(17251);
            pnlScribing.Size = new Size(120, 37);
            pnlScribing.Style.BackColor = Color.Transparent;
            pnlScribing.Style.BackColor2 = Color.Transparent;
            pnlScribing.Style.BackColorGradientAngle = 90;
            pnlScribing.Style.BorderBottomWidth = 1;
            pnlScribing.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            pnlScribing.Style.BorderLeftWidth = 1;
            pnlScribing.Style.BorderRightWidth = 1;
            pnlScribing.Style.BorderTopWidth = 1;
            pnlScribing.Style.CornerDiameter = 4;
            pnlScribing.Style.CornerType = eCornerType.Rounded;
            pnlScribing.Style.TextAlignment = eStyleTextAlignment.Center;
            pnlScribing.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            pnlScribing.Style.TextLineAlignment = eStyleTextAlignment.Near;
            pnlScribing.StyleMouseDown.CornerType = eCornerType.Square;
            pnlScribing.StyleMouseOver.CornerType = eCornerType.Square;
            pnlScribing.TabIndex = 4;
            pnlScribing.Value = 1;
            pnlScribing.ValueObject = 1;
            rdbScribingKO.BackColor = Color.Transparent;
            rdbScribingKO.BackgroundStyle.CornerType = eCornerType.Square;
            rdbScribingKO.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rdbScribingKO.Checked = true;
            rdbScribingKO.CheckState = CheckState.Checked;
            rdbScribingKO.CheckValue = ai.cfe(16781);
            rdbScribingKO.DataBindings.Add(new Binding(ai.cfe(16813), bsOptions, ai.cfe(16805), true, DataSourceUpdateMode.OnPropertyChanged));
            rdbScribingKO.Location = new Point(3, 3);
            rdbScribingKO.Name = ai.cfe(16830);
            rdbScribingKO.Size = new Size(52, 22);
            rdbScribingKO.Style = eDotNetBarStyle.StyleManagerControlled;
            rdbScribingKO.TabIndex = 1;
            rdbScribingKO.Text = ai.cfe(16716);
            bsOptions.DataSource = typeof(DstvOptions);
            rdbScribingPU.BackColor = Color.Transparent;
            rdbScribingPU.BackgroundStyle.CornerType = eCornerType.Square;
            rdbScribingPU.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rdbScribingPU.DataBindings.Add(new Binding(ai.cfe(16813), bsOptions, ai.cfe(16805), true, DataSourceUpdateMode.OnPropertyChanged));
            rdbScribingPU.Location = new Point(61, 3);
            rdbScribingPU.Name = ai.cfe(16719);
            rdbScribingPU.Size = new Size(52, 22);
            rdbScribingPU.Style = eDotNetBarStyle.StyleManagerControlled;
            rdbScribingPU.TabIndex = 0;
            rdbScribingPU.TabStop = false;
            rdbScribingPU.Text = ai.cfe(17490);

            // INIT GRID CATEGORIES
            this.dgvCategories.AllowExpandButtons = false;
            this.dgvCategories.AllowUserToAddRows = true;
            this.dgvCategories.AllowUserToChangeEditGrid = true;
            this.dgvCategories.AllowUserToDeleteRows = true;
            this.dgvCategories.AllowUserToResizeColumns = true;
            this.dgvCategories.AllowUserToResizeRows = false;
            this.dgvCategories.AutoGenerateColumns = false;
            this.dgvCategories.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.dgvCategories.CanEditGrid = true;
            this.dgvCategories.CanShowToolBar = true;
            this.dgvCategories.ColumnHeaderVisible = true;
            this.dgvCategories.DataMember = "";
            this.dgvCategories.DataSource = this.bsListCategories;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = Color.FromArgb(255, 255, 255);
            style.Font = new Font(ai.cfe(16411), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            style.ForeColor = Color.Black;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = Color.Black;
            style.WrapMode = DataGridViewTriState.False;
            this.dgvCategories.DefaultCellStyle = style;
            this.dgvCategories.Dock = DockStyle.Fill;
            this.dgvCategories.EditGrid = true;
            this.dgvCategories.EnableButtonNewInBar = true;
            this.dgvCategories.EnableButtonSupprInBar = true;
            this.dgvCategories.EnableWaitAnim = false;
            this.dgvCategories.GridColor = Color.FromArgb(200, 200, 200);
            this.dgvCategories.Location = new Point(0, 0);
            this.dgvCategories.Margin = new Padding(4);
            this.dgvCategories.MultiSelect = false;
            this.dgvCategories.Name = ai.cfe(18141);
            this.dgvCategories.RowHeadersVisible = true;
            this.dgvCategories.RowTemplateHeight = 31;
            this.dgvCategories.SaveConfig = false;
            this.dgvCategories.ShowColumnContextMenu = true;
            this.dgvCategories.ShowToolBar = false;
            this.dgvCategories.Size = new Size(524, 184);
            this.dgvCategories.SortString = null;
            this.dgvCategories.StringAlphaNumeric = true;
            this.dgvCategories.SupportFiltering = false;
            this.dgvCategories.TabIndex = 0;
            this.dgvCategories.VirtualMode = false;
            base.Controls.Add(pnlMain);
            this.MinimumSize = new Size(270, 70);
            base.Name = ai.cfe(16392);
            base.Size = new Size(530, 322);
            pnlMain.ResumeLayout(false);
            grpCategories.ResumeLayout(false);
            ((ISupportInitialize)bsListCategories).EndInit();
            pnlScribing.ResumeLayout(false);
            ((ISupportInitialize)bsOptions).EndInit();
            ((ISupportInitialize)dgvCategories).EndInit();
            base.ResumeLayout(false);
        }

        #endregion



        #endregion

        #region Variables d'instance

        /// <summary>
        /// Fond du PanelExs
        /// </summary>
        private readonly ColorEx _backColor1;

        /// <summary>
        /// Fond du PanelExs
        /// </summary>
        private readonly ColorEx _backColor2;

        /// <summary>
        /// Conteneur des composants du contrôle
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Indique si le fond du contrôle doit être complètement transparent ou non
        /// </summary>
        private bool _isTransparent;

        /// <summary>
        /// Wrapper du contrôle PanelEx
        /// </summary>
        private PanelEx pnlMain;

        /// <summary>
        /// Wrapper du contrôle CheckBoxX appelé chkTopFlangeClockwiseRadius
        /// </summary>
        internal CheckBoxX chkTopFlangeClockwiseRadius;

        /// <summary>
        /// A check box at the top of the right column, bound to bsOptions the same way as the
        /// left-column check boxes.
        /// </summary>
        internal CheckBoxX chkScribing;

        /// <summary>
        /// liste des catégories
        /// </summary>
        internal SP_DataGridView dgvCategories;

        /// <summary>
        /// BindingSource de la grille des catégories
        /// </summary>
        internal BindingSource bsListCategories;


        /// <summary>
        /// binding source de la classe d'options DSTV
        /// </summary>
        internal BindingSource bsOptions;

        /// <summary>
        /// groupe contenant la liste des catégories
        /// </summary>
        private GroupPanel grpCategories;


        /// <summary>
        /// Wrapper du contrôle CheckBoxX appelé chkDeleteMarking
        /// </summary>
        internal CheckBoxX chkDeleteMarking;

        /// <summary>
        /// Wrapper du contrôle CheckBoxX appelé chkDeletePointing
        /// </summary>
        internal CheckBoxX chkDeletePointing;

        /// <summary>
        /// Wrapper du contrôle CheckBoxX appelé rdbScribingKO
        /// </summary>
        internal CheckBoxX rdbScribingKO;

        /// <summary>
        /// Wrapper du contrôle CheckBoxX appelé rdbScribingPU
        /// </summary>
        internal CheckBoxX rdbScribingPU;

        /// <summary>
        /// Wrapper du GroupPanel du cadre marquage/contremarquage
        /// </summary>
        private RadioButtonPanel pnlScribing;

        /// <summary>
        /// The lowest check box in the left column, at y 90, just above the categories group, which
        /// starts at y 119.
        /// </summary>
        internal CheckBoxX chkIgnoreChamfers;

        #endregion

    }
}
