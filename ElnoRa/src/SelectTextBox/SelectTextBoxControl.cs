/*
 * Wraps a text box with a selection button so the user can pick one entity from a list, either by
 * typing its display name or by choosing it in a dialog. The list is requested lazily through
 * EntitiesListRequired and cached in _entities until ClearEntitiesCache runs. When the box
 * validates after an edit, CheckInput matches the typed text against the cached entities. In
 * normal mode a match becomes SelectedEntity; in creation mode a match is reported as an error.
 * Keyboard handlers turn Tab and Return into a move to the next control, and F3 or a double-click
 * opens the selection dialog.
 */
namespace ElnoRa.SelectTextBox
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using Traduction = ValvoNia.Base.Traduction;
    using Jalvavel.Processes.Api.Model.ViewModels;

    public partial class SelectTextBoxControl : SpUserControl, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectTextBoxControl" /> class.
        /// </summary>
        public SelectTextBoxControl()
        {
            // The designer call must come first because every later step uses the _textBox it
            // creates.
            this.InitializeComponent();

            // Wires the text box handlers, which later steps rely on.
            this.InitializeUIComponent();

            // The button fields are already true from their initializers, so the buttons start
            // visible unless the text box is read-only.
            this.SetButtonVisible();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // This runs before the SizeChanged subscription below, so matching the text box to the
            // control's size does not also trigger TextBoxSizeChanged.
            this._textBox.Size = this.Size;

            this._textBox.SizeChanged += this.TextBoxSizeChanged;
        }

        #endregion Constructors
        #region Fields

        private bool _sizeUpdating;
        /// <summary>
        /// Its bCreation flag decides whether ButtonCustom can show; the button state is only
        /// recomputed by the constructor and the DisplayButton, EnableButton and ReadOnly setters,
        /// so assigning this alone does not refresh it.
        /// </summary>
        private Function _function;
        /// <summary>
        /// Set after a successful CheckInput and cleared on every key press, so repeated Validating
        /// passes without new typing skip the lookup.
        /// </summary>
        private bool _check;
        /// <summary>
        /// Set by any text change; validation and SendTab only check input when it is true.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Holds whether the last checked Validating pass was cancelled; ValidateInput returns its
        /// negation.
        /// </summary>
        private bool _error;
        /// <summary>
        /// Cache filled on first need from EntitiesListRequired; null means the list has not been
        /// requested yet.
        /// </summary>
        private IEnumerable<IViewModelObjectBase> _entities;
        private IViewModelObjectBase _selectEntity;
        private string _sKeyTitle;
        private bool _manageCompany;
        private bool _creationMode;
        /// <summary>
        /// Id of the entity whose name is in the box, or -1 when the text was typed or cleared;
        /// CheckEntityOk treats any value of zero or less as "match any id".
        /// </summary>
        private int _id = -1;

        #endregion Fields
        #region Delegates

        public delegate void ReadOnlyChangedEventHandler(object sender, EventArgs e);

        #endregion Delegates
        #region Events

        /// <summary>
        /// Receives every key press except Tab, which is consumed to move focus.
        /// </summary>
        public event KeyPressEventHandler KeyPress;

        public event EventHandler Validated;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events
        #region Properties

        /// <summary>
        /// Liste des caractères interdits.
        /// </summary>
        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Liste des caractères interdits.")]
        public char[] ForbiddenChars
        {
            get => _textBox.ForbiddenChar;
            set => _textBox.ForbiddenChar = value;
        }

        /// <summary>
        /// Indique si le mode "Champs obligatoire" est activé.
        /// </summary>
        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Indique si le mode \"Champs obligatoire\" est activé.")]
        public bool MandatoryField
        {
            get => _textBox.MandatoryField;
            set => _textBox.MandatoryField = value;
        }

        /// <summary>
        /// Détermine le nombre de caractère max de la TextBox.
        /// </summary>
        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Détermine le nombre de caractère max de la TextBox.")]
        public int MaxLength
        {
            get => _textBox.MaxLength;
            set => _textBox.MaxLength = value;
        }

        /// <summary>
        /// Indique si le bouton de sélection est visible.
        /// </summary>
        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Indique si le bouton de sélection est visible.")]
        public bool DisplayButton
        {
            // Changing the value recomputes the visibility of both text box buttons.
            get => this._displayButton;
            set
            {
                if (this._displayButton != value)
                {
                    this._displayButton = value;
                    this.SetButtonVisible();
                }
            }
        }

        /// <summary>
        /// Indique si le bouton de sélection est actif.
        /// </summary>
        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Indique si le bouton de sélection est actif.")]
        public bool EnableButton
        {
            // Changing the value recomputes the enabled state of both text box buttons.
            get => this._enableButton;
            set
            {
                if (this._enableButton != value)
                {
                    this._enableButton = value;
                    this.SetEnableButton();
                }
            }
        }

        /// <summary>
        /// Obtient ou définit si l'élément est en lecture seule.
        /// </summary>
        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Obtient ou définit si l'élément est en lecture seule.")]
        public bool ReadOnly
        {
            get => this._textBox.ReadOnly;
            set
            {
                // Visibility and enabled state both depend on ReadOnly, so both are recomputed
                // before listeners hear about the change.
                if (this._textBox.ReadOnly != value)
                {
                    this._textBox.ReadOnly = value;
                    this.SetButtonVisible();
                    this.SetEnableButton();
                    this.OnReadOnlyChanged();
                }
            }
        }

        /// <summary>
        /// Clé de traduction du titre à afficher dans le formulaire de sélection.
        /// </summary>
        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Clé de traduction du titre à afficher dans le formulaire de sélection.")]
        public string TitleTradKey { get => _sKeyTitle; set => _sKeyTitle = value; }

        #endregion Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Function FunctionUserControl
        {
            get => this._function;
            set => this._function = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IViewModelObjectBase SelectedEntity
        {
            get => this._selectEntity;
            // Routed through SetSelectedEntity so the text, _id and the change notification stay
            // in step with the entity.
            set => this.SetSelectedEntity(value);
        }

        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Titre à afficher")]
        public bool ManageCompany
        {
            get => this._manageCompany;
            set => this._manageCompany = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CreationMode
        { get => this._creationMode; set => this._creationMode = value; }

        [Category("Northwind Controls")]
        [Browsable(true)]
        [Description("Définition de la propriété Text de la SelectTextBoxControl avec la valeur de la textBox du User Control.")]
        public override string Text
        {
            // Reads and writes go through ToTrimNullable, so the value compared in CheckEntityOk
            // is the processed form of the box's text.
            get => this._textBox.Text.ToTrimNullable();
            set => this._textBox.Text = value.ToTrimNullable();
        }

        public event EntitiesListRequiredEventHandler EntitiesListRequired;

        public event ReadOnlyChangedEventHandler ReadOnlyChanged;

        /// <summary>
        /// Checks pending input and, if it is accepted, moves focus the way Tab would.
        /// </summary>
        public void SendTab()
        {
            var valid = true;

            // Blank text is not checked and counts as valid.
            if (this._changed && !string.IsNullOrWhiteSpace(this.Text))
            {
                valid = this.ValidateInput();
            }

            if (valid)
            {
                // Focus does not move in creation mode or when the control has no parent form; the
                // arguments ask for the next tab-stop control going forward, including nested
                // controls and wrapping at the end.
                if (this.ParentForm != null && !this.CreationMode)
                {
                    this.ParentForm.SelectNextControl(this, true, true, true, true);
                }
            }
        }

        public void SetSelectedEntity(IViewModelObjectBase selectedEntity)
        {
            // Assigning the same reference again does nothing, which also stops the recursion
            // through Clear and TextBoxTextChanged described below.
            if (this._selectEntity != selectedEntity)
            {
                this._selectEntity = selectedEntity;

                if (this._selectEntity != null)
                {
                    try
                    {
                        // TextChanged is detached while the entity's name is written, so
                        // TextBoxTextChanged does not reset _id to -1 or mark the text as changed;
                        // the finally block reattaches it even if setting the text throws.
                        this._textBox.TextChanged -= this.TextBoxTextChanged;
                        this._textBox.Text = this._selectEntity.DisplayName;
                    }
                    finally
                    {
                        this._textBox.TextChanged += this.TextBoxTextChanged;
                    }

                    // Recording the Id lets a later CheckEntityOk pick this exact entity when
                    // several share the same display name.
                    this._id = this._selectEntity.Id;
                }
                else
                {
                    // Clear raises TextChanged, which sets _id to -1, marks the text changed and
                    // calls SetSelectedEntity(null) again; that call returns at once because
                    // _selectEntity is already null.
                    this._textBox.Clear();
                    this._id = -1;
                }

                this.OnPropertyChanged(cp.eab(26865));
            }
        }

        /// <summary>
        /// Lets callers mark the text as changed or unchanged, which controls whether the next
        /// validation or SendTab checks it.
        /// </summary>
        public void SetTextBoxValidated(bool validated)
        {
            this._changed = validated;
        }

        public bool ValidateInput()
        {
            // The result comes from _error as last set by TextBoxValidating, not from this call's
            // return.
            ControlExtender.Validate(this._textBox);

            return !this._error;
        }
        public void ClearEntitiesCache()
        {
            // The next lookup or dialog raises EntitiesListRequired again to rebuild the list.
            this._entities = null;
        }

        public void Clear()
        {
            // Because TextChanged stays attached, clearing also drops the current selection.
            _textBox.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            this.UnInitializeUIComponent();
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            this.KeyPress?.Invoke(sender, e);
        }

        protected virtual void OnReadOnlyChanged()
        {
            this.ReadOnlyChanged?.Invoke(this, new EventArgs());
        }

        protected virtual void OnValidated(object sender, EventArgs e)
        {
            this.Validated?.Invoke(sender, e);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _displayButton = true;
        private bool _enableButton = true;

        /// <summary>
        /// Handlers are wired only at run time, so the designer shows the control without its
        /// lookup behaviour.
        /// </summary>
        private void InitializeUIComponent()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                _textBox.ButtonCustom2Click += this.TextBoxButtonCustom2Click;
                _textBox.GotFocus += this.TextBoxGotFocus;
                _textBox.KeyDown += this.TextBoxKeyDown;
                _textBox.KeyPress += this.TextBoxKeyPress;
                _textBox.LostFocus += this.TextBoxLostFocus;
                _textBox.Validated += this.TextBoxValidated;
                _textBox.DoubleClick += this.TextBoxDoubleClick;
                _textBox.Validating += this.TextBoxValidating;
                _textBox.TextChanged += this.TextBoxTextChanged;
            }
        }
        /// <summary>
        /// Removes the same nine handlers wired by InitializeUIComponent, under the same run-time
        /// test.
        /// </summary>
        private void UnInitializeUIComponent()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                _textBox.ButtonCustom2Click -= this.TextBoxButtonCustom2Click;
                _textBox.DoubleClick -= this.TextBoxDoubleClick;
                _textBox.KeyDown -= this.TextBoxKeyDown;
                _textBox.Validating -= this.TextBoxValidating;
                _textBox.KeyPress -= this.TextBoxKeyPress;
                _textBox.LostFocus -= this.TextBoxLostFocus;
                _textBox.GotFocus -= this.TextBoxGotFocus;
                _textBox.Validated -= this.TextBoxValidated;
                _textBox.TextChanged -= this.TextBoxTextChanged;
            }
        }
        /// <summary>
        /// Returns whether the typed text is acceptable; empty or whitespace text is always
        /// accepted.
        /// </summary>
        private bool CheckInput()
        {
            if (!string.IsNullOrWhiteSpace(this._textBox.Text))
            {
                if (this._entities == null && this.EntitiesListRequired != null)
                {
                    var evenrArgs = new EntitiesListRequiredEventArgs();

                    try
                    {
                        // A failing handler is shown to the user instead of aborting validation,
                        // and whatever the arguments hold afterwards is still cached.
                        this.EntitiesListRequired(this, evenrArgs);
                    }
                    catch (Exception exc)
                    {
                        ElnoRa.MessageBox.Show(exc);
                    }

                    this._entities = evenrArgs.Entities;
                }

                var entity = (IViewModelObjectBase)null;

                if (this._entities != null && this._entities.Any())
                {
                    // Takes the first entity that CheckEntityOk accepts; with an empty or missing
                    // list no entity matches.
                    entity = this._entities.OfType<IViewModelObjectBase>().FirstOrDefault(this.CheckEntityOk);
                }

                if (this.CreationMode)
                {
                    // The cache is dropped on every check in creation mode, so each check asks for
                    // a fresh list.
                    this.ClearEntitiesCache();

                    if (entity != null)
                    {
                        // In creation mode an existing entity with the same name is an error; if
                        // none matches, the method falls through and accepts the text.
                        this.ErrorEntityMessage();

                        return false;
                    }
                }
                else if (!this.CreationMode)
                {
                    if (entity != null)
                    {
                        this.SelectedEntity = entity;
                    }
                    else
                    {
                        // The field is set directly, so the typed text stays in the box and no
                        // change notification is raised; the method then returns false and
                        // validation is cancelled.
                        this._selectEntity = null;
                    }

                    return (this.SelectedEntity != null);
                }
            }

            return true;
        }

        /// <summary>
        /// Compares names ignoring case and, when an id is recorded, also requires the same Id; for
        /// example, after typing "ACME" _id is -1, so any entity named "acme" matches, but after
        /// selecting entity 7 only entity 7 matches.
        /// </summary>
        private bool CheckEntityOk(IViewModelObjectBase entity)
        {
            return string.Compare(entity.DisplayName, this.Text, true) == 0 && (this._id <= 0 || this._id == entity.Id);
        }

        private void ErrorEntityMessage()
        {
            this.ErrorEntityMessage(cp.eab(27194));
        }

        /// <summary>
        /// The message is a translation key; the title is translated only when TitleTradKey is set
        /// and is otherwise empty.
        /// </summary>
        private void ErrorEntityMessage(string message)
        {
            var sTitle = string.Empty;

            if (!string.IsNullOrWhiteSpace(TitleTradKey))
            {
                sTitle = Traduction.TradWord(TitleTradKey);
            }

            ElnoRa.MessageBox.Show(Traduction.TradWord(message), sTitle, SP_Message_Image.Error, MessageBoxButtons.OK);
        }

        private void SetButtonVisible()
        {
            var settings = this._textBox.ButtonCustom;

            // ButtonCustom also needs a Function whose bCreation is true, while ButtonCustom2,
            // which opens the selection dialog, depends only on ReadOnly and DisplayButton.
            var value = (!this._textBox.ReadOnly && this.DisplayButton && this._function != null && this._function.bCreation);

            settings.Visible = value;

            this._textBox.ButtonCustom2.Visible = (!this._textBox.ReadOnly && this.DisplayButton);
        }

        private void SetEnableButton()
        {
            var settings = this._textBox.ButtonCustom;

            // Follows the same rule as SetButtonVisible, but uses EnableButton and sets Enabled.
            var value = (!this._textBox.ReadOnly && this.EnableButton && this._function != null && this._function.bCreation);

            settings.Enabled = value;

            this._textBox.ButtonCustom2.Enabled = (!this._textBox.ReadOnly && this.EnableButton);
        }

        private void TextBoxLostFocus(object sender, EventArgs e)
        {
            {
                // Raises the focus event on this control with itself as sender, so subscribers see
                // the user control rather than the inner text box.
                this.InvokeLostFocus(this, e);
            }
        }

        private void TextBoxGotFocus(object sender, EventArgs e)
        {
            {
                this.InvokeGotFocus(this, e);
            }
        }

        private void TextBoxTextChanged(object sender, EventArgs e)
        {
            // Any edit forgets the recorded entity id, so the next check matches by name alone.
            this._id = -1;

            this._changed = true;

            // Emptying the box drops the selection and its notification.
            if (string.IsNullOrWhiteSpace(this.Text))
            {
                this.SetSelectedEntity(null);
            }
        }

        private void TextBoxSizeChanged(object sender, EventArgs e)
        {
            if (!this._sizeUpdating)
            {
                // Makes the control's height follow the text box's height, keeping the current
                // location and width; skipped while _sizeUpdating is set.
                base.SetBoundsCore(this.Location.X, this.Location.Y, this.Size.Width, this._textBox.Size.Height, BoundsSpecified.Height);
            }
        }

        private void TextBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.DesignMode)
            {
                // Unchanged text and an already checked text both pass without running CheckInput.
                if (this._changed)
                {
                    if (!this._check)
                    {
                        if (!this.CheckInput())
                        {
                            e.Cancel = true;
                        }

                        if (!e.Cancel)
                        {
                            this._check = true;
                        }

                        // Recorded so ValidateInput can report the result of this pass.
                        this._error = e.Cancel;
                    }
                }
            }
        }

        private void TextBoxValidated(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                if (this._changed)
                {
                    this.OnValidated(sender, e);

                    // _changed stays set after a validated edit.
                    this._changed = true;
                }
            }
        }

        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (!this.DesignMode)
            {
                var key = e.KeyData;

                if (key == (Keys.F3))
                {
                    // F3 follows the same path as a double-click, including its focus and
                    // read-only guards.
                    this.TextBoxDoubleClick(this, new EventArgs());
                }
                else if (key == (Keys.Return))
                {
                    this.SendTab();
                }
            }
        }

        private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.DesignMode)
            {
                this._check = false;

                // Tab is marked handled so the text box does not process it, and focus moves
                // through SendTab, which may first reject the input.
                if (e.KeyChar == '\t')
                {
                    e.Handled = true;
                    this.SendTab();
                }
                else
                {
                    this.OnKeyPress(sender, e);
                }
            }
        }

        private void TextBoxButtonCustom2Click(object sender, EventArgs e)
        {
            // Uses the same guarded path as a double-click, so the dialog opens only while the
            // text box has focus.
            this.TextBoxDoubleClick(this._textBox, new EventArgs());
        }

        private void TextBoxDoubleClick(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                if (!this._textBox.ReadOnly)
                {
                    // Opening requires a run-time, editable, focused text box with ButtonCustom2
                    // enabled.
                    if (this._textBox.Focused)
                    {
                        if (this._textBox.ButtonCustom2.Enabled)
                        {
                            if (this._entities == null && this.EntitiesListRequired != null)
                            {
                                var eventArgs = new EntitiesListRequiredEventArgs();

                                try
                                {
                                    // As in CheckInput, a failing handler is shown to the user and
                                    // the arguments' Entities are cached anyway.
                                    this.EntitiesListRequired(this, eventArgs);
                                }
                                catch (Exception exc)
                                {
                                    ElnoRa.MessageBox.Show(exc);
                                }

                                this._entities = eventArgs.Entities;
                            }

                            using (var frm = new FrmSelectTextBox(this._entities, this.TitleTradKey))
                            {
                                frm.Function = this._function;

                                frm.StartPosition = FormStartPosition.CenterParent;

                                // ParentForm is used without a null check here, so this path
                                // expects the control to sit on a form.
                                frm.Font = this.ParentForm.Font;

                                var size = new Size(this.ParentForm.Width, this.ParentForm.Height);
                                // The dialog's size is capped at the parent form's size only when
                                // the parent is larger than the dialog's minimum in both
                                // dimensions; with a parent of 800x600 and a minimum of 400x300
                                // the cap is 800x600, but with a parent 300 wide no cap is
                                // applied.
                                if (size.Height > frm.MinimumSize.Height && size.Width > frm.MinimumSize.Width)
                                {
                                    frm.MaximumSize = new Size(this.ParentForm.Width, this.ParentForm.Height);
                                }

                                if (frm.ShowDialog(this) == DialogResult.OK)
                                {
                                    // Only an OK result changes the selection; SetSelectedEntity
                                    // then writes the entity's name and Id without marking the
                                    // text as changed.
                                    this.SetSelectedEntity(frm.SelectedEntity);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
