/*
 * Provides a one-line input row made of a caption label, a measurement text box and Add and Delete
 * buttons, all placed on a panel that fills the control. Most public properties forward straight
 * to those child controls, so the control keeps no copy of the value, unit or caption. A click on
 * Add, or Enter in the text box while ReturnKeyToAdd is true, raises AddButtonClick; when handlers
 * exist, focus then returns to the text box with its text selected. A click on Delete raises
 * DeleteButtonClick. The constructor wires the child events after InitializeComponent creates the
 * controls, and Dispose unwires them.
 */
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ZalneBex;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ElnoRa
{
    [ToolboxBitmap(typeof(DevComponents.DotNetBar.Controls.TextBoxX))]
    public class BizLenInput : SpUserControl
    {
        /// <summary>
        /// Backing delegate for AddButtonClick, changed only by the event's compare-and-swap
        /// accessors and invoked from RaiseAddButtonClick, whether the trigger is the button or the
        /// Enter key.
        /// </summary>
        private System.EventHandler addButtonClick;

        private System.EventHandler deleteButtonClick;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel panel1;
        internal LabelX labelX1;
        internal ButtonX btnDelete;

        /// <summary>
        /// Stored separately from btnAdd.Visible and pushed to the buttons by
        /// UpdateButtonsVisibility, so the getter returns the requested setting even while the
        /// control itself is hidden.
        /// </summary>
        private bool showAddButton = true;

        private bool showDeleteButton = true;

        /// <summary>
        /// Read on each Enter press in TbmBizLen_KeyEnterPressed; when false, Enter does nothing
        /// here and only the Add button raises AddButtonClick.
        /// </summary>
        private bool returnKeyToAdd = true;
        internal TexteBoxMesure tbmBizLen;
        internal ButtonX btnAdd;

        /// <summary>
        /// Declared with new rather than override, so only a call through a BizLenInput reference
        /// also sets panel1; assigning Enabled through a Control reference reaches base.Enabled
        /// alone.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                panel1.Enabled = value;
            }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si le bouton Ajouter peut répondre à une interaction utilisateur.")]
        public bool AddButtonEnabled
        {
            get
            {
                return btnAdd.Enabled;
            }
            set
            {
                btnAdd.Enabled = value;
            }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si le bouton Supprimer peut répondre à une interaction utilisateur.")]
        public bool DeleteButtonEnabled
        {
            get
            {
                return btnDelete.Enabled;
            }
            set
            {
                btnDelete.Enabled = value;
            }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si le contrôle de saisie est actif.")]
        public bool InputEnabled
        {
            get
            {
                return this.tbmBizLen.Enabled;
            }
            set
            {
                this.tbmBizLen.Enabled = value;
            }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [DefaultValue(true)]
        [Description("Obtient ou définit une valeur indiquant si la touche entrée permet d'ajouter.")]
        public bool ReturnKeyToAdd
        {
            get
            {
                return this.returnKeyToAdd;
            }
            set
            {
                this.returnKeyToAdd = value;
            }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [DefaultValue(true)]
        [Description("Affiche le bouton Ajouter.")]
        public bool ShowAddButton
        {
            get
            {
                return this.showAddButton;
            }
            set
            {
                // The field must be assigned before UpdateButtonsVisibility, which reads the field
                // rather than the incoming value.
                this.showAddButton = value;
                this.UpdateButtonsVisibility();
            }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [DefaultValue(true)]
        [Description("Affiche le bouton Supprimer.")]
        public bool ShowDeleteButton
        {
            get
            {
                return this.showDeleteButton;
            }
            set
            {
                // Same order as ShowAddButton: store the flag first, then reapply both buttons'
                // visibility from the fields.
                this.showDeleteButton = value;
                this.UpdateButtonsVisibility();
            }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [DefaultValue(false)]
        [Description("Libellé.")]
        public string Label
        {
            get
            {
                return this.labelX1.Text;
            }
            set
            {
                this.labelX1.Text = value;
            }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [Description("Type de mesure à afficher")]
        [DefaultValue(typeof(ValvoNia.Base.Enums.MeasurementType), "0")]
        public ValvoNia.Base.Enums.MeasurementType SP_Type
        {
            // Forwarded to the text box, which therefore decides how the measurement is shown;
            // this control adds no handling of its own.
            get { return this.tbmBizLen.SP_Type; }
            set { this.tbmBizLen.SP_Type = value; }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [Description("Unite metrique ou imperial")]
        [DefaultValue(typeof(ValvoNia.Base.Enums.Unite), "0")]
        public ValvoNia.Base.Enums.Unite SP_Unite
        {
            get { return this.tbmBizLen.SP_Unite; }
            set { this.tbmBizLen.SP_Unite = value; }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [Description("Valeur.")]
        [Bindable(true)]
        [DefaultValue(0d)]
        public double SP_Val
        {
            // The value lives only in tbmBizLen; Reset writes 0 through this setter, so it takes
            // the same path as any other assignment.
            get { return this.tbmBizLen.SP_Val; }
            set { this.tbmBizLen.SP_Val = value; }
        }

        [Browsable(true)]
        [Category("Northwind-Studio")]
        [Description("Clic sur le bouton Ajouter.")]
        public event System.EventHandler AddButtonClick
        {
            // Lock-free subscribe: read the current list, build a combined list, and store it only
            // if the field still holds what was read. If another thread changed the field in
            // between, CompareExchange returns that newer list, which differs from comparand, so
            // the loop retries on top of it. For example, with handlers A and B added at once,
            // both attempts start from null; one stores A, the other sees A returned, retries, and
            // stores A+B.
            add
            {
                System.EventHandler eventHandler = this.addButtonClick;
                System.EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.addButtonClick, value2, comparand);
                }
                while (eventHandler != comparand);
            }
            // Same retry loop for unsubscribing; Delegate.Remove removes the last matching
            // occurrence and returns the list unchanged when the handler is absent, so the loop
            // then stores an identical list and ends.
            remove
            {
                System.EventHandler eventHandler = this.addButtonClick;
                System.EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.addButtonClick, value2, comparand);
                }
                while (eventHandler != comparand);
            }
        }
        [Browsable(true)]
        [Category("Northwind-Studio")]
        [Description("Clic sur le bouton Supprimer.")]
        public event System.EventHandler DeleteButtonClick
        {
            // Same compare-and-swap subscribe as AddButtonClick, applied to the deleteButtonClick
            // field.
            add
            {
                System.EventHandler eventHandler = this.deleteButtonClick;
                System.EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.deleteButtonClick, value2, comparand);
                }
                while (eventHandler != comparand);
            }
            remove
            {
                System.EventHandler eventHandler = this.deleteButtonClick;
                System.EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.deleteButtonClick, value2, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Order matters: styles and transparency are set first, AttachEvents needs the child
        /// controls InitializeComponent creates, and UpdateButtonsVisibility then applies the
        /// default true flags.
        /// </summary>
        public BizLenInput()
        {
            this.DoubleBuffered = true;
            // SupportsTransparentBackColor must be on before BackColor is set to
            // Color.Transparent; WinForms rejects a transparent back color on a control without
            // that style.
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
            this.InitializeComponent();
            this.AttachEvents();
            this.UpdateButtonsVisibility();
        }

        private void AttachEvents()
        {
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            this.tbmBizLen.KeyEnterPressed += new System.EventHandler(this.TbmBizLen_KeyEnterPressed);
        }

        /// <summary>
        /// Uses the fields, not parameters, so both setters can call it and each button always
        /// reflects its own stored flag.
        /// </summary>
        private void UpdateButtonsVisibility()
        {
            this.btnAdd.Visible = this.showAddButton;
            this.btnDelete.Visible = this.showDeleteButton;
        }


        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Done in OnLoad, once the control is part of a form, so typing starts in the text box
            // rather than on a button.
            base.ActiveControl = this.tbmBizLen;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            // Runs on both the disposing and finalizer paths, before the child components are
            // released.
            this.DetachEvents();
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BizLenInput));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbmBizLen = new TexteBoxMesure();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.tbmBizLen);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 28);
            this.panel1.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(250, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(26, 26);
            this.btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDelete.TabIndex = 2;
            this.btnDelete.TabStop = false;
            this.btnDelete.Tooltip = "Supprimer la valeur";
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(218, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(26, 26);
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.TabIndex = 1;
            this.btnAdd.TabStop = false;
            this.btnAdd.Tooltip = "Ajouter la valeur à la liste";

            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(-4, 2);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(85, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "labelX1";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tbmBizLen
            // 
            this.tbmBizLen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.tbmBizLen.BackColor = System.Drawing.Color.Transparent;
            this.tbmBizLen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbmBizLen.Location = new System.Drawing.Point(84, 3);
            this.tbmBizLen.Margin = new System.Windows.Forms.Padding(0);
            this.tbmBizLen.MaximumSize = new System.Drawing.Size(1000, 100);
            this.tbmBizLen.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmBizLen.Name = "tbmBizLen";
            this.tbmBizLen.Size = new System.Drawing.Size(131, 22);
            this.tbmBizLen.TabIndex = 0;
            this.tbmBizLen.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmBizLen.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // BizLenInput
            // 
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(280, 28);
            this.Name = "BizLenInput";
            this.Size = new System.Drawing.Size(280, 28);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The sender passed on is btnDelete itself; unlike the add path, focus is left where it is
        /// after the handlers run.
        /// </summary>
        private void BtnDelete_Click(object sender, System.EventArgs e)
        {
            if (this.deleteButtonClick != null)
            {
                this.deleteButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Goes through RaiseAddButtonClick so a button click and the Enter key share the same
        /// raise-and-refocus steps.
        /// </summary>
        private void BtnAdd_Click(object sender, System.EventArgs e)
        {
            this.RaiseAddButtonClick(sender, e);
        }

        /// <summary>
        /// Here the sender passed to AddButtonClick handlers is the text box, not btnAdd, so
        /// handlers should not rely on sender to tell the two apart.
        /// </summary>
        private void TbmBizLen_KeyEnterPressed(object sender, System.EventArgs e)
        {
            if (this.returnKeyToAdd)
            {
                this.RaiseAddButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Removes the same handlers AttachEvents added; removing new delegates works because
        /// delegate equality compares target and method.
        /// </summary>
        private void DetachEvents()
        {
            this.btnDelete.Click -= new System.EventHandler(this.BtnDelete_Click);
            this.btnAdd.Click -= new System.EventHandler(this.BtnAdd_Click);
            this.tbmBizLen.KeyEnterPressed -= new System.EventHandler(this.TbmBizLen_KeyEnterPressed);
        }

        /// <summary>
        /// Focus moves back only when at least one handler ran, and only after all handlers return,
        /// so a handler that resets the value leaves the refreshed text selected.
        /// </summary>
        private void RaiseAddButtonClick(object sender, System.EventArgs e)
        {
            if (this.addButtonClick != null)
            {
                this.addButtonClick(sender, e);
                this.FocusInput();
            }
        }

        /// <summary>
        /// Selecting the whole text after focusing means the next keystrokes replace the previous
        /// entry instead of appending to it.
        /// </summary>
        private void FocusInput()
        {
            this.tbmBizLen.Focus();
            this.tbmBizLen.SelectAll();
        }

        /// <summary>
        /// Reinitialise la valeur
        /// </summary>
        public void Reset()
        {
            // Only the value is cleared; SP_Type, SP_Unite and the caption keep their settings.
            this.SP_Val = 0;
        }

        /// <summary>
        /// Sélectionne tout le texte saisi pour le contrôle TbmBizLen.
        /// </summary>
        public void SelectAll()
        {
            // Selects the text without moving focus; FocusInput is the path that does both.
            this.tbmBizLen.SelectAll();
        }
    }
}
