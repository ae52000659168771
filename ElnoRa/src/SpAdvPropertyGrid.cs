using System;
using System.ComponentModel;
using System.Reflection;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using PropertyGridDesigner = ValvoNia.UI.Forms.PropertyGridDesigner;

namespace ElnoRa
{
    #region Delegates definition

    /// <summary>
    /// Represents the method that will handle the <see cref="SpAdvPropertyGrid.PropertyGridValueChanged"/> event of a <see cref="SpAdvPropertyGrid"/>.
    /// </summary>
    /// <param name="sender">The object which raised the event.</param>
    /// <param name="args">The event arguments.</param>
    public delegate void PropertyGridValueChangedEventHandler(object sender, PropertyGridValueChangedEventArgs args);

    #endregion

    #region Definition of SpAdvPropertyGrid

    /// <summary>
    /// <see cref="AdvPropertyGrid"/> with some added functionalities for translation and setting individual 
    /// property values is eased in a custom setter method.
    /// </summary>
    public class SpAdvPropertyGrid : AdvPropertyGrid
    {
        #region Fields

        /// <summary>
        /// <c>true</c> if translation is needed.
        /// </summary>
        private bool doTranslation = true;

        /// <summary>
        /// <c>true</c> if the value assigned to the current property does not respect 
        /// remaining data constaints.
        /// </summary>
        private bool hasErrors;

        /// <summary>
        /// Event raised when a property cell value has been changed.
        /// </summary>
        private PropertyGridValueChangedEventHandler propertyGridValueChanged;

        /// <summary>
        /// Component container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new <c>SpAdvPropertyGrid</c>.
        /// </summary>
        public SpAdvPropertyGrid()
        {
            this.SearchTextBoxItem.WatermarkText = string.Empty;
            this.ValidatePropertyValue += this.OnGridValidatePropertyValue;
            // Localization only happens through this handler; the grid does not translate property
            // names on its own.
            this.Localize += this.OnGridLocalize;
            // The search box is hidden and its watermark emptied.
            this.SearchBoxVisible = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// <c>true</c> if translation is needed.
        /// </summary>
        public bool DoTranslation
        {
            get
            {
                return doTranslation;
            }
            set
            {
                if (doTranslation != value)
                {
                    doTranslation = value;
                }
            }
        }

        /// <summary>
        /// <c>true</c> if the value assigned to the current property does not respect 
        /// remaining data constaints.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return hasErrors;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event raised when a property cell value has been changed.
        /// </summary>
        public event PropertyGridValueChangedEventHandler PropertyGridValueChanged
        {
            add
            {
                PropertyGridValueChangedEventHandler invoked,
                            comparand,
                            original = this.propertyGridValueChanged;
                do
                {
                    comparand = original;
                    invoked = (PropertyGridValueChangedEventHandler)System.Delegate.Combine(comparand, value);
                    // Compare-and-swap loop: if another thread replaced the delegate between the
                    // read and the exchange, CompareExchange returns the newer value, so the
                    // combine is redone on it and no subscriber is lost.
                    original = System.Threading.Interlocked.CompareExchange(ref this.propertyGridValueChanged, invoked, comparand);
                }
                while (original != comparand);
            }
            remove
            {
                PropertyGridValueChangedEventHandler invoked,
                            comparand,
                            original = this.propertyGridValueChanged;
                do
                {
                    comparand = original;
                    invoked = (PropertyGridValueChangedEventHandler)System.Delegate.Remove(comparand, value);
                    // Same retry rule as the add accessor; removing a handler that was never added
                    // leaves the list unchanged and the loop ends on the first pass.
                    original = System.Threading.Interlocked.CompareExchange(ref this.propertyGridValueChanged, invoked, comparand);
                }
                while (original != comparand);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Forces the <i>AdvPropertyGrid</i> to perform property localization.
        /// </summary>
        /// <remarks>
        /// It's not done by default.
        /// </remarks>
        /// <param name="sender">Event creator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnGridLocalize(object sender, AdvPropertyGridLocalizeEventArgs e)
        {
            // Nothing is localized until an object is selected, since display names are read from
            // its type.
            if (this.SelectedObject != null)
            {
                if (doTranslation)
                {
                    string s = e.Key;
                    // "Appearance" keys keep whatever localization the grid already produced.
                    if (e.Key != "Appearance")
                    {
                        if (e.LocalizationType == ePropertyGridLocalizationType.PropertyName)
                        {
                            // For property names, a DisplayNameAttribute declared on the property
                            // itself (inherited ones are ignored) replaces the raw name as the key
                            // to translate; without one, the property name is translated as is.
                            if (this.SelectedObject.GetType().GetProperty(e.Key) != null)
                            {
                                object[] attrs = this.SelectedObject.GetType().GetProperty(e.Key).GetCustomAttributes(typeof(DisplayNameAttribute), false);
                                if (attrs != null)
                                {
                                    if (attrs.Length != 0)
                                    {
                                        s = ((DisplayNameAttribute)attrs[0]).DisplayName;
                                    }
                                }
                            }
                        }
                        // Category names and other localization types are translated from their
                        // raw key.
                        e.LocalizedValue = Traduction.TradWord(s);
                    }
                }
            }
        }

        /// <summary>
        /// Called <see cref="AdvPropertyGrid.ValidatePropertyValue"/> is fired. 
        /// It raises this instance's <see cref="SpAdvPropertyGrid.PropertyGridValueChanged"/> event.
        /// </summary>
        /// <param name="sender">Event creator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnGridValidatePropertyValue(object sender, ValidatePropertyValueEventArgs e)
        {
            PropertyGridValueChangedEventArgs args = new PropertyGridValueChangedEventArgs(
                e.Target,
                e.PropertyName,
                e.NewValue);
            this.OnPropertyGridValueChanged(args);
            if (args.Cancel)
            {
                e.Cancel = true;
                e.Message = args.ErrorMessage;
                // Cancelling keeps the edit from being applied, and the owner's message becomes
                // the text shown to the user.
                this.hasErrors = true;
            }
            else
            {
                // A value that passes clears the error state, so HasErrors only reflects the last
                // validation that ran.
                this.hasErrors = false;
            }
        }

        /// <summary>
        /// Processes a dialog key while the control has focus.
        /// </summary>
        /// <param name="keyData">The <see cref="System.Windows.Forms.Keys"/> representing the key that was pressed, combined with modifier flags that indicate which combination of CTRL, SHIFT, and ALT keys was pressed at the same time.</param>
        /// <returns>true if the key was processed by the control; otherwise, false.</returns>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            if (keyData == System.Windows.Forms.Keys.Escape)
            {
                if (this.hasErrors)
                {
                    if (this.PropertyTree.SelectedNode != null)
                    {
                        PropertyNode pn = this.PropertyTree.SelectedNode as PropertyNode;
                        if (pn != null)
                        {
                            foreach (object obj in this.SelectedObjects)
                            {
                                ValidatePropertyValueEventArgs args =
                                    new ValidatePropertyValueEventArgs(
                                    pn.PropertyDescriptor.Name,
                                    pn.PropertyValue,
                                    obj);
                                // Escape while an error is shown replays validation of the
                                // selected node's current value on every selected object, so
                                // owners can rerun their checks and the error state is recomputed
                                // before the base handles the key.
                                OnValidatePropertyValue(args);
                            }
                        }
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Prepares error <see cref="PropertyValueErrorSuperTooltip"/>.
        /// </summary>
        /// <param name="e"><see cref="PropertyErrorTooltipEventArgs"/> instance.</param>
        protected override void OnPrepareErrorSuperTooltip(PropertyErrorTooltipEventArgs e)
        {
            // Swaps the placeholder in the tooltip body for a translated label followed by a line
            // break, before the base prepares the tooltip.
            e.TooltipInfo.BodyText = e.TooltipInfo.BodyText.Replace(
                "Property_New_Value",
                Traduction.TradWord(PropertyGridDesigner.TchAdresseGly.ksip) + System.Environment.NewLine);
            base.OnPrepareErrorSuperTooltip(e);
            PropertyGridValueChangedEventArgs args =
                new PropertyGridValueChangedEventArgs(
                    this.SelectedObject,
                    e.PropertyName,
                    e.Value,
                    e.Exception.Message);
            // A value the grid itself rejected (conversion exception) is reported to the owner
            // with the exception text as its error message; Cancel is not read back here.
            this.OnPropertyGridValueChanged(args);
            // Any error tooltip marks the grid as in error, whatever the owner did with the event.
            this.hasErrors = true;
        }

        /// <summary>
        /// Raises the PropertyGridValueChanged event.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        protected virtual void OnPropertyGridValueChanged(PropertyGridValueChangedEventArgs args)
        {
            // Copying into a local before the null check would keep a concurrent unsubscribe from
            // leaving a null to invoke; here the field is read twice.
            if (this.propertyGridValueChanged != null)
            {
                this.propertyGridValueChanged(this, args);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

    /// <summary>
    /// Event arguments for property value changes precedences.
    /// </summary>
    public class PropertyGridValueChangedEventArgs : System.EventArgs
    {
        #region Fields

        /// <summary>
        /// Target object.
        /// </summary>
        private object target;

        /// <summary>
        /// Property name.
        /// </summary>
        private string propertyName;

        /// <summary>
        /// Provided value.
        /// </summary>
        private object value;

        /// <summary>
        /// Provided error message.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// should the property changing be cancelled ?
        /// </summary>
        private bool cancel;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new PropertyGridValueChangedEventArgs object.
        /// </summary>
        /// <param name="target">Target object.</param>
        /// <param name="propertyName">Property name.</param>
        /// <param name="value">Value that should be assigned to the property.</param>
        /// <param name="errorMessage">Here you can indicate to the container an error message that should be displayed 
        /// to the user. It can be empty too, in this situation, the container should try to find wrong values.</param>
        public PropertyGridValueChangedEventArgs(object target, string propertyName, object value, string errorMessage = "")
        {
            this.target = target;
            this.propertyName = propertyName;
            this.value = value;
            // Defaults to an empty message when the grid raises the event for a value it validates
            // itself.
            this.errorMessage = errorMessage;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Target object.
        /// </summary>
        public object Target
        {
            get
            {
                return target;
            }
        }

        /// <summary>
        /// Property name.
        /// </summary>
        public string PropertyName
        {
            get
            {
                return propertyName;
            }
        }

        /// <summary>
        /// Provided value.
        /// </summary>
        public object Value
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Error message.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }

        /// <summary>
        /// should the property changing be cancelled ?
        /// </summary>
        public bool Cancel
        {
            get
            {
                return cancel;
            }
            set
            {
                cancel = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Description attribute whose text is translated.
    /// </summary>
    public class SpDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        /// <summary>
        /// Initializes a new SpDescriptionAttribute object.
        /// </summary>
        /// <param name="key">Key.</param>
        public SpDescriptionAttribute(string key)
            : base(Localize(key))
        {
        }
        /// <summary>
        /// Returns the translation matching a key.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <returns>Translation.</returns>
        public static string Localize(string key)
        {
            // Runs when the attribute is constructed, so the description uses the translation
            // current at that time.
            return Traduction.TradWord(key);
        }
    }

    #endregion
}
