namespace ElnoRa.Data.Alridex.EnumEditor
{
    using ValvoNia.Base.Collections;
    using ValvoNia.Base;
    using ElnoRa;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Drop-down text box whose text is always built from the selected enum items and never typed.
    /// The selection panel edits a copy of the selection, and the copy is applied back only when
    /// the panel closes with OK.
    /// </summary>
    public class EnumEditor : SpTextBoxDropDown, INotifyPropertyChanged
    {
        /// <summary>
        /// Affichage des colonnes
        /// </summary>
        private ColumnDisplay columnDisplay;

        /// <summary>
        /// Identifiant de l'enum
        /// </summary>
        private int enumId = -1;

        /// <summary>
        /// Eléments de la liste
        /// </summary>
        private EnumItemCollection items;

        /// <summary>
        /// Eléments sélectionnés
        /// </summary>
        private EnumItemCollection selectedItems;

        /// <summary>
        /// Editeur de la liste
        /// </summary>
        private EnumPanelEditor panelEditor;

        /// <summary>
        /// Indique si le controle est en lecture seule
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// Indique si le texte est affiché plutôt que la valeur
        /// </summary>
        private bool showText;

        /// <summary>
        /// Onchange event
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Selection change event.
        /// </summary>
        private System.EventHandler selectionChanged;

        /// <summary>
        /// Initializes a new instance of the EnumEditor class
        /// </summary>
        public EnumEditor()
        {
            // The panel must exist before anything else runs, because the ColumnDisplay, Items and
            // MultiSelect setters forward straight to it.
            this.panelEditor = new EnumPanelEditor(this);

            this.Controls.Add(this.panelEditor);
            base.DropDownControl = this.panelEditor;
            this.ButtonClear.Visible = true;
            // The base text box stays read-only so the text can only change through RefreshText,
            // keeping it in step with SelectedItems.
            base.ReadOnly = true;
            this.PopupShowing += this.PopupLoad;
            this.PopupClose += this.RefreshValue;
            this.ButtonClearClick += this.OnClearDatasource;
        }

        /// <summary>
        /// Onchange
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler obj;

                // This is a lock-free add. If another thread replaced the delegate between the
                // read and CompareExchange, the loop retries with the newer list so no
                // subscription is lost. Combining with a null field yields just the new handler.
                do
                {
                    obj = handler;
                    PropertyChangedEventHandler newValue = (PropertyChangedEventHandler)System.Delegate.Combine(obj, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newValue, obj);
                }
                while ((object)handler != (object)obj);
            }

            remove
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler obj;

                // This is a lock-free remove with the same retry rule. Removing a handler that is
                // not subscribed leaves the list unchanged, and removing the last one sets the
                // field back to null.
                do
                {
                    obj = handler;
                    PropertyChangedEventHandler newValue = (PropertyChangedEventHandler)System.Delegate.Remove(obj, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newValue, obj);
                }
                while ((object)handler != (object)obj);
            }
        }

        /// <summary>
        /// Selection change
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Indique le changement de sélection.")]
        public event System.EventHandler SelectionChanged
        {
            add
            {
                System.EventHandler handler = this.selectionChanged;
                System.EventHandler obj;

                // This uses the same compare-and-swap retry as PropertyChanged, applied to
                // SelectionChanged.
                do
                {
                    obj = handler;
                    System.EventHandler newValue = (System.EventHandler)System.Delegate.Combine(obj, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.selectionChanged, newValue, obj);
                }
                while ((object)handler != (object)obj);
            }

            remove
            {
                System.EventHandler handler = this.selectionChanged;
                System.EventHandler obj;

                do
                {
                    obj = handler;
                    System.EventHandler newValue = (System.EventHandler)System.Delegate.Remove(obj, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.selectionChanged, newValue, obj);
                }
                while ((object)handler != (object)obj);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the displayed text is the value column or the text column
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Indique si le texte de l'enum est affichée plutot que sa valeur.")]
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowText
        {
            get
            {
                return this.showText;
            }

            set
            {
                this.showText = value;
            }
        }

        /// <summary>
        /// Gets or sets the enum ID
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Identifiant de l'enum.")]
        [System.ComponentModel.DefaultValue(-1)]
        public int EnumId
        {
            get
            {
                return this.enumId;
            }

            set
            {
                this.enumId = value;
            }
        }

        /// <summary>
        /// Gets or sets the column
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Affichage des colonnes.")]
        [System.ComponentModel.DefaultValue(ColumnDisplay.ValueAndText)]
        public ColumnDisplay ColumnDisplay
        {
            get
            {
                return this.columnDisplay;
            }

            set
            {
                this.columnDisplay = value;
                // The value is stored locally and also pushed to the panel, so the columns update
                // even while the panel is already built.
                this.panelEditor.ColumnDisplay = value;
            }
        }

        /// <summary>
        /// Gets or sets items linked to the control
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Eléments de la liste")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Bindable(true)]
        public EnumItemCollection Items
        {
            get
            {
                return this.items;
            }

            set
            {
                this.items = value;
                this.panelEditor.Items = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected items of the control
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Eléments de la liste")]
        [System.ComponentModel.Bindable(true)]
        public EnumItemCollection SelectedItems
        {
            get
            {
                return this.selectedItems;
            }

            set
            {
                // The comparison is by reference. Assigning the same instance again, or null over
                // null, neither refreshes the text nor raises PropertyChanged.
                if (this.selectedItems != value)
                {
                    this.selectedItems = value;
                    this.RefreshText();
                    this.OnPropertyChanged("SelectedItems");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether multi select is enable
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Indique si la multisélection est activée.")]
        [System.ComponentModel.DefaultValue(true)]
        public bool MultiSelect
        {
            get
            {
                return this.panelEditor.MultiSelect;
            }

            set
            {
                this.panelEditor.MultiSelect = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ReadOnly
        /// </summary>
        [System.ComponentModel.Category("Contoso-Tools")]
        [System.ComponentModel.Description("Indique si le contrôle est en lecture seule.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Bindable(true)]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }

            set
            {
                if (this.readOnly != value)
                {
                    this.readOnly = value;
                }
            }
        }

        /// <summary>
        /// Gets the popup user control dropdown of the combo box
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Windows.Forms.Control DropDownControl
        {
            // The base property is hidden from the designer and serialization so a form cannot
            // replace the panel set in the constructor.
            get { return base.DropDownControl; }
        }

        /// <summary>
        /// Gets the Clear button settings
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonClear
        {
            get { return base.ButtonClear; }
        }

        /// <summary>
        /// Gets the Go button settings
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonCustom
        {
            get { return base.ButtonCustom; }
        }

        /// <summary>
        /// Gets the Go button settings
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DevComponents.Editors.InputButtonSettings ButtonCustom2
        {
            get { return base.ButtonCustom2; }
        }

        /// <summary>
        /// Execute lors de la sélection de l'enum a vider
        /// </summary>
        /// <param name="sender">Origine de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void OnClearDatasource(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.readOnly)
            {
                e.Cancel = true;
                return;
            }

            // Going through the property clears the text and raises PropertyChanged only if a
            // selection existed. SelectionChanged below is raised on every clear, even when
            // nothing was selected.
            this.SelectedItems = null;

            if (this.selectionChanged != null)
            {
                this.selectionChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Met a jour l'affichage de la valeur de l'enum en fonction de la sélection
        /// </summary>
        private void RefreshText()
        {
            // A null selection shows an empty text rather than failing in GetSelectionText.
            if (this.SelectedItems != null)
            {
                this.Text = this.GetSelectionText();
            }
            else
            {
                this.Text = string.Empty;
            }
        }

        /// <summary>
        /// Construit le texte affiché à partir des éléments sélectionnés
        /// </summary>
        /// <returns>Texte de la sélection</returns>
        private string GetSelectionText()
        {
            // For example, values "A" and "B" give "A, B". An empty collection gives an empty
            // string.
            return string.Join(", ", this.SelectedItems.Select(this.GettextSelectedItems));
        }

        /// <summary>
        /// Déclenchée lors de la fermeture du panel
        /// </summary>
        /// <param name="sender">Propriétaire de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void RefreshValue(object sender, System.EventArgs e)
        {
            // Validate runs first so the panel commits any pending edit before its selection is
            // read.
            this.panelEditor.Validate();

            // Any result other than OK, including the None set in PopupLoad, keeps the previous
            // selection untouched.
            if (!this.readOnly && this.panelEditor.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if (this.panelEditor.SelectedItems != null)
                {
                    // A new collection is built so the control does not share the panel's
                    // instance. Later panel edits then cannot change SelectedItems behind its
                    // back, and the reference check in the setter always sees a change.
                    this.SelectedItems = new EnumItemCollection(this.panelEditor.SelectedItems, this.showText);
                }
                else
                {
                    this.SelectedItems = null;
                }

                // SelectionChanged fires after SelectedItems is updated, so listeners read the new
                // selection.
                if (this.selectionChanged != null)
                {
                    this.selectionChanged(this, new System.EventArgs());
                }

                this.RefreshText();
            }
        }

        /// <summary>
        /// Déclenchée a l'ouverture du panel editor
        /// </summary>
        /// <param name="sender">Propriétaire de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void PopupLoad(object sender, System.EventArgs e)
        {
            if (this.selectedItems != null)
            {
                // The panel receives a copy, so edits made and then abandoned without OK never
                // touch the control's own selection.
                this.panelEditor.SelectedItems = new EnumItemCollection(this.selectedItems, this.showText);
            }
            else
            {
                this.panelEditor.SelectedItems = null;
            }

            // The result is reset on every opening. Otherwise an OK left over from an earlier
            // opening would apply a cancelled edit when this popup closes.
            this.panelEditor.DialogResult = System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// Permmet d'utiliser la notification d'évènement
        /// </summary>
        /// <param name="propertyName">Nom de la propriété à notifier</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Handlers are skipped when none are subscribed, which keeps the field null between
            // subscriptions.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Vérifie si l'on doit afficher la valeur ou le texte de l'élément
        /// </summary>
        /// <param name="value">Elément à afficher</param>
        /// <returns> Objet à afficher</returns>
        private string GettextSelectedItems(IEnumItem value)
        {
            // Convert.ToString turns a null Text or Value into an empty string, so such an item
            // shows as an empty entry between the separators rather than throwing.
            return this.showText ? System.Convert.ToString(value.Text) : System.Convert.ToString(value.Value);
        }
    }
}
