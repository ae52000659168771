/*
 * Shows a numeric measurement in an editable text box with a unit label beside it, converting
 * between a stored double and its displayed text through a UnitConverter. Values arrive through
 * SP_Val or ObjectValue, which clamp to the bounds, update currentValue, render the text with
 * converter.SetVal and raise change notifications. Typed input is filtered in KeyPress and parsed
 * back into currentValue on KeyUp with converter.GetVal. Setters that change decimals, separator,
 * unit or measurement type first push the setting into the converter, then re-render the text. Two
 * separate null notions are shared across members: hasNullValue (the bound value is DBNull) and
 * nullState (isNull, which blanks and disables the box). Copy, cut and paste carry both the text
 * and a typed value object.
 */
using Traduction = ValvoNia.Base.Traduction;
using DevComponents.DotNetBar.Validator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using ValvoNia.UI;

namespace ElnoRa {
    [DefaultBindingProperty("SP_Val")]
    public partial class TexteBoxMesure : SpUserControl, INotifyPropertyChanged, ICustomTradItem {
        /// <summary>
        /// Pixels the unit label takes when shown; SP_Affichage_Unite grows or shrinks the whole
        /// control by exactly this amount, so the text box keeps its width.
        /// </summary>
        private const int UnitLabelWidth = 50;
        /// <summary>
        /// Shared by every render and parse path. It is created in the constructor before
        /// InitializeComponent, so any setter that reaches it already has an instance.
        /// </summary>
        private UnitConverter converter;
        private Unite unite;
        private DecimalSeparator decimalSeparator;
        /// <summary>
        /// Defaults to 2; the setter applies only values up to 10.
        /// </summary>
        private int nbDecimale = 2;
        /// <summary>
        /// The stored value that every getter reports. While hasNullValue is true it is held at 0.
        /// </summary>
        private double currentValue;
        private MeasurementType measurementType;
        private bool allowNegative;
        /// <summary>
        /// Backs isNull. It is independent of hasNullValue: a control can be blanked with a real
        /// value behind it, and that value comes back when isNull is cleared.
        /// </summary>
        private bool nullState;
        private bool showUnit = true;
        private Color textBoxBackColor = Color.White;
        private Color textBoxForeColor = Color.Black;
        /// <summary>
        /// Restored into currentValue when isNull goes back to false. SP_Val keeps it in step with
        /// each accepted value.
        /// </summary>
        private double valueBeforeNull;
        /// <summary>
        /// Set just before RefreshUnitLabel writes the label, so LabelXUnite_TextChanged can tell
        /// its own write from a write made elsewhere.
        /// </summary>
        private bool unitLabelUpdating;
        /// <summary>
        /// True while ObjectValue holds DBNull. The text is then empty and ObjectValue returns
        /// DBNull.Value.
        /// </summary>
        private bool hasNullValue;
        private bool supportNullValue;
        /// <summary>
        /// SP_Val clamps to these bounds, while KeyUp drops typed values outside them instead of
        /// clamping.
        /// </summary>
        private double minimumValue = double.MinValue;
        private double maximumValue = double.MaxValue;
        /// <summary>
        /// The custom validator runs only when both this and errorItemInstance are set.
        /// </summary>
        private MethodInfo errorCheckingMethod;
        private object errorItemInstance;
        private bool ignoreRoundedImperial;
        /// <summary>
        /// Both tooltip objects are created in OnCreateControl and attached to the inner text box.
        /// </summary>
        private SuperTooltip superTooltip;
        private SuperTooltipInfo superTooltipInfo;
        [Category("SelbeRel"), Browsable(true), Description("Indique le changement de valeur d'une propriété.")]
        public event PropertyChangedEventHandler PropertyChanged;
        [Category("SelbeRel"), Browsable(true), Description("Indique le changement de valeur de la propriété 'ReadOnly'.")]
        public event EventHandler ReadOnlyChanged;
        [Category("SelbeRel"), Browsable(true), Description("Indique que la touche Entrée est pressée.")]
        public event EventHandler KeyEnterPressed;
        [Category("SelbeRel"), Browsable(true), Description("Indique le changement de valeur de la propriété 'ReadOnly'.")]
        public event EventHandler ValueChanged;
        [Category("SelbeRel"), Browsable(true), Description("Indique si le contrôle peut recevoire la valeur Null sur la propriété ObjectValue."), Bindable(true), DefaultValue(false)]
        public bool SupportNullValue {
            get {
                return supportNullValue;
            }

            set {
                // The branch and its notification only run when the value actually changes.
                if (supportNullValue != value) {
                    supportNullValue = value;
                    OnPropertyChanged(cp.eab(21214));
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Valeur à afficher"), Bindable(true), DefaultValue(0d)]
        public object ObjectValue {
            get {
                if (hasNullValue) {
                    return DBNull.Value;
                }
                return SP_Val;
            }

            set {
                if (value == DBNull.Value || value == null) {
                    if (supportNullValue) {
                        // Only the first switch to null does any work, so assigning null again
                        // raises nothing.
                        if (!hasNullValue) {
                            hasNullValue = true;

                            // While isNull is set the text is already empty and stays that way.
                            if (!isNull) {
                                textBoxUnite.Text = string.Empty;
                            }

                            // Forcing currentValue to 0 keeps SP_Val at 0 while null. Because
                            // SP_Val also treats hasNullValue as a change, a later SP_Val = 0
                            // still leaves the null state.
                            if (currentValue != 0) {
                                currentValue = 0;
                                valueBeforeNull = 0;
                                OnValueChanged();
                                OnPropertyChanged(cp.eab(21180));
                            }

                            // This notification is raised on every switch to null, even when the
                            // value was already 0.
                            OnPropertyChanged(cp.eab(21126));
                        }
                    }
                    else {
                        SP_Val = 0;
                    }
                }
                else if (value is double) {
                    SP_Val = (double)value;
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Nombre de decimale à afficher"), DefaultValue(2)]
        public int SP_Nb_Decimale {
            get {
                return nbDecimale;
            }

            set {
                // Values above 10 are dropped without notice, and the converter keeps its previous
                // decimal count.
                if (value <= 10) {
                    nbDecimale = value;
                    converter.SP_Nb_Decimale = nbDecimale;
                    OnPropertyChanged(cp.eab(20824));

                    // Re-renders the stored value with the new decimal count. It is skipped while
                    // isNull so the blanked box stays empty.
                    if (!isNull) {
                        textBoxUnite.Text = converter.SetVal(currentValue);
                    }

                    Invalidate();
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Separateur de decimale"), DefaultValue(DecimalSeparator.Comma)]
        private DecimalSeparator DecimalSeparatorMode {
            get {
                return decimalSeparator;
            }

            set {
                decimalSeparator = value;
                converter.SP_separation_decimale = decimalSeparator;

                if (!isNull) {
                    textBoxUnite.Text = converter.SetVal(currentValue);
                }

                OnPropertyChanged(cp.eab(20969));
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Unite metrique ou imperial"), DefaultValue(Unite.Metrique)]
        public Unite SP_Unite {
            get {
                return unite;
            }

            set {
                if (unite != value) {
                    unite = value;
                    // The converter is updated before SetVal so the text shows the new unit.
                    // currentValue itself is not changed; only its rendering is.
                    converter.SP_Unite = unite;

                    if (!isNull) {
                        textBoxUnite.Text = converter.SetVal(currentValue);
                    }

                    OnPropertyChanged(cp.eab(20979));
                    // The label depends on the unit, so it is rebuilt after each unit switch.
                    RefreshUnitLabel();
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Unite metrique:0 ou imperial:1"), Bindable(true), DefaultValue(0)]
        public int SP_UniteObject {
            get {
                return (int)SP_Unite;
            }

            set {
                // Any positive int selects Imperial, and zero or a negative value selects
                // Metrique; for example, 2 gives Imperial and -1 gives Metrique.
                if (value > 0) {
                    SP_Unite = Unite.Imperial;
                    return;
                }
                SP_Unite = Unite.Metrique;
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Valeur à afficher"), Bindable(true), DefaultValue(0d)]
        public double SP_Val {
            get {
                return currentValue;
            }

            // Clamps first, then compares. For example, with MaximumValue 100, assigning 150
            // stores 100; if 100 was already stored and not null, nothing is raised. If the
            // minimum is above the maximum, the minimum wins because it is applied second.
            set {
                if (value > maximumValue) {
                    value = maximumValue;
                }

                if (value < minimumValue) {
                    value = minimumValue;
                }

                // hasNullValue forces the update, so assigning the number already stored still
                // leaves the null state.
                if (currentValue != value || hasNullValue) {
                    currentValue = value;
                    valueBeforeNull = value;

                    // While isNull is set, currentValue and valueBeforeNull still take the new
                    // value but the text stays empty and hasNullValue is left as it is. Clearing
                    // isNull later shows the new value only if hasNullValue is false.
                    if (!isNull) {
                        hasNullValue = false;
                        textBoxUnite.Text = converter.SetVal(currentValue);
                    }

                    // Three notifications go out in this order: a property change, ValueChanged,
                    // then a second property change.
                    OnPropertyChanged(cp.eab(20915));
                    OnValueChanged();
                    OnPropertyChanged(cp.eab(20869));
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Type de mesure à afficher"), DefaultValue(MeasurementType.Distance)]
        public MeasurementType SP_Type {
            get {
                return measurementType;
            }

            set {
                if (measurementType != value) {
                    measurementType = value;
                    // As with the unit, the converter changes first so the text and the label
                    // re-render for the new measurement type.
                    converter.SP_Type = measurementType;

                    if (!isNull) {
                        textBoxUnite.Text = converter.SetVal(currentValue);
                    }

                    RefreshUnitLabel();
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Type de mesure à afficher"), Bindable(true), DefaultValue(0)]
        public int SP_Type_Int {
            get {
                return (int)SP_Type;
            }

            set {
                // The cast accepts any int, including one with no matching MeasurementType member.
                SP_Type = (MeasurementType)value;
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Valeur Négative autorisé"), DefaultValue(false)]
        public bool SP_Allow_Negatif {
            get {
                return allowNegative;
            }

            set {
                if (allowNegative != value) {
                    allowNegative = value;

                    // Turning negatives off while the value is negative resets it to 0 through
                    // SP_Val, so clamping and notifications still apply; for example, -3 becomes
                    // 0, or MinimumValue if that is higher.
                    if (!allowNegative && currentValue < 0) {
                        SP_Val = 0;
                    }
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Affichage de l'unite"), DefaultValue(true)]
        public bool SP_Affichage_Unite {
            get {
                return showUnit;
            }

            set {
                if (showUnit != value) {
                    showUnit = value;

                    if (!value) {
                        // The label is resized only from exactly 50 to 0, or from 0 to 50. This
                        // keeps repeated toggles from shrinking or growing the control more than
                        // once.
                        if (labelXUnite.Size.Width == UnitLabelWidth) {
                            SuspendLayout();
                            Size = new Size(Size.Width - UnitLabelWidth, Size.Height);
                            labelXUnite.Size = new Size(0, labelXUnite.Height);
                            ResumeLayout();
                        }
                    }
                    else {
                        if (labelXUnite.Size.Width == 0) {
                            SuspendLayout();
                            Size = new Size(Size.Width + UnitLabelWidth, Size.Height);
                            labelXUnite.Size = new Size(UnitLabelWidth, labelXUnite.Height);
                            ResumeLayout();
                        }
                    }

                    OnPropertyChanged(cp.eab(20590));
                    Invalidate();
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Couleur du background de la textbox")]
        public Color TextBoxBackColor {
            get {
                return textBoxBackColor;
            }

            set {
                textBoxBackColor = value;

                // The colour is always stored but is applied only while the box is editable and
                // enabled. The ReadOnly setter and TextBoxUnite_EnabledChanged apply it later when
                // that state returns.
                if (!textBoxUnite.ReadOnly && textBoxUnite.Enabled) {
                    textBoxUnite.BackColor = textBoxBackColor;
                    Invalidate();
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Couleur du background de la textbox")]
        public Color TextBoxForeColor {
            get {
                return textBoxForeColor;
            }

            set {
                textBoxForeColor = value;

                if (!textBoxUnite.ReadOnly && textBoxUnite.Enabled) {
                    textBoxUnite.ForeColor = textBoxForeColor;
                    Invalidate();
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Permet d'afficher ou pas les bords."), DefaultValue(false)]
        public bool Border {
            get {
                // The getter reports whether the border colour is transparent. Setting true leaves
                // the border colour as it is.
                return textBoxUnite.Border.BorderColor == Color.Transparent;
            }

            set {
                if (!value) {
                    textBoxUnite.Border.BorderColor = Color.Transparent;
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Permet de mettre a null le control"), Bindable(true), DefaultValue(false)]
        public bool isNull {
            get {
                return nullState;
            }

            set {
                if (nullState != value) {
                    nullState = value;

                    if (value) {
                        valueBeforeNull = currentValue;
                        textBoxUnite.Text = string.Empty;
                        // This goes through this class's Enabled property, so the inner box is
                        // disabled and its EnabledChanged handler greys it out.
                        Enabled = false;
                    }
                    else {
                        currentValue = valueBeforeNull;
                        Enabled = true;

                        if (!hasNullValue) {
                            textBoxUnite.Text = converter.SetVal(currentValue);
                        }
                        else {
                            textBoxUnite.Text = string.Empty;
                        }
                    }
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Obtient ou définit si l'élément est en lecture seul"), DefaultValue(false)]
        public bool ReadOnly {
            get {
                return textBoxUnite.ReadOnly;
            }

            set {
                if (textBoxUnite.ReadOnly != value) {
                    textBoxUnite.ReadOnly = value;

                    if (value) {
                        // Uses the same grey that TextBoxUnite_EnabledChanged uses for a disabled
                        // box.
                        textBoxUnite.BackColor = Color.FromArgb(224, 224, 224);
                    }
                    else {
                        // A box that leaves read-only mode while disabled stays grey; the stored
                        // colour comes back when it is enabled again.
                        if (textBoxUnite.Enabled) {
                            textBoxUnite.BackColor = textBoxBackColor;
                        }
                    }

                    Invalidate();
                    // ReadOnlyChanged is raised only on an actual change.
                    OnReadOnlyChanged();
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Obtient ou définit si l'élément est en lecture seul"), DefaultValue(false)]
        public bool MandatoryField {
            get {
                return textBoxUnite.MandatoryField;
            }

            set {
                textBoxUnite.MandatoryField = value;
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Active ou desactive le control"), DefaultValue(true)]
        public bool Enabled {
            // Reads and writes the inner text box's enabled state, not the user control's own.
            // Refresh then repaints the control at once.
            get {
                return textBoxUnite.Enabled;
            }

            set {
                if (textBoxUnite.Enabled != value) {
                    textBoxUnite.Enabled = value;
                    Refresh();
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Valeur maximum autorisée par le contrôle."), DefaultValue(double.MinValue)]
        public double MinimumValue {
            get {
                return minimumValue;
            }

            set {
                // Raising the minimum above the current value pulls the value up through SP_Val;
                // for example, value 2 with minimum 5 becomes 5. Lowering it leaves the value
                // alone.
                if (minimumValue != value) {
                    minimumValue = value;

                    if (SP_Val < minimumValue) {
                        SP_Val = minimumValue;
                    }
                }
            }
        }

        [Category("SelbeRel"), Browsable(true), Description("Valeur maximum autorisée par le contrôle."), DefaultValue(double.MaxValue)]
        public double MaximumValue {
            get {
                return maximumValue;
            }

            set {
                // Lowering the maximum below the current value pulls the value down through
                // SP_Val, which also raises the value notifications. Raising it leaves the value
                // alone.
                if (maximumValue != value) {
                    maximumValue = value;

                    if (SP_Val > maximumValue) {
                        SP_Val = maximumValue;
                    }
                }
            }
        }

        [Category("SelbeRel"), Browsable(false), Description("Définit la méthode de vérification à appeler."), DefaultValue(null)]
        public MethodInfo ErrorCheckingMethod {
            get {
                return errorCheckingMethod;
            }

            set {
                if (errorCheckingMethod != value) {
                    errorCheckingMethod = value;
                    // The validator is enabled only once both the method and its instance are set,
                    // so the two can be assigned in either order.
                    customValidator.Enabled = errorCheckingMethod != null && errorItemInstance != null;
                }
            }
        }

        [Category("SelbeRel"), Browsable(false), Description("Définit l'instance permettant l'appel."), DefaultValue(null)]
        public object ErrorItemInstance {
            get {
                return errorItemInstance;
            }

            set {
                if (errorItemInstance != value) {
                    errorItemInstance = value;
                    customValidator.Enabled = errorCheckingMethod != null && errorItemInstance != null;
                }
            }
        }

        [Category("SelbeRel"), Browsable(false), Description("Obtient ou définit on ignore l'arrondi pour les impérial"), DefaultValue(false)]
        public bool IgnoreRoundedImperial {
            get {
                return ignoreRoundedImperial;
            }

            set {
                ignoreRoundedImperial = value;
            }
        }
        /// <summary>
        /// The converter is built from the field defaults read through the property getters, before
        /// InitializeComponent creates the text box that the setters write to.
        /// </summary>
        public TexteBoxMesure() : base(false) {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            converter = new UnitConverter(SP_Nb_Decimale, DecimalSeparatorMode, SP_Unite, SP_Type);
            InitializeComponent();

            // Replaces the White default with the colour the designer gave the text box, so
            // ReadOnly and Enabled changes restore that colour.
            textBoxBackColor = textBoxUnite.BackColor;
            // Subscribed after InitializeComponent because the label only exists from then on. The
            // first label text is then set by RefreshUnitLabel below.
            labelXUnite.TextChanged += LabelXUnite_TextChanged;
            converter.SP_Unite = SP_Unite;

            if (!isNull) {
                textBoxUnite.Text = converter.SetVal(currentValue);
            }

            RefreshUnitLabel();
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; each setter passes its own name
        /// string.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnReadOnlyChanged() {
            if (ReadOnlyChanged != null) {
                ReadOnlyChanged(this, new EventArgs());
            }
        }

        protected virtual void OnValueChanged() {
            if (ValueChanged != null) {
                ValueChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The tooltip is created here rather than in the constructor. Whether it shows at all is
        /// decided on each display in SuperTooltip_BeforeTooltipDisplay.
        /// </summary>
        protected override void OnCreateControl() {
            superTooltip = new SuperTooltip();
            superTooltipInfo = new SuperTooltipInfo();
            base.OnCreateControl();
            superTooltip.SetSuperTooltip(textBoxUnite, superTooltipInfo);
            superTooltip.BeforeTooltipDisplay += SuperTooltip_BeforeTooltipDisplay;
        }

        /// <summary>
        /// The tooltip shows only when Tools.IsUserSelbeRel accepts the current login and the unit
        /// is Imperial. Its body is then the raw stored double rather than the converter's
        /// formatted text. Every other case cancels the display, and exceptions are swallowed.
        /// </summary>
        private void SuperTooltip_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e) {
            try {
                if (Tools.IsUserSelbeRel(CurrentUser.Login) && superTooltipInfo != null) {
                    if (unite == Unite.Imperial) {
                        superTooltipInfo.BodyText = currentValue.ToString();
                        return;
                    }
                }

                e.Cancel = true;
            } catch (Exception) {
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (superTooltip != null) {
                    // Unsubscribes before disposing so the handler is not left attached to the
                    // disposed tooltip.
                    superTooltip.BeforeTooltipDisplay -= SuperTooltip_BeforeTooltipDisplay;
                    superTooltip.Dispose();
                    superTooltip = null;
                }
                if (components != null) {
                    components.Dispose();
                    errorCheckingMethod = null;
                    errorItemInstance = null;
                }
            }
            base.Dispose(disposing);
        }

        private void RefreshUnitLabel() {
            // The label text is the converter's unit name passed through Traduction.TradWord.
            string libelle = converter.sLibUnit();
            unitLabelUpdating = true;
            labelXUnite.Text = Traduction.TradWord(libelle);
        }

        private void LabelXUnite_TextChanged(object sender, EventArgs e) {
            // A label change made anywhere else, such as by a translation pass, is overwritten
            // with the converter's label. The flag is then cleared after each event.
            if (!unitLabelUpdating) {
                RefreshUnitLabel();
            }

            unitLabelUpdating = false;
        }

        private void TextBoxUnite_KeyPress(object sender, KeyPressEventArgs e) {
            // Character 127 skips filtering altogether. Otherwise digits, backspace (8), '.', ','
            // and '-' (when negatives are allowed) go straight to the separator swap below.
            if (e.KeyChar != 127) {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != ',' && (!allowNegative || e.KeyChar != '-')) {
                    // Space, apostrophe, double quote, slash and '-' (when negatives are not
                    // allowed) are accepted only for an Imperial distance, and they skip the
                    // separator swap. Any other character is rejected by e.Handled.
                    if (e.KeyChar == ' ' || e.KeyChar == '\'' || e.KeyChar == '"' || e.KeyChar == '/' || !allowNegative && e.KeyChar == '-') {
                        if (unite == Unite.Imperial && measurementType == MeasurementType.Distance) {
                            if (allowNegative) {
                                base.OnKeyPress(e);
                                return;
                            }

                            // Without negatives, a quote or apostrophe is accepted only if the
                            // text does not already contain the checked string, and '-' only if it
                            // contains neither of the other two. Space and slash are always
                            // accepted.
                            if (e.KeyChar == '"' || e.KeyChar == '\'') {
                                if (!textBoxUnite.Text.Contains(cp.eab(20508))) {
                                    base.OnKeyPress(e);
                                    return;
                                }
                            }
                            else if (e.KeyChar == '-') {
                                if (!textBoxUnite.Text.Contains(cp.eab(20678)) && !textBoxUnite.Text.Contains(cp.eab(20696))) {
                                    base.OnKeyPress(e);
                                    return;
                                }
                            }
                            else {
                                base.OnKeyPress(e);
                                return;
                            }
                        }
                    }

                    e.Handled = true;
                    return;
                }
            }

            // In Comma mode a typed ',' is turned into '.'; in any other mode a typed '.' is
            // turned into ','. Because KeyChar is changed inside KeyPress, the text box inserts
            // the swapped character.
            if (decimalSeparator == DecimalSeparator.Comma) {
                if (e.KeyChar == ',') {
                    e.KeyChar = '.';
                }
            }

            else if (e.KeyChar == '.') {
                e.KeyChar = ',';
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// On leaving the box, any partly typed text is replaced by the formatted stored value.
        /// This is skipped while blanked or null.
        /// </summary>
        private void TextBoxUnite_Validated(object sender, EventArgs e) {
            if (!isNull) {
                if (!hasNullValue) {
                    textBoxUnite.Text = converter.SetVal(currentValue);
                }
            }
        }

        private void TextBoxUnite_KeyUp(object sender, KeyEventArgs e) {
            if (!nullState) {
                // Runs after each key release except the arrow keys, so the value follows typing
                // one key at a time.
                if (e.KeyData != Keys.Up && e.KeyData != Keys.Down && e.KeyData != Keys.Right && e.KeyData != Keys.Left) {
                    // Enter reformats the text and raises KeyEnterPressed, but only when the value
                    // is not null.
                    if (e.KeyData == Keys.Return) {
                        if (!hasNullValue) {
                            textBoxUnite.Text = converter.SetVal(currentValue);

                            if (KeyEnterPressed != null) {
                                KeyEnterPressed.Invoke(this, new EventArgs());
                            }
                        }
                    }
                    else if (e.KeyData == Keys.Delete) {
                        if (ReadOnly) {
                            return;
                        }
                        // Goes through ObjectValue, so Delete enters the null state when
                        // SupportNullValue is true and stores 0 otherwise.
                        ObjectValue = null;
                    }
                    else {
                        // Both the stored value and the typed text go through the same
                        // SetVal/GetVal round trip, so they are compared as the converter renders
                        // them. For example, if SetVal shows 1.234 as "1.23", leaving "1.23" in
                        // the box keeps 1.234 stored.
                        double previous = converter.GetVal(converter.SetVal(currentValue));
                        double typed = converter.GetVal(converter.SetVal(converter.GetVal(textBoxUnite.Text)));

                        if (ignoreRoundedImperial) {
                            // Parses the text directly, so any precision typed beyond the rendered
                            // form is kept.
                            typed = converter.GetVal(textBoxUnite.Text);
                        }

                        if (typed != previous || hasNullValue) {
                            // A typed value outside the bounds is dropped: currentValue stays, and
                            // the text keeps what was typed until Validated reformats it.
                            if (typed >= minimumValue && typed <= maximumValue) {
                                hasNullValue = false;
                                currentValue = typed;
                                OnPropertyChanged(cp.eab(22373));
                                OnValueChanged();
                                OnPropertyChanged(cp.eab(22394));
                            }
                        }
                    }
                }
            }
        }

        private void TextBoxUnite_EnabledChanged(object sender, EventArgs e) {
            // Both the inner box and the control leave the tab order while disabled.
            textBoxUnite.TabStop = textBoxUnite.Enabled;
            TabStop = textBoxUnite.Enabled;

            if (textBoxUnite.Enabled) {
                if (!textBoxUnite.ReadOnly) {
                    textBoxUnite.BackColor = textBoxBackColor;
                }
            }
            else {
                // Disabled always means grey, whatever the read-only state or the stored colour.
                textBoxUnite.BackColor = Color.FromArgb(224, 224, 224);
            }

            textBoxUnite.Invalidate();
        }

        private void CustomValidator_ValidateValue(object sender, ValidateValueEventArgs e) {
            if (e.ControlToValidate is TextBox) {
                if (errorCheckingMethod != null) {
                    if (errorItemInstance != null) {
                        // The method is invoked on the instance with no arguments. A non-empty
                        // string result sets the error on this control and fails validation, while
                        // an empty, whitespace or non-string result clears it. When the checked
                        // control is not a TextBox, or either reference is missing, IsValid is
                        // left untouched.
                        string errorMessage = errorCheckingMethod.Invoke(errorItemInstance, null) as string;

                        if (!string.IsNullOrWhiteSpace(errorMessage)) {
                            errorProvider.SetError(this, errorMessage);
                            e.IsValid = false;
                        }
                        else {
                            errorProvider.SetError(this, null);
                            e.IsValid = true;
                        }
                    }
                }
            }
        }

        private void TextBoxUnite_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.V && e.Control) {
                System.Windows.IDataObject dataObject = System.Windows.Clipboard.GetDataObject();
                // A typed value in the clipboard wins over plain text. If its measurement type
                // differs, the paste is ignored and the plain text is not tried.
                if (dataObject != null && dataObject.GetDataPresent(cp.eab(22317))) {
                    TextBoxMesureValue mesureValue = dataObject.GetData(cp.eab(22317)) as TextBoxMesureValue;

                    if (mesureValue != null && mesureValue.Type == SP_Type) {
                        SP_Val = mesureValue.Value;
                    }
                }
                else if (System.Windows.Clipboard.ContainsText(System.Windows.TextDataFormat.Text)) {
                    string text = System.Windows.Clipboard.GetText(System.Windows.TextDataFormat.Text);
                    // Plain text is parsed by the converter and stored through SP_Val, so the
                    // bounds apply.
                    SP_Val = converter.GetVal(text);
                }

                // Suppressing the key stops the text box from pasting the raw clipboard text
                // itself.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.C && e.Control) {
                CopyToClipboard();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.X && e.Control) {
                // With no selection, Ctrl+X copies the whole value and then stores 0. With a
                // selection, only the selected text goes to the clipboard and is removed, with the
                // caret kept at the selection start; currentValue is updated by the KeyUp parse
                // when the key is released.
                if (textBoxUnite.SelectionLength == 0) {
                    CopyToClipboard();
                    SP_Val = 0;
                }
                else {
                    System.Windows.Clipboard.SetText(textBoxUnite.SelectedText);
                    int selectionStart = textBoxUnite.SelectionStart;
                    textBoxUnite.Text = textBoxUnite.Text.Remove(textBoxUnite.SelectionStart, textBoxUnite.SelectionLength);
                    textBoxUnite.SelectionStart = selectionStart;
                }

                e.SuppressKeyPress = true;
            }
            else {
                e.SuppressKeyPress = false;
            }
        }

        private void CopyToClipboard() {
            System.Windows.Forms.DataObject dataObject = new System.Windows.Forms.DataObject();
            // Holds the type and the raw stored value, so a paste into a box of the same type gets
            // that value rather than the rounded text.
            TextBoxMesureValue mesureValue = new TextBoxMesureValue(SP_Type, SP_Val);

            if (textBoxUnite.SelectionLength == 0) {
                dataObject.SetText(textBoxUnite.Text);
            }
            else {
                dataObject.SetText(textBoxUnite.SelectedText);
            }

            dataObject.SetData(cp.eab(22509), mesureValue);
            System.Windows.Clipboard.SetDataObject(dataObject);
        }

        public void SetKeyPress(KeyPressEventArgs e) {
            // Runs a key from outside through the same filter, so the separator swap and the
            // imperial rules apply.
            TextBoxUnite_KeyPress(this, e);

            if (!e.Handled) {
                // If accepted, the whole text is replaced by that one character with the caret
                // after it. currentValue is not updated here.
                textBoxUnite.SelectionLength = textBoxUnite.Text.Length;
                textBoxUnite.Text = e.KeyChar.ToString();
                textBoxUnite.SelectionStart = textBoxUnite.Text.Length;
            }
        }

        public void SelectAll() {
            textBoxUnite.SelectAll();
        }

        /// <summary>
        /// Returns false and DoTrad does nothing; the unit label is translated in RefreshUnitLabel
        /// instead.
        /// </summary>
        bool ICustomTradItem.TradSubItems {
            get {
                return false;
            }
        }

        void ICustomTradItem.DoTrad() {
        }
    }
}
