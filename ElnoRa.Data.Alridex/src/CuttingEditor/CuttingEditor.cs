using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using DevComponents.Editors;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.ToolingValue;

namespace ElnoRa.Data.Alridex.CuttingEditor
{
    /// <summary>
    /// Editor for cutting.
    /// </summary>
    [DefaultBindingProperty("Value")]
    public class CuttingEditor : SpTextBoxDropDown, INotifyPropertyChanged
    {
        /// <summary>
        /// Value.
        /// </summary>
        private ValvoNia.Cad.Cam.ToolingValue.CuttingValue cuttingValue;

        /// <summary>
        /// Panel editor.
        /// </summary>
        private CuttingPanelEditor panelEditor;

        /// <summary>
        /// Read only.
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// Gets or sets default unit.
        /// </summary>
        private ValvoNia.Base.Enums.Unite defaultUnit;

        /// <summary>
        /// Handler for property changed.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        #region Value

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        [Category("Contoso-Tools")]
        [Description("Valeur.")]
        [Browsable(true)]
        [Bindable(true)]
        public CuttingValue Value
        {
            get
            {
                return this.cuttingValue;
            }
            set
            {
                // Reference comparison, so assigning an equal but distinct value still replaces
                // the stored copy and raises the event.
                if (this.cuttingValue != value)
                {
                    CuttingValue newValue = null;
                    // The control keeps its own copy, so later changes to the caller's object
                    // never reach the text box.
                    if (value != null)
                        newValue = value.Copy();
                    // The handler is moved from the old copy to the new one, so only the current
                    // value refreshes the text.
                    if (this.cuttingValue != null)
                        this.cuttingValue.PropertyChanged -= OnCuttingValuePropertyChanged;
                    this.cuttingValue = newValue;
                    if (this.cuttingValue != null)
                        this.cuttingValue.PropertyChanged += OnCuttingValuePropertyChanged;
                    // The text is refreshed before listeners are told, so a binding reading the
                    // text sees the new value.
                    this.RefreshText();
                    this.OnPropertyChanged(nameof(Value));
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets read only.
        /// </summary>
        #region ReadOnly

        /// <summary>
        /// Gets or sets read only.
        /// </summary>
        [Category("Contoso-Tools")]
        [Description("Indique si le contrôle est en lecture seul.")]
        [Browsable(true)]
        [Bindable(true)]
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
                    this.OnPropertyChanged("ReadOnly");
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets default unit.
        /// </summary>
        #region DefaultUnit

        /// <summary>
        /// Gets or sets default unit.
        /// </summary>
        [Category("Contoso-Tools")]
        [Description("Unité par défaut.")]
        [Browsable(true)]
        [Bindable(true)]
        public Unite DefaultUnit
        {
            get
            {
                return this.defaultUnit;
            }
            set
            {
                // Aucune is rejected even when it equals the current value, because the check runs
                // before the comparison.
                if (value == Unite.Null)
                {
                    throw new ArgumentOutOfRangeException("Aucune n'est pas une valeur valide.");
                }
                if (this.defaultUnit != value)
                {
                    this.defaultUnit = value;
                    this.OnPropertyChanged("DefaultUnit");
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets drop down control.
        /// </summary>
        #region DropDownControl

        /// <summary>
        /// Gets drop down control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Control DropDownControl
        {
            get
            {
                return base.DropDownControl;
            }
        }
        #endregion

        /// <summary>
        /// Gets button clear.
        /// </summary>
        #region ButtonClear

        /// <summary>
        /// Gets button clear.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new InputButtonSettings ButtonClear
        {
            get
            {
                return base.ButtonClear;
            }
        }
        #endregion

        /// <summary>
        /// Gets button custom.
        /// </summary>
        #region ButtonCustom

        /// <summary>
        /// Gets button custom.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new InputButtonSettings ButtonCustom
        {
            get
            {
                return base.ButtonCustom;
            }
        }
        #endregion

        /// <summary>
        /// Gets button custom2.
        /// </summary>
        #region ButtonCustom2

        /// <summary>
        /// Gets button custom2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new InputButtonSettings ButtonCustom2
        {
            get
            {
                return base.ButtonCustom2;
            }
        }
        #endregion

        /// <summary>
        /// Occurs when property has changed.
        /// </summary>
        #region PropertyChanged

        /// <summary>
        /// Occurs when property has changed.
        /// </summary>
        [Category("Contoso-Tools")]
        [Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler newValue = null, comparand = this.propertyChangedHandler, value2;
                // Lock-free add: retried until no other thread changed the handler between the
                // read and the exchange.
                do
                {
                    value2 = comparand;
                    newValue = (PropertyChangedEventHandler)System.Delegate.Combine(value2, value);
                    comparand = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, newValue, value2);
                }
                while (comparand != value2);
            }
            remove
            {
                PropertyChangedEventHandler newValue = null, comparand = this.propertyChangedHandler, value2;
                // Same retry loop as add, using Delegate.Remove; removing an unknown handler
                // leaves the list as it was.
                do
                {
                    value2 = comparand;
                    newValue = (PropertyChangedEventHandler)System.Delegate.Remove(value2, value);
                    comparand = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, newValue, value2);
                }
                while (comparand != value2);
            }
        }
        #endregion

        /// <inheritdoc/>
        public CuttingEditor()
        {
            this.panelEditor = new CuttingPanelEditor(this);
            this.panelEditor.DoTrad();
            this.Controls.Add(panelEditor);
            // The panel is added as a child before it becomes the drop-down content.
            base.DropDownControl = panelEditor;
            base.ButtonClear.Visible = true;
            // The base text box is read-only so the value can change only through the panel or the
            // clear button, unlike this control's own ReadOnly property.
            base.ReadOnly = true;
            base.PopupShowing += this.OnPopupShowing;
            base.PopupClose += this.OnPopupClose;
            base.ButtonClearClick += this.OnButtonClearClick;
        }

        /// <summary>
        /// Raised when the button is clicked.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Cancellable event.</param>
        private void OnButtonClearClick(object sender, CancelEventArgs e)
        {
            if (this.readOnly)
            {
                e.Cancel = true;
                return;
            }

            // Goes through the Value setter, so the text clears and a Value change is raised.
            this.Value = null;
        }

        /// <summary>
        /// Refreshes text box.
        /// </summary>
        private void RefreshText()
        {
            if (this.Value != null)
            {
                // A null value shows as empty text.
                this.Text = this.Value.GetStringValue(true);
            }
            else
            {
                this.Text = string.Empty;
            }
        }

        /// <summary>
        /// Occurs when property is changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Property changed event.</param>
        private void OnCuttingValuePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RefreshText();
        }

        /// <summary>
        /// Closes.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnPopupClose(object sender, EventArgs e)
        {
            if (this.readOnly)
            {
                return;
            }

            // Validate runs first so pending input in the panel is committed before its value is
            // read.
            this.panelEditor.Validate();
            if (this.panelEditor.Value != null)
            {
                // The panel's value is copied again, so the panel and the control never share one
                // instance.
                this.Value = this.panelEditor.Value.Copy();
            }
            else
            {
                this.Value = null;
            }
        }

        /// <summary>
        /// Shows.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnPopupShowing(object sender, EventArgs e)
        {
            if (this.cuttingValue != null)
            {
                // The panel edits a copy; cancelled edits never touch the stored value until the
                // popup closes.
                this.panelEditor.Value = this.cuttingValue.Copy();
            }
            else
            {
                this.panelEditor.Value = null;
            }
        }

        /// <summary>
        /// Invokes <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is read once into a local so it cannot become null between the check and
            // the call.
            PropertyChangedEventHandler handler = this.propertyChangedHandler;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
