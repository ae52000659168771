/*
 * Wraps DotNetBar text controls and a UserControl with shared font and scaling behaviour. Each of
 * the three text controls routes its public Font through a lazily created FontManager, which
 * reaches the real inherited font through the explicit IFontManager.Font, and each calls the
 * manager again after ScaleControl. SpTextBox also filters typed and pasted characters, can force
 * upper case, and works out its colours in UpdateBackColor from manual, read-only and mandatory
 * state. SpUserControl keeps layout suspended from construction until its handle is created, then
 * sets 96-DPI automatic scaling and resumes layout.
 */
namespace ValvoNia.UI
{
    using ValvoNia.UI.Properties;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Text box whose colours are derived state: the BackColor and ForeColor setters only record
    /// manual values, and UpdateBackColor decides what is actually shown.
    /// </summary>
    public class SpTextBox : DevComponents.DotNetBar.Controls.TextBoxX, IFontManager
    {
        private FontManager _fontManager;
        /// <summary>
        /// Windows message a control receives when text is pasted into it; WndProc checks for it
        /// after the base control has handled the paste.
        /// </summary>
        private const int WM_PASTE = 0x302;
        /// <summary>
        /// Characters blocked in key presses and replaced by spaces after a paste; null turns off
        /// both checks.
        /// </summary>
        private char[] _forbiddenChar;
        private bool _mandatoryField;
        private bool _manualBackColor;
        /// <summary>
        /// Colours recorded by the BackColor and ForeColor setters; they are shown only while
        /// AllowManualBackColor is on.
        /// </summary>
        private Color _manualBackColorValue;
        private Color _manualForeColorValue;
        /// <summary>
        /// Fore colour captured in the constructor and used for the read-only and normal states.
        /// </summary>
        private Color _readOnlyForeColor;
        private bool _ToUpper;

        public SpTextBox()
        {
            // Capturing the colours before UpdateBackColor runs keeps the control's starting fore
            // colour as the text colour for the non-manual states.
            _readOnlyForeColor = this.ForeColor;
            _manualBackColorValue = this.BackColor;
            this.UpdateBackColor();
            // Reading FontManager here creates the manager, so Dispose can call it without a null
            // check.
            this.FontManager.UpdateFont();
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // Runs after the base scaling so the manager works on the already scaled control.
            this.FontManager.UpdateFont();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Upper-casing happens before the forbidden check, so the check compares the converted
            // character. Example: with ToUpper on and 'A' forbidden, typing 'a' becomes 'A' and is
            // blocked, while a forbidden 'a' never matches.
            if (_ToUpper)
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
            if (_forbiddenChar != null)
            {
                for (int i = 0; i < _forbiddenChar.Length; i++)
                {
                    if (e.KeyChar == _forbiddenChar[i])
                    {
                        // Handled stops the character from reaching the text.
                        e.Handled = true;
                        break;
                    }
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Messages that arrive while the control is being disposed throw here; they are
            // dropped and the paste check below is skipped.
            try
            {
                base.WndProc(ref m);
            }
            catch (ObjectDisposedException)
            {
                return;
            }

            // Pasted text does not pass through OnKeyPress, so it is cleaned after the base
            // control has inserted it. Every occurrence of each forbidden character becomes a
            // space; for example, a forbidden ';' turns 'a;b' into 'a b'.
            if (m.Msg == WM_PASTE && _forbiddenChar != null)
            {
                for (int i = 0; i < _forbiddenChar.Length; i++)
                {
                    if (this.Text.Contains(_forbiddenChar[i]))
                    {
                        this.Text = this.Text.Replace(_forbiddenChar[i], ' ');
                        continue;
                    }
                }
            }
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            // Read-only state changes which colours UpdateBackColor picks.
            this.UpdateBackColor();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Assigning Text here raises TextChanged again. The second pass finds the text already
            // upper case and reaches base.OnTextChanged, so the outer call returns without it.
            if (_ToUpper && this.Text != this.Text.ToUpper())
            {
                this.Text = this.Text.ToUpper();
                return;
            }

            base.OnTextChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _fontManager.Dispose();
        }

        /// <summary>
        /// Created on first use and owned by this control, which disposes it when the control is
        /// disposed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontManager FontManager
        {
            get
            {
                if (_fontManager == null)
                {
                    _fontManager = new FontManager(this, false);
                }
                return _fontManager;
            }
        }

        /// <summary>
        /// The public font is held by the manager, so both get and set go through FontManager
        /// rather than straight to the control.
        /// </summary>
        public override Font Font
        {
            get
            {
                return this.FontManager.Font;
            }
            set
            {
                this.FontManager.Font = value;
            }
        }

        /// <summary>
        /// The explicit implementation gives the manager the inherited Control font, so it can read
        /// and apply the real font without coming back through the override above.
        /// </summary>
        Font IFontManager.Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }


        [Category("Contoso Labs")]
        [Browsable(true)]
        [DescriptionAttribute("Liste des caractères non autorisé en saisie")]
        [DefaultValue(null)]
        public char[] ForbiddenChar
        {
            get
            {
                return this._forbiddenChar;
            }
            set
            {
                this._forbiddenChar = value;
            }
        }


        [Category("Contoso Labs")]
        [Browsable(true)]
        [DescriptionAttribute("Permet d'activé le mode champs obligatoire.")]
        [DefaultValue(false)]
        public bool MandatoryField
        {
            get
            {
                return this._mandatoryField;
            }
            set
            {
                if (_mandatoryField != value)
                {
                    _mandatoryField = value;
                    this.UpdateBackColor();
                }
            }
        }


        [Category("Contoso Labs")]
        [Browsable(true)]
        [DescriptionAttribute("Couleur de fond de la TextBox.")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                if (value == Color.Empty || value == Color.Transparent)
                {
                    value = Color.White;
                }

                // Only the recorded manual colour changes; it becomes visible only while
                // AllowManualBackColor is true. Empty and Transparent are stored as White.
                if (_manualBackColorValue != value)
                {
                    _manualBackColorValue = value;
                    this.UpdateBackColor();
                }
            }
        }


        [Category("Contoso Labs")]
        [Browsable(true)]
        [DescriptionAttribute("Couleur de fond de la TextBox.")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (value == Color.Empty || value == Color.Transparent)
                {
                    value = Color.White;
                }

                // As with BackColor, the value is only recorded here and is used only in manual
                // mode.
                if (_manualForeColorValue != value)
                {
                    _manualForeColorValue = value;
                    this.UpdateBackColor();
                }
            }
        }


        [Category("Contoso Labs")]
        [Browsable(true)]
        [DescriptionAttribute("Permet d'activer le changement manuel de la couleur de fond.")]
        [DefaultValue(false)]
        public bool AllowManualBackColor
        {
            get
            {
                return _manualBackColor;
            }
            set
            {
                if (_manualBackColor != value)
                {
                    _manualBackColor = value;
                    this.UpdateBackColor();
                }
            }
        }


        [Category("Contoso Labs")]
        [Browsable(true)]
        [DescriptionAttribute("Indique si le texte esrt écrit en majuscule")]
        [DefaultValue(false)]
        public bool ToUpper
        {
            get
            {
                return _ToUpper;
            }
            set
            {
                // Only affects later typing and later text changes; existing text is not converted
                // when this is switched on.
                _ToUpper = value;
            }
        }

        /// <summary>
        /// Chooses colours by priority: manual colours when AllowManualBackColor is on, otherwise
        /// read-only, otherwise mandatory, otherwise the normal window colours. Example: a
        /// read-only mandatory field shows SystemColors.Control, not the mandatory colour.
        /// </summary>
        public void UpdateBackColor()
        {
            Color backColor = Color.Empty;
            Color foreColor = Color.Empty;
            if (_manualBackColor)
            {
                backColor = _manualBackColorValue;
                foreColor = _manualForeColorValue;
                // With manual colours, focus highlighting is off and its colour is left as it was.
                this.FocusHighlightEnabled = false;
            }
            else
            {
                if (this.ReadOnly)
                {
                    backColor = SystemColors.Control;
                    foreColor = _readOnlyForeColor;
                }
                else if (_mandatoryField)
                {
                    backColor = Variables.ColorChampObligatoire;
                    foreColor = Variables.ColorFontChampObligatoire;
                }
                else
                {
                    backColor = SystemColors.Window;
                    foreColor = _readOnlyForeColor;
                }

                this.FocusHighlightEnabled = true;
                // The highlight uses the background colour chosen for the current state.
                this.FocusHighlightColor = backColor;
            }

            // Writes go to base.BackColor and base.ForeColor because the overridden setters would
            // only store the values as manual colours instead of showing them; Refresh runs only
            // when something changed.
            if (this.BackColor != backColor || this.ForeColor != foreColor)
            {
                if (this.BackColor != backColor)
                {
                    base.BackColor = backColor;
                }

                if (this.ForeColor != foreColor)
                {
                    base.ForeColor = foreColor;
                }

                this.Refresh();
            }
        }
    }

    /// <summary>
    /// Drop-down text box with the same font routing as SpTextBox, but its manager is created only
    /// when first needed.
    /// </summary>
    public class SpTextBoxDropDown : DevComponents.DotNetBar.Controls.TextBoxDropDown, IFontManager
    {
        private FontManager _fontManager;

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            this.FontManager.UpdateFont();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The manager exists only if ScaleControl, Font or FontManager was used, hence the
            // null check.
            if (_fontManager != null)
            {
                _fontManager.Dispose();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontManager FontManager
        {
            get
            {
                if (_fontManager == null)
                {
                    _fontManager = new FontManager(this, false);
                }
                return _fontManager;
            }
        }

        public override Font Font
        {
            get
            {
                return this.FontManager.Font;
            }
            set
            {
                this.FontManager.Font = value;
            }
        }

        Font IFontManager.Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
    }

    /// <summary>
    /// Token editor with the same font routing; its manager is built with true where the two text
    /// boxes pass false.
    /// </summary>
    public class SpTokenEditor : DevComponents.DotNetBar.Controls.TokenEditor, IFontManager
    {
        private FontManager _fontManager;

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            this.FontManager.UpdateFont();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_fontManager != null)
            {
                _fontManager.Dispose();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontManager FontManager
        {
            get
            {
                if (_fontManager == null)
                {
                    _fontManager = new FontManager(this, true);
                }
                return _fontManager;
            }
        }

        public override Font Font
        {
            get
            {
                return this.FontManager.Font;
            }
            set
            {
                this.FontManager.Font = value;
            }
        }

        Font IFontManager.Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
    }

    /// <summary>
    /// User control that holds layout suspended from construction until its handle exists, then
    /// switches to DPI scaling from a 96-DPI design base.
    /// </summary>
    public class SpUserControl : UserControl, IScale
    {
        private bool _isScaling;

        /// <summary>
        /// These hidden, get-only replacements keep the designer from serialising the values and
        /// stop code typed as SpUserControl from setting them; EndScale sets the base values
        /// itself.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AutoScaleMode AutoScaleMode
        { 
            get
            {
                return base.AutoScaleMode;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new SizeF AutoScaleDimensions
        {
            get
            {
                return base.AutoScaleDimensions;
            }
        }

        public SpUserControl()
            : this(true)
        {
        }


        /// <summary>
        /// When false, BeginScale and EndScale do nothing and the scaling settings are left as they
        /// are.
        /// </summary>
        private bool _manageScale = true;


        public SpUserControl(bool managedScale)
        {
            _manageScale = managedScale;

            // Style initialisation in Variables runs here only when the control is created by the
            // designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || this.DesignMode)
            {
                Variables.InitStyle();
            }

            // Layout stays suspended until EndScale, so the scale values it sets are applied by a
            // single ResumeLayout.
            this.BeginScale();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Ending the scale before the base handler puts the DPI settings in place before the
            // rest of handle creation runs.
            this.EndScale();
            base.OnHandleCreated(e);
        }

        protected void BeginScale()
        {
            if (_manageScale)
            {
                this.SuspendLayout();
                _isScaling = true;
            }
        }

        protected void EndScale()
        {
            if (_manageScale)
            {
                // _isScaling makes EndScale act once per BeginScale, so a second call, through
                // IScale or a later handle re-creation, does not resume layout again.
                if (_isScaling)
                {
                    base.AutoScaleDimensions = new SizeF(96, 96);
                    base.AutoScaleMode = AutoScaleMode.Dpi;
                    // ResumeLayout(false) resumes layout without forcing an immediate layout pass.
                    this.ResumeLayout(false);

                    _isScaling = false;
                }
            }
        }

        /// <summary>
        /// Lets other code end the scale through IScale before the handle is created;
        /// OnHandleCreated then finds nothing left to do.
        /// </summary>
        void IScale.EndScale()
        {
            this.EndScale();
        }
    }
}
