namespace ElnoRa.Data.Alridex.FbkEmployee
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;

    /// <summary>
    /// Editeur de types d'employé
    /// </summary>
    [DefaultBindingProperty("Value")]
    public class FbkTypEmployeeEditor : SpTextBoxDropDown, INotifyPropertyChanged
    {
        private FbkTypeEmployeeValue value;
        private FbkTypEmployeePanelEditor editor;

        private bool readOnly;
        private bool showDelete = true;
        private bool showNull = true;

        /// <summary>
        /// Initialise un nouvelle instance de FbkTypEmployeeEditor
        /// </summary>
        public FbkTypEmployeeEditor()
            : base()
        {
            // The panel is built with this control as its owner and added to Controls before it
            // becomes the drop-down.
            this.editor = new FbkTypEmployeePanelEditor(this);
            this.Controls.Add(this.editor);

            this.editor.DoTrad();

            this.PopupClose += this.OnPopupClose;
            this.PopupShowing += this.OnPopupShowing;

            base.DropDownControl = this.editor;

            this.ButtonClear.Visible = true;

            // The text is derived from Value, so typing into the box is disabled at the base
            // level; this is separate from the ReadOnly property declared here.
            base.ReadOnly = true;
            this.ButtonClearClick += this.OnButtonClearClick;
        }

        /// <summary>
        /// Evenement changement de propriété
        /// </summary>
        [Category("SelbeRel")]
        [Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Obtient ou définit la valeur
        /// </summary>
        [Category("SelbeRel")]
        [Description("Valeur.")]
        [Browsable(true)]
        [Bindable(true)]
        public FbkTypeEmployeeValue Value
        {
            get
            {
                return this.value;
            }

            set
            {
                // The reference comparison means assigning an equal but distinct instance still
                // counts as a change, so it is copied and events fire again.
                if (this.value != value)
                {
                    FbkTypeEmployeeValue copy = null;

                    if (value != null)
                    {
                        // The control keeps its own copy, so later edits by the caller to the
                        // assigned object are not seen here and do not raise change notifications.
                        copy = value.Copy();
                    }

                    if (this.value != null)
                    {
                        // Unhook the old instance before replacing it; otherwise edits to a
                        // discarded value would still rewrite the text.
                        this.value.PropertyChanged -= this.OnValueChanged;
                    }

                    this.value = copy;

                    if (this.value != null)
                    {
                        this.value.PropertyChanged += this.OnValueChanged;
                    }

                    // Called directly so the text box is refreshed even when the new value is null
                    // and no handler is attached.
                    this.OnValueChanged(this, null);

                    this.OnPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ReadOnly
        /// </summary>
        [Category("SelbeRel")]
        [Description("Indique si le contrôle est en lecture seul.")]
        [Browsable(true)]
        [Bindable(true)]
        public bool ReadOnly { get => this.readOnly; set { if (this.readOnly != value) { this.readOnly = value; this.OnPropertyChanged("ReadOnly"); } } }

        /// <summary>
        /// Gets the DropDownControl
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Control DropDownControl => base.DropDownControl;

        /// <summary>
        /// Gets the ButtonClear
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonClear => base.ButtonClear;

        /// <summary>
        /// Gets the ButtonCustom
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonCustom => base.ButtonCustom;

        /// <summary>
        /// Gets the ButtonCustom2
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonCustom2 => base.ButtonCustom2;

        /// <summary>
        /// Obtient ou définit la valeur indiquant si l'on affiche la suppression de la référence
        /// </summary>
        [Category("SelbeRel")]
        [Description("Affiche le choix Delete")]
        [Browsable(true)]
        [Bindable(true)]
        public bool ShowDelete { get => this.showDelete; set { this.showDelete = value; } }

        /// <summary>
        /// Obtient ou définit la valeur indiquant si l'on affiche la numeration avec valeurs null
        /// </summary>
        [Category("SelbeRel")]
        [Description("Affiche le choix Null")]
        [Browsable(true)]
        [Bindable(true)]
        public bool ShowNull { get => this.showNull; set { this.showNull = value; } }

        /// <summary>
        /// On ButtonClear Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">CancelEventArgs</param>
        private void OnButtonClearClick(object sender, CancelEventArgs e)
        {
            if (this.readOnly)
            {
                e.Cancel = true;
                return;
            }

            if (this.Value != null)
            {
                var copy = this.Value.Copy();

                // The clear works on a copy and reassigns it, so the setter runs and binding is
                // notified; clearing in place would only refresh the text.
                copy.Values.Clear();

                this.Value = copy;
            }
            else
            {
                // With no value there is nothing to clear, so the click is cancelled.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Averti d'un changement de valeur
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs e)
        {
            this.UpdateTextBox();
        }

        /// <summary>
        /// Executé lors de la fermeture du popup
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void OnPopupClose(object sender, EventArgs e)
        {
            if (this.readOnly)
            {
                return;
            }

            // Validate first so any pending edit in the panel is committed before its value is
            // read.
            this.editor.Validate();

            if (this.editor.Value != null)
            {
                // Copied again because the setter copies too; the panel and the control never
                // share an instance.
                this.Value = this.editor.Value.Copy();
            }
            else
            {
                this.Value = null;
            }
        }

        /// <summary>
        /// Executé lors de l'affichage du popup
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Objet</param>
        private void OnPopupShowing(object sender, EventArgs e)
        {
            // The panel follows the clear button visibility of this control each time it opens.
            this.editor.CanClear = this.ButtonClear.Visible;

            if (this.value != null)
            {
                this.editor.Value = this.value.Copy();
            }
            else
            {
                // The panel always receives a non-null value, so it never has to handle null
                // itself.
                this.editor.Value = new FbkTypeEmployeeValue();
            }
        }

        /// <summary>
        /// Executé lors du changement d'une valeur
        /// </summary>
        /// <param name="propertyName">Nom de la propriété qui a changée</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// On Validating
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            // A null value blocks leaving the control; clearing yields an empty value, not null,
            // so it does not trigger this.
            if (this.Value == null)
            {
                e.Cancel = true;
            }

            base.OnValidating(e);
        }

        /// <summary>
        /// Mets à jour le contenue de la Texte box
        /// </summary>
        private void UpdateTextBox()
        {
            if (this.Value != null)
            {
                this.Text = this.Value.GetStringValue(true);
            }
            else
            {
                this.Text = string.Empty;
            }
        }
    }
}
