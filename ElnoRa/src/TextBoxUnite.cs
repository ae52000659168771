/*
 * Holds a numeric measurement and shows it as text through a UnitConverter, which is configured
 * with the decimal count, decimal separator, unit system and measurement type. Each user edit is
 * parsed back into the stored value. The text is rewritten from the stored value by SP_Val,
 * SP_Type, leaving the control and pressing Return. Configuration setters parse the current text
 * under the old settings before passing the new setting to the converter. Key presses are filtered
 * so that mostly numeric characters get through.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

namespace ElnoRa
{
    public class TextBoxUnite : SPTextBox
    {
        #region variable
        private UnitConverter mUnitConverter;
        private DecimalSeparator mDecimalSeparator;
        /// <summary>
        /// The stored numeric value; Text is its formatted view and may not show changes to the
        /// settings until the next reformat.
        /// </summary>
        private double mValue;
        private MeasurementType mMeasurementType;
        /// <summary>
        /// When true, no formatting is written, so the box stays empty while the value is 0.
        /// </summary>
        private bool mNull;
        private Unite mUnite = Unite.Imperial;
        private int mNbDecimale = 2;
        /// <summary>
        /// Set by SP_Val when it changes Text, then read and cleared by the next OnTextChanged.
        /// </summary>
        private bool mInitialisation;
        private IContainer components;
        #endregion

        #region construteur
        public TextBoxUnite()
        {
            // The getters return the field defaults here (2 decimals, Imperial, and the default
            // separator and type), because no setter has run yet.
            mUnitConverter = new UnitConverter(SP_Nb_Decimale, SP_separation_decimale, SP_Unite, SP_Type);

            InitializeComponent();
        }
        #endregion

        #region propriete
        public bool isNull
        {
            get { return mNull; }
            // Only a change to true has side effects. Changing back to false leaves the text empty
            // until something reformats it.
            set
            {
                if (mNull != value)
                {
                    mNull = value;
                    if (value)
                    {
                        Text = "";
                        SP_Val = 0;
                    }
                }
            }
        }

        [Category("SP_Configuration")]
        [Browsable(true)]
        [Description("Nombre de decimale à afficher")]
        public int SP_Nb_Decimale
        {
            set
            {
                // Values above 10 are ignored without an error, and there is no lower bound.
                if (value <= 10)
                {
                    mNbDecimale = value;
                    // The text is parsed under the old decimal count before the converter changes,
                    // so the value is kept while the text is left as it is.
                    mValue = mUnitConverter.GetVal(Text);
                    mUnitConverter.SP_Nb_Decimale = mNbDecimale;
                }
            }
            get { return mNbDecimale; }
        }

        [Category("SP_Configuration")]
        [Browsable(true)]
        [Description("Separateur de decimale")]
        public DecimalSeparator SP_separation_decimale
        {
            set
            {
                // Same order as SP_Nb_Decimale: parse with the old separator, then switch.
                mValue = mUnitConverter.GetVal(Text);
                mDecimalSeparator = value;
                mUnitConverter.SP_separation_decimale = mDecimalSeparator;
            }
            get { return mDecimalSeparator; }
        }

        [Category("SP_Configuration")]
        [Browsable(true)]
        [Description("Unite metrique ou imperial")]
        public Unite SP_Unite
        {
            get { return mUnite; }
            set
            {
                mValue = mUnitConverter.GetVal(Text);
                mUnite = value;
                mUnitConverter.SP_Unite = mUnite;
            }
        }

        [Category("SP_Configuration")]
        [Browsable(true)]
        [Description("Valeur à afficher")]
        public double SP_Val
        {
            set
            {
                mValue = value;
                if (!isNull)
                {
                    string texte = mUnitConverter.SetVal(mValue);
                    // TextBox raises TextChanged only when the text actually differs, so the flag
                    // is set only then. OnTextChanged then keeps mValue as assigned and does not
                    // raise TextChanged to subscribers.
                    mInitialisation = Text != texte;
                    Text = texte;
                }
            }
            get
            {
                return mValue;
            }
        }

        [Category("SP_Configuration")]
        [Browsable(true)]
        [Description("Type de mesure à afficher")]
        public MeasurementType SP_Type
        {
            get { return mMeasurementType; }
            set
            {
                // Unlike the other setters, this one reformats at once. That assignment is not
                // flagged, so OnTextChanged parses it again under the new type.
                mValue = mUnitConverter.GetVal(Text);
                mMeasurementType = value;
                mUnitConverter.SP_Type = mMeasurementType;
                if (!isNull)
                {
                    Text = mUnitConverter.SetVal(mValue);
                }
            }
        }
        #endregion

        #region override methode
        protected override void OnLeave(EventArgs e)
        {
            if (!isNull)
            {
                Text = mUnitConverter.SetVal(mValue);
            }
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Return reformats the text like OnLeave and is not passed to the base, so KeyDown
            // handlers never see it.
            if (e.KeyData == Keys.Return)
            {
                if (!isNull)
                {
                    Text = mUnitConverter.SetVal(mValue);
                }
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Skipped right after SP_Val. Otherwise every edit updates mValue before subscribers
            // run, so TextChanged handlers can read the new SP_Val.
            if (!mInitialisation)
            {
                mValue = mUnitConverter.GetVal(Text);
                base.OnTextChanged(e);
            }
            mInitialisation = false;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Accepts the backspace and DEL control characters, digits, both separators and minus.
            if (e.KeyChar == Convert.ToChar(8) ||
                e.KeyChar == Convert.ToChar(127) ||
                e.KeyChar == '0' ||
                e.KeyChar == '1' ||
                e.KeyChar == '2' ||
                e.KeyChar == '3' ||
                e.KeyChar == '4' ||
                e.KeyChar == '5' ||
                e.KeyChar == '6' ||
                e.KeyChar == '7' ||
                e.KeyChar == '8' ||
                e.KeyChar == '9' ||
                e.KeyChar == '.' ||
                e.KeyChar == ',' ||
                e.KeyChar == '-')
            {
                if (mDecimalSeparator == DecimalSeparator.Comma || e.KeyChar == '-')
                {
                    if (e.KeyChar == ',')
                    {
                        e.KeyChar = '.';
                    }
                }
                else if (e.KeyChar == '.')
                {
                    e.KeyChar = ',';
                }

                base.OnKeyPress(e);
            }
            else if (e.KeyChar == ' ' || e.KeyChar == '\'' || e.KeyChar == '\"' || e.KeyChar == '/')
            {
                // Accepted only for imperial distances. Returning early keeps Handled false, so
                // the character reaches the text.
                if (mUnite == Unite.Imperial && (mMeasurementType == MeasurementType.Distance))
                {
                    base.OnKeyPress(e);
                return;
                }
                e.Handled = true;
            }
            else
            {
                // Every other character is swallowed. Text assigned through Text skips this filter
                // and goes straight to GetVal.
                e.Handled = true;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Empty designer method; components is never assigned, so Dispose finds it null.
        /// </summary>
        private void InitializeComponent
        ()
        {
            this.SuspendLayout();
            // 
            // TextBoxUnite
            // 
            this.ResumeLayout(false);
        }
    }
}
