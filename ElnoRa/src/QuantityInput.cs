/*
 * A WinForms composite control that lays out a label, an integer spin input and Add/Delete buttons
 * on a panel docked to fill it. Clicking Add, or releasing Return in the input while
 * ReturnKeyToAdd is true, goes through OnAdd, which raises AddButtonClick and then puts focus back
 * on the input. Delete clicks are passed straight on to DeleteButtonClick. Button visibility is
 * kept in two backing fields and applied by Format, which runs in the constructor and in each Show
 * setter; most other properties read and write the child controls directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.UI;

namespace ElnoRa
{
    [ToolboxBitmap(typeof(DevComponents.Editors.IntegerInput))]
    public class QuantityInput : SpUserControl
    {
        #region Properties

        /// <summary>
        /// Hides the base property with new, so the extra panel assignment only runs when the
        /// setter is called through a QuantityInput reference; a call through a Control reference
        /// sets base.Enabled alone.
        /// </summary>
        public new bool Enabled
        {
            set
            {
                base.Enabled = value;
                panel.Enabled = value;
            }
            get => base.Enabled;
        }

        [Browsable(true)]
        [Category("SelbeRel")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si le bouton Ajouter peut répondre à une interaction utilisateur.")]
        public bool AddButtonEnabled
        {
            get => btnAdd.Enabled;
            set => btnAdd.Enabled = value;
        }

        [Browsable(true)]
        [Category("SelbeRel")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si le bouton Supprimer peut répondre à une interaction utilisateur.")]
        public bool DeleteButtonEnabled
        {
            get => btnDelete.Enabled;
            set => btnDelete.Enabled = value;
        }

        [Browsable(true)]
        [Category("SelbeRel")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si le contrôle de saisie est actif.")]
        public bool InputEnabled
        {
            get => txtQty.Enabled;
            set => txtQty.Enabled = value;
        }

        [Browsable(true)]
        [Category("SelbeRel")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si la touche entrée permet d'ajouter.")]
        public bool ReturnKeyToAdd { get; set; } = true;

        [Browsable(true)]
        [Category("SelbeRel")]
        [DefaultValue(true)]
        [Description("Affiche le bouton Ajouter.")]
        public bool ShowAddButton
        {
            get => _showAddButton;
            set
            {
                _showAddButton = value;
                Format();
            }
        }

        [Browsable(true)]
        [Category("SelbeRel")]
        [DefaultValue(true)]
        [Description("Affiche le bouton Supprimer.")]
        public bool ShowDeleteButton
        {
            get => _showDeleteButton;
            set
            {
                _showDeleteButton = value;
                Format();
            }
        }

        [Browsable(true)]
        [Category("SelbeRel")]
        [DefaultValue(false)]
        [Description("Libellé.")]
        public string Label { get => lblText.Text; set => lblText.Text = value; }

        [Browsable(true)]
        [Category("SelbeRel")]
        [Bindable(true)]
        [Description("MinValue.")]
        public int MinValue { get => txtQty.MinValue; set => txtQty.MinValue = value; }

        [Browsable(true)]
        [Category("SelbeRel")]
        [Bindable(true)]
        [Description("MaxValue.")]
        public int MaxValue { get => txtQty.MaxValue; set => txtQty.MaxValue = value; }

        [Browsable(true)]
        [Category("SelbeRel")]
        [Bindable(true)]
        [Description("Valeur.")]
        // ReSharper disable once RedundantDefaultMemberInitializer
        [DefaultValue(0.0)]
        public int Value { get => txtQty.Value; set => txtQty.Value = value; }

        // ReSharper disable once IdentifierTypo
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Clic sur le bouton Ajouter.")]
        public event EventHandler AddButtonClick;

        // ReSharper disable once IdentifierTypo
        [Browsable(true)]
        [Category("SelbeRel")]
        [Description("Clic sur le bouton Supprimer.")]
        public event EventHandler DeleteButtonClick;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: the child buttons only exist after InitializeComponent, so SetControl
        /// must follow it, and Format then applies the backing fields, which start as true, so both
        /// buttons are shown.
        /// </summary>
        public QuantityInput()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = System.Drawing.Color.Transparent;
            InitializeComponent();
            SetControl();
            Format();
        }

        #endregion

        #region Event

        private void SetControl()
        {
            btnAdd.Click += OnAddClick;
            btnDelete.Click += OnDeleteClick;
        }

        /// <summary>
        /// Removes exactly the two Click handlers that SetControl adds; the KeyUp handler attached
        /// in InitializeComponent is not removed here.
        /// </summary>
        private void UnsetControl()
        {
            btnAdd.Click -= OnAddClick;
            btnDelete.Click -= OnDeleteClick;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Makes the quantity input the active control when the control loads, so typing goes
            // there first.
            ActiveControl = txtQty;
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            OnAdd(sender, e);
        }

        // ReSharper disable once IdentifierTypo
        private void OnDeleteClick(object sender, EventArgs e)
        {
            DeleteButtonClick?.Invoke(sender, e);
        }

        /// <summary>
        /// When no AddButtonClick handler is attached, nothing happens at all, not even the
        /// refocus. The Return-key path passes the input as sender and a KeyEventArgs as e.
        /// </summary>
        private void OnAdd(object sender, EventArgs e)
        {
            if (AddButtonClick != null)
            {
                AddButtonClick(sender, e);
                FocusInput();
            }
        }

        // ReSharper disable once IdentifierTypo
        private void Format()
        {
            // Writing Visible on both buttons each time keeps them matched to the two fields,
            // whichever setter changed.
            btnAdd.Visible = _showAddButton;
            btnDelete.Visible = _showDeleteButton;
        }

        private void OnInputKeyUp(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so Shift+Return gives Return|Shift and does not
            // trigger an add. The check runs on key release.
            if (ReturnKeyToAdd && e.KeyData == Keys.Return)
                OnAdd(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, before the base class tears the buttons down.
            UnsetControl();
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Method

        public void Reset()
        {
            Value = 0;
        }

        public void SelectAll() => txtQty.Select();

        /// <summary>
        /// Gives the input keyboard focus and then activates it, so the user can type the next
        /// quantity right after an add.
        /// </summary>
        private void FocusInput()
        {
            txtQty.Focus();
            txtQty.Select();
        }

        #endregion

        #region Control

        /// <summary>
        /// Designer layout in a 280x28 area: the label spans x -4 to 81, the input 84 to 215, Add
        /// sits at 218 and Delete at 250, each button 26 wide. Both buttons have TabStop off, so
        /// tabbing skips them. The input's KeyUp handler is attached here rather than in
        /// SetControl.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(QuantityInput));
            panel = new Panel();
            btnDelete = new DevComponents.DotNetBar.ButtonX();
            btnAdd = new DevComponents.DotNetBar.ButtonX();
            lblText = new DevComponents.DotNetBar.LabelX();
            txtQty = new SpIntegerInput();
            panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtQty).BeginInit();
            SuspendLayout();
            // 
            // panel
            // 
            panel.Controls.Add(txtQty);
            panel.Controls.Add(btnDelete);
            panel.Controls.Add(btnAdd);
            panel.Controls.Add(lblText);
            panel.Dock = DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Margin = new Padding(0);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(280, 28);
            panel.TabIndex = 0;
            // 
            // btnDelete
            // 
            btnDelete.AccessibleRole = AccessibleRole.PushButton;
            btnDelete.Anchor = AnchorStyles.Left;
            btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            btnDelete.Location = new System.Drawing.Point(250, 0);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(26, 26);
            btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnDelete.TabIndex = 2;
            btnDelete.TabStop = false;
            btnDelete.Tooltip = "Supprimer";
            // 
            // btnAdd
            // 
            btnAdd.AccessibleRole = AccessibleRole.PushButton;
            btnAdd.Anchor = AnchorStyles.Left;
            btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            btnAdd.Location = new System.Drawing.Point(218, 0);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(26, 26);
            btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            btnAdd.TabIndex = 1;
            btnAdd.TabStop = false;
            btnAdd.Tooltip = "Ajouter";
            // 
            // label
            // 
            lblText.Anchor = AnchorStyles.Left;
            lblText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblText.Location = new System.Drawing.Point(-4, 2);
            lblText.Name = "label";
            lblText.Size = new System.Drawing.Size(85, 23);
            lblText.TabIndex = 0;
            lblText.Text = "Quantité";
            lblText.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // txtQty
            // 
            txtQty.BackgroundStyle.Class = "TextBoxBorder";
            txtQty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtQty.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            txtQty.Location = new System.Drawing.Point(84, 3);
            txtQty.Name = "txtQty";
            txtQty.ShowUpDown = true;
            txtQty.Size = new System.Drawing.Size(131, 20);
            txtQty.TabIndex = 3;
            txtQty.KeyUp += OnInputKeyUp;
            // 
            // QuantityInput
            //
            Controls.Add(panel);
            Margin = new Padding(0);
            MinimumSize = new System.Drawing.Size(280, 28);
            Name = "QuantityInput";
            Size = new System.Drawing.Size(280, 28);
            panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtQty).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Private field

        /// <summary>
        /// Only ever disposed in Dispose; nothing in this control adds components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;    // ReSharper disable once InconsistentNaming
        // ReSharper disable once IdentifierTypo
        private Panel panel;
        internal DevComponents.DotNetBar.ButtonX btnDelete;
        internal DevComponents.DotNetBar.ButtonX btnAdd;
        private DevComponents.DotNetBar.LabelX lblText;
        private SpIntegerInput txtQty;
        /// <summary>
        /// Both backing fields start true, which matches the DefaultValue(true) on ShowAddButton
        /// and ShowDeleteButton.
        /// </summary>
        private bool _showAddButton = true;
        private bool _showDeleteButton = true;

        #endregion
    }
}
