/*
 * A WinForms user control that edits a nullable measurement in a text box, with a translated unit
 * label docked to its right. Text is formatted and parsed through a UnitConverter that holds
 * copies of the control's digit count, separator, unit system and measurement type. Each setter
 * for those settings updates the converter and reformats the text through SetMeasure, unless the
 * control is in the null state. Keystrokes are filtered in the KeyPress handler, and every KeyUp
 * re-parses the text into the value. IsNull saves the value, then blanks and disables the text
 * box; clearing IsNull restores the saved value.
 */
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;

namespace ElnoRa
{
    /// <summary>
    /// Value is the default binding target, but its setter raises no notification; bound sources
    /// learn of user edits only through PropertyChanged("Value"), which is raised from the KeyUp
    /// handler.
    /// </summary>
    [System.ComponentModel.DefaultBindingProperty("Value")]
    public class SpMeasureInput : SpUserControl, System.ComponentModel.INotifyPropertyChanged, ICustomTradItem
    {
        #region Properties

        /// <summary>Indique le changement de valeur d'une propriété.</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Indique le changement de valeur d'une propriété.")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>Indique le changement de valeur de la propriété 'ReadOnly'.</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Indique le changement de valeur de la propriété 'ReadOnly'.")]
        public event EventHandler ReadOnlyChanged;

        /// <summary>Indique que la touche Entrée est pressée.</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Indique que la touche Entrée est pressée.")]
        public event EventHandler KeyEnterPressed;

        /// <summary>
        /// Width given to the unit label when DisplayUnit is on; it matches the label's designer
        /// width and MaximumSize of 50.
        /// </summary>
        private const int TEXTBOX_MIN_WIDTH = 50;

        private int pDecimalDigits = 2;
        /// <summary>Nombre de decimale à afficher</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Nombre de decimale à afficher")]
        [System.ComponentModel.DefaultValue(2)]
        public int DecimalDigits {
            get { return pDecimalDigits; }
            set
            {
                // Values above 10 are silently ignored, while zero and negative values are
                // accepted as they are.
                if (value <= 10)
                {
                    pDecimalDigits = value;
                    // The converter keeps its own copy, so every setting must be pushed into it
                    // before SetMeasure formats with it.
                    m_pUnitConv.SP_Nb_Decimale = pDecimalDigits;

                    OnPropertyChanged("DecimalDigits");

                    if (IsNull == false) this.SetMeasure();

                    this.Invalidate();
                }
            }
        } 
        
        private DecimalSeparator pDecimalSeparator;
        /// <summary>Separateur de decimale</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Separateur de decimale")]
        [System.ComponentModel.DefaultValue(DecimalSeparator.Dot)]
        public DecimalSeparator DecimalSeparator {
            get { return pDecimalSeparator; }
            set
            {
                pDecimalSeparator = value;
                m_pUnitConv.SP_separation_decimale = pDecimalSeparator;

                if (IsNull == false) this.SetMeasure();

                OnPropertyChanged("DecimalSeparator");
            }
        }

        private Unite pUnit = Unite.Metrique;
        /// <summary>Unite metrique ou imperial</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Unite metrique ou imperial")]
        [System.ComponentModel.DefaultValue(Unite.Metrique)]
        public Unite Unit {
            get {return pUnit;}
            set
            {
                if (pUnit != value)
                {
                    this.pUnit = value;
                    m_pUnitConv.SP_Unite = pUnit;
                    if (IsNull == false) this.SetMeasure();

                    OnPropertyChanged("Unit");

                    SetUnite();
                }
            }
        }

        /// <summary>Unite metrique:0 ou imperial:1</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Unite metrique:0 ou imperial:1")]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int UnitInt {
            // Casts the enum, so the result is whatever integer backs the current Unite member.
            get { return (int)this.Unit; }
            set 
            {
                // Any positive number selects Imperial, and zero or any negative number selects
                // Metrique; for example 5 gives Imperial and -1 gives Metrique.
                if (value > 0) this.Unit = Unite.Imperial;
                else this.Unit = Unite.Metrique;
            }
        }

        private double? pValue;  
        /// <summary>Valeur à afficher</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Valeur à afficher")]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.DefaultValue(0.0)]
        public double? Value {
            get {
                return pValue;
            }
            set {
                // Assigning the same value does nothing, so the text is not reformatted and the
                // caret stays where it is.
                if (pValue != value)
                {
                    pValue = value;
                    // While the control is null the text stays blank; the new value is also stored
                    // in m_lastValue, because clearing IsNull copies m_lastValue back over pValue.
                    if (IsNull == false) this.SetMeasure();
                    else m_lastValue = value;
                }
            }
        }

        private MeasurementType pType = MeasurementType.Distance;
        /// <summary>Type de mesure à afficher</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Type de mesure à afficher")]
        [System.ComponentModel.DefaultValue(MeasurementType.Distance)]
        public MeasurementType MeasureType
        {
            get { return pType; }
            set
            {
                // Reassigning the same type is skipped, which also avoids translating the unit
                // label again.
                if (pType != value)
                {
                    pType = value;
                    m_pUnitConv.SP_Type = pType;
                    if (IsNull == false) this.SetMeasure();

                    // The unit text depends on both the unit system and the measurement type, so
                    // the label is refreshed after either one changes.
                    SetUnite();
                }
            }
        }

        /// <summary>Type de mesure à afficher</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Type de mesure à afficher")]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int TypeInt {
            get { return (int)this.MeasureType; }
            set 
            {
                // The integer is cast without a range check, so a number with no matching
                // MeasurementType member is stored as it is.
                this.MeasureType = (MeasurementType)value; 
            }
        }


        /// <summary>Valeur Négative autorisé</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Valeur Négative autorisé")]
        [System.ComponentModel.DefaultValue(false)]
        public bool AllowNegative { 
            // Checked only by the KeyPress filter; negative numbers assigned through Value are not
            // rejected.
            get; 
            set; 
        }

        private bool pDisplayUnit = true;
        /// <summary>Affichage de l'unite</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Affichage de l'unite")]
        [System.ComponentModel.DefaultValue(true)]
        public bool DisplayUnit
        {
            get { return pDisplayUnit; }
            set 
            {
                // The whole control grows or shrinks by the label width so the text box keeps its
                // width; for example, hiding the unit on a 240-wide control makes it 190 wide with
                // a zero-width label.
                if (pDisplayUnit != value)
                {
                    pDisplayUnit = value;
                    if (value == false)
                    {
                        // Nothing is resized unless the label is exactly 50 wide (or exactly 0
                        // wide below), so a label at any other width is left alone.
                        if (m_pLabelUnit.Size.Width == TEXTBOX_MIN_WIDTH)
                        {
                            // Layout is suspended so the control and the label are resized in one
                            // layout pass.
                            this.SuspendLayout();
                            this.Size = new Size(this.Size.Width - TEXTBOX_MIN_WIDTH, this.Size.Height);
                            m_pLabelUnit.Size = new Size(0, m_pLabelUnit.Height);
                            this.ResumeLayout();
                        }
                    }
                    else
                    {
                        if (m_pLabelUnit.Size.Width == 0)
                        {
                            this.SuspendLayout();
                            m_pLabelUnit.Size = new Size(TEXTBOX_MIN_WIDTH, m_pLabelUnit.Height);
                            this.Size = new Size(this.Size.Width + TEXTBOX_MIN_WIDTH, this.Size.Height);
                            this.ResumeLayout();
                        }
                    }
                    OnPropertyChanged("DisplayUnit");
                    this.Invalidate();
                }
            }
        }


        /// <summary>Couleur du background de la textbox</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Couleur du background de la textbox")]
        public Color TextBoxBackColor
        {
            // The stored colour is applied at once only when the text box is editable and enabled;
            // otherwise the ReadOnly setter or OnEnabledChanged applies it later.
            get { return m_BackColor; }
            set 
            { 
                m_BackColor = value;
                if (m_pTbValue.ReadOnly == false) if (m_pTbValue.Enabled == true) { m_pTbValue.BackColor = this.m_BackColor; this.Invalidate(); }
            }
        }
        /// <summary>
        /// The constructor overwrites this initial White with the text box's designer back colour.
        /// </summary>
        private Color m_BackColor = Color.White;

        /// <summary>Permet d'afficher ou pas les bords.</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Permet d'afficher ou pas les bords.")]
        [System.ComponentModel.DefaultValue(true)]
        public bool Border
        {
            // Returns true when the border is shown; setting true brings back the default border.
            get { return m_pTbValue.Border.BorderColor != Color.Transparent; }
            set
            {
                if (!value)
                {
                    m_pTbValue.Border.BorderColor = Color.Transparent;
                }
                else
                {
                    // When shown, the border colour is reset to Color.Empty, so a custom border
                    // colour set earlier is not kept.
                    m_pTbValue.Border.BorderColor = Color.Empty;
                }
            }
        }
        
        /// <summary>Permet de mettre a null le control</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Permet de mettre a null le control")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsNull{
            get { return this.m_IsNull;}
            set 
            {
                if (this.m_IsNull != value)
                {
                    m_IsNull = value;
                    if (value)
                    {
                        // pValue itself is not cleared, so Value still returns the old number
                        // while the control is null.
                        m_lastValue = pValue;

                        this.m_pTbValue.Text = "";
                        // This goes through the class's own Enabled property, which disables the
                        // inner text box; that raises OnEnabledChanged, which greys the text box
                        // and removes it from tab order.
                        this.Enabled = false;
                    }
                    else 
                    {
                        pValue = m_lastValue;
                        Enabled = true;
                        // SetMeasure must run here because Value changes made during the null
                        // state only updated m_lastValue.
                        this.SetMeasure();
                    }
                }
            }
        }
        /// <summary>
        /// Starts at 0, so clearing IsNull before any value has been saved shows zero instead of
        /// blank text.
        /// </summary>
        private double? m_lastValue = 0;

        /// <summary>Obtient ou définit si l'élément est en lecture seul</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient ou définit si l'élément est en lecture seul")]
        [System.ComponentModel.DefaultValue(false)]
        public bool ReadOnly {
            get { return m_pTbValue.ReadOnly; }
            set {
                if (m_pTbValue.ReadOnly != value)
                {
                    m_pTbValue.ReadOnly = value;

                    if (value == true)
                    {
                        // The grey read-only background is applied whether or not the text box is
                        // enabled.
                        this.m_pTbValue.BackColor = Color.FromArgb(224, 224, 224);
                    }
                    else 
                    {
                        // Leaving read-only restores the remembered colour only when the text box
                        // is enabled; a disabled box keeps its grey.
                        if (this.m_pTbValue.Enabled == true) this.m_pTbValue.BackColor = this.m_BackColor; 
                    }
                    this.Invalidate();
                    // Raised after the background change, so handlers see the final look.
                    this.OnReadOnlyChanged();
                }
            }
        }

        /// <summary>Obtient ou définit si le champ est obligatoire</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Obtient ou définit si l'élément est en lecture seul")]
        [System.ComponentModel.DefaultValue(false)]
        public bool MandatoryField
        {
            // The inner SPTextBox enforces the mandatory flag; this property only passes it
            // through.
            get { return m_pTbValue.MandatoryField; }
            set
            {
                m_pTbValue.MandatoryField = value;
            }
        }

        /// <summary>Active ou desactive le control</summary>
        [System.ComponentModel.Category("Northwind-Tools")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Active ou desactive le control")]
        [System.ComponentModel.DefaultValue(true)]
        public bool Enabled
        {
            get
            {
                // This property hides the base Enabled and acts only on the inner text box, so the
                // user control itself stays enabled.
                return m_pTbValue.Enabled;
            }
            set
            {
                m_pTbValue.Enabled = value;
                // Refresh repaints at once, not at the next idle paint.
                this.Refresh();
            }
        }
        #endregion

        #region Member
        /// <summary>
        /// Formats values to text and parses text back; it is shared by all property setters and
        /// the key handlers.
        /// </summary>
        private UnitConverter m_pUnitConv;
        private bool m_IsNull;
        /// <summary>
        /// Set by SetUnite just before it writes the label, so the label's TextChanged handler can
        /// tell its own update apart from other changes.
        /// </summary>
        private bool m_Modif;

        private System.ComponentModel.IContainer components;
        private LabelX m_pLabelUnit;
        private SPTextBox m_pTbValue;
        private PanelEx m_pPanel;
        #endregion

        #region Creator
        /// <summary>
        /// Constructeur
        /// </summary>
        public SpMeasureInput()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            //Styles
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // The converter is built from the field defaults before InitializeComponent, since any
            // setter that runs afterwards writes into it.
            m_pUnitConv = new UnitConverter(DecimalDigits, DecimalSeparator, Unit, MeasureType);

            this.InitializeComponent();

            // Captures the designer colour (SystemColors.Window) as the colour restored when
            // editing is allowed again.
            m_BackColor = m_pTbValue.BackColor;

            //Evenement
            this.m_pLabelUnit.TextChanged += OnTextBoxLostFocus;

            m_pUnitConv.SP_Unite = Unit;
            // pValue is still null at this point, so this leaves the text empty.
            if (IsNull == false) this.SetMeasure();

            this.SetUnite();
        }
        #endregion

        #region Method
        protected void OnPropertyChanged(string property)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
        }

        private void OnReadOnlyChanged()
        {
            if (this.ReadOnlyChanged != null)
                this.ReadOnlyChanged(this, new System.EventArgs());
        }

        private void SetMeasure()
        {
            // A null value shows as an empty string; otherwise the converter formats the number
            // with the current digits, separator, unit and type.
            m_pTbValue.Text = pValue != null ? m_pUnitConv.SetVal((double)pValue) : "";
        }

        private void SetUnite()
        {
            // Reads the converter's unit text for the current unit and type; this text is then
            // passed through Traduction.TradWord.
            String _unit = m_pUnitConv.sLibUnit();

            m_Modif = true;

            m_pLabelUnit.Text = Traduction.TradWord(_unit);
        }

        private void OnTextBoxLostFocus(object sender, EventArgs e)
        {
            // m_Modif is true only when SetUnite has just written the label, which stops the
            // handler from looping back into SetUnite.
            if (m_Modif == false) SetUnite();
            m_Modif = false;
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The allowed keys are the digits, '-', '.', ',', backspace (8) and delete (127); the
            // minus sign passes only when AllowNegative is set.
            bool isAllowed = true;

            if (e.KeyChar == '-')
            {
                if (AllowNegative == false) isAllowed = false;
            }
            else if (e.KeyChar == '0');
            else if (e.KeyChar == '.');
            else if (e.KeyChar == '7');
            else if (e.KeyChar == '8');
            else if (e.KeyChar == '1');
            else if (e.KeyChar == '9');
            else if (e.KeyChar == '2');
            else if (e.KeyChar == '3');
            else if (e.KeyChar == '4');
            else if (e.KeyChar == '6');
            else if (e.KeyChar == (char)127);
            else if (e.KeyChar == '5');
            else if (e.KeyChar == (char)8);
            else if (e.KeyChar == ',');
            else isAllowed = false;

            if (isAllowed)
            {
                // Either separator key is rewritten to the configured one; for example, with Dot,
                // typing ',' inserts '.'.
                if (DecimalSeparator == DecimalSeparator.Dot)
                {
                    if (e.KeyChar == ',') e.KeyChar = '.';
                }
                else
                {
                    if (e.KeyChar == '.') e.KeyChar = ',';
                }

                // The possibly rewritten character is left unhandled, so it reaches the text box;
                // the call also raises this control's own KeyPress event.
                base.OnKeyPress(e);
                return;
            }

            // Space, apostrophe, double quote and slash are accepted only when the unit is
            // Imperial and the type is Distance; in every other case they are suppressed below.
            if (e.KeyChar == ' ' || e.KeyChar == '\'' || e.KeyChar == '\"' || e.KeyChar == '/')
            {
                if (Unit == Unite.Imperial && (MeasureType == MeasurementType.Distance ))
                {
                    base.OnKeyPress(e);
                    return;
                }
            }
            // Every character not accepted above is swallowed.
            e.Handled = true;
        }

        private void textBox1_Validated(object sender, EventArgs e)
        {
            // When focus leaves, the typed text is replaced with the converter's formatted form of
            // the parsed value.
            if (IsNull == false) this.SetMeasure();
        }

        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_IsNull == true) return;

            // Arrow keys only move the caret, so they do not trigger a re-parse.
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Right || e.KeyData == Keys.Left || e.KeyData == Keys.Down) return;
            else 
                if (e.KeyData == Keys.Return)
                {
                    // Enter only reformats and raises KeyEnterPressed; Value was already updated
                    // by the KeyUp of each earlier keystroke.
                    this.SetMeasure();
                    if (this.KeyEnterPressed != null)
                        this.KeyEnterPressed.Invoke(this, new EventArgs());
                }
                else
                {
                    double? oldVal = null;
                    // The stored value goes through the same format-then-parse round trip as the
                    // text, so the two are compared at display precision and extra hidden digits
                    // in pValue are not treated as a change.
                    if (this.pValue != null) oldVal = m_pUnitConv.GetVal(m_pUnitConv.SetVal((double)this.pValue));

                    double? newVal = null;
                    // Blank or whitespace text parses to null.
                    if (!String.IsNullOrWhiteSpace(this.m_pTbValue.Text)) newVal = m_pUnitConv.GetVal(this.m_pTbValue.Text);

                    if (oldVal != newVal)
                    {
                        // The field is written directly, not through the Value setter, so the text
                        // box is not reformatted while the user is still typing.
                        this.pValue = newVal;
                        this.OnPropertyChanged("Value");
                    }
                }
        }

        public void SetKeyPress(KeyPressEventArgs e)
        {
            // The same filter runs as for real keystrokes, so a rejected key leaves e.Handled set
            // and the text unchanged.
            this.textBox1_KeyPress(this,e);

            if (!e.Handled)
            {
                this.m_pTbValue.SelectionLength = this.m_pTbValue.Text.Length;
                // An accepted key replaces the whole text with that single character, and the
                // caret is then placed after it.
                this.m_pTbValue.Text = e.KeyChar.ToString();
                this.m_pTbValue.SelectionStart = this.m_pTbValue.Text.Length;
            }
        }

        private void OnEnabledChanged(object sender, System.EventArgs e)
        {
            // Tab order follows the inner text box, so a disabled input is skipped by Tab.
            this.m_pTbValue.TabStop = this.m_pTbValue.Enabled;
            this.TabStop = this.m_pTbValue.Enabled;

            if (this.m_pTbValue.Enabled == true)
            {
                // A read-only box keeps its grey background even after it is enabled again.
                if (m_pTbValue.ReadOnly == false) this.m_pTbValue.BackColor = m_BackColor;
            }
            else
            {
                this.m_pTbValue.BackColor = Color.FromArgb(224, 224, 224);
            }

            this.m_pTbValue.Invalidate();
        }

        public void SelectAll()
        {
            m_pTbValue.SelectAll();
        }
        #endregion



        #region ICustomTradItem Membres
        /// <summary>
        /// Returning false keeps the translation walk out of the inner label and text box.
        /// </summary>
        bool ICustomTradItem.TradSubItems
        {
            get { return false; }
        }

        /// <summary>
        /// Does nothing; the unit label is translated in SetUnite instead.
        /// </summary>
        void ICustomTradItem.DoTrad()
        {
        }

        #endregion

        #region Component Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the designer container is disposed here; the child controls are released
                // through the base Dispose.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill-docked text box is added before the right-docked label so it takes the width
        /// left beside the label: 190 of the 240-wide panel. A maximum height of 20 fixes the
        /// control's height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_pLabelUnit = new LabelX();
            this.m_pTbValue = new SPTextBox();
            this.m_pPanel = new PanelEx();
            this.m_pPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pLabelUnit
            // 
            this.m_pLabelUnit.BackColor = Color.Transparent;
            this.m_pLabelUnit.BackgroundStyle.CornerType = eCornerType.Square;
            this.m_pLabelUnit.Dock = DockStyle.Right;
            this.m_pLabelUnit.Location = new Point(190, 0);
            this.m_pLabelUnit.MaximumSize = new Size(50, 20);
            this.m_pLabelUnit.MinimumSize = new Size(0, 20);
            this.m_pLabelUnit.Name = "m_pLabelUnit";
            this.m_pLabelUnit.PaddingLeft = 2;
            this.m_pLabelUnit.Size = new Size(50, 20);
            this.m_pLabelUnit.TabIndex = 1;
            // 
            // m_pTbValue
            // 
            this.m_pTbValue.AllowManualBackColor = false;
            this.m_pTbValue.BackColor = SystemColors.Window;
            this.m_pTbValue.Border.Class = "TextBoxBorder";
            this.m_pTbValue.Border.CornerType = eCornerType.Square;
            this.m_pTbValue.Dock = DockStyle.Fill;
            this.m_pTbValue.FocusHighlightColor = SystemColors.Window;
            this.m_pTbValue.FocusHighlightEnabled = true;
            this.m_pTbValue.ForbiddenChar = null;
            this.m_pTbValue.Location = new Point(0, 0);
            this.m_pTbValue.MandatoryField = false;
            this.m_pTbValue.Margin = new Padding(0);
            this.m_pTbValue.Name = "m_pTbValue";
            this.m_pTbValue.Size = new Size(190, 20);
            this.m_pTbValue.TabIndex = 2;
            this.m_pTbValue.EnabledChanged += new EventHandler(this.OnEnabledChanged);
            this.m_pTbValue.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            this.m_pTbValue.KeyUp += new KeyEventHandler(this.textBox1_KeyUp);
            this.m_pTbValue.Validated += new EventHandler(this.textBox1_Validated);
            // 
            // m_pPanel
            // 
            this.m_pPanel.CanvasColor = SystemColors.Control;
            this.m_pPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.m_pPanel.Controls.Add(this.m_pTbValue);
            this.m_pPanel.Controls.Add(this.m_pLabelUnit);
            this.m_pPanel.Dock = DockStyle.Fill;
            this.m_pPanel.Location = new Point(0, 0);
            this.m_pPanel.Name = "m_pPanel";
            this.m_pPanel.Size = new Size(240, 20);
            this.m_pPanel.Style.Alignment = StringAlignment.Center;
            this.m_pPanel.Style.BackColor1.Alpha = 0;
            this.m_pPanel.Style.BackColor1.Color = Color.Transparent;
            this.m_pPanel.Style.BackColor2.Alpha = 0;
            this.m_pPanel.Style.BackColor2.Color = Color.Transparent;
            this.m_pPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.m_pPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.m_pPanel.Style.GradientAngle = 90;
            this.m_pPanel.TabIndex = 3;
            // 
            // SpMeasureInput
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.m_pPanel);
            this.Margin = new Padding(0);
            this.MaximumSize = new Size(1000, 20);
            this.MinimumSize = new Size(60, 20);
            this.Name = "SpMeasureInput";
            this.Size = new Size(240, 20);
            this.m_pPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
