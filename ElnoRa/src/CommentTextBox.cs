/*
 * Shows a possibly multi-line string in a single-line, read-only box as its first line plus "...",
 * and edits the full text in a multiline drop-down editor. The full text lives in Value. Opening
 * the popup loads Value into the editor, and closing it writes the editor text back to Value. That
 * write-back raises PropertyChanged, so data binding through Value (the default binding property)
 * sees user edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ElnoRa
{
    [DefaultBindingProperty("Value")]
    public class CommentTextBox : SpTextBoxDropDown, INotifyPropertyChanged
    {
        /// <summary>
        /// Unscaled editor height; GetSize passes it through dpi.GetY.
        /// </summary>
        private const int HEIGHT=100;

        /// <summary>
        /// Created in the constructor, so the MaxLength and ReadOnly accessors can use it without a
        /// null check.
        /// </summary>
        private SPTextBox _editor;
        /// <summary>
        /// Full text, newlines included; base.Text only ever holds the shortened display form.
        /// </summary>
        private String _value;
        private ValvoNia.Base.DpiManager dpi;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        public override int MaxLength
        {
            set
            {
                base.MaxLength = value;
                // Forwards the limit to the editor, because the popup editor is where typing
                // happens; the outer box is read-only.
                _editor.MaxLength = MaxLength;
            }
            get
            {
                return base.MaxLength;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Skipping equal values means a popup closed without edits raises no
                // PropertyChanged.
                if (_value != value)
                {
                    _value = value;
                    // Example: "First" + NewLine + "Second" is displayed as "First...". Only
                    // Environment.NewLine is detected, so a lone line-feed on Windows is not
                    // shortened. A null Value is passed to base.Text unchanged.
                    if (_value != null && _value.Contains(Environment.NewLine))
                    {
                        base.Text = _value.Substring(0, _value.IndexOf(Environment.NewLine)) + "...";
                    }
                    else
                    {
                        base.Text = _value;
                    }
                    OnPropertyChanged("Value");
                }
            }
        }

        public override string Text
        {
            // Assignments are discarded so callers cannot overwrite the display form; only Value
            // changes it, through base.Text.
            set
            {
            }
            get
            {
                return base.Text;
            }
        }

        /// <summary>
        /// Affects only the popup editor; the outer box is always read-only from the constructor.
        /// </summary>
        public Boolean ReadOnly
        {
            get
            {
                return _editor.ReadOnly;
            }
            set
            {
                _editor.ReadOnly=value;
            }
        }

        /// <summary>
        /// Hidden from the designer and IntelliSense, and getter-only, so the editor installed by
        /// the constructor cannot be swapped out.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Control DropDownControl 
        { 
            get 
            { 
                return base.DropDownControl; 
            }
        }

        public CommentTextBox() : base()
        {
            dpi = ValvoNia.Base.DpiManager.GetDefault();

            _editor = new SPTextBox();
            _editor.PreventEnterBeep = true;
            // The outer box never takes typing; all edits go through the drop-down editor.
            base.ReadOnly = true;
            _editor.Multiline = true;
            _editor.Size = GetSize();
            _editor.CreateControl();
            _editor.AutoSelectAll = false;
            Controls.Add(_editor);
            base.Text = _editor.Text;
            AutoFocusDropDownControl = true;
            _editor.ScrollBars = ScrollBars.Vertical;
            base.DropDownControl = _editor;
            BackColor = SystemColors.Control;
            ButtonDropDown.Visible=true;
            // Closing copies edits back to Value; clicking the display box while open closes the
            // popup, which also commits.
            PopupClose += new EventHandler(PopupClose_Handler);
            TextBox.Click+= new EventHandler(TextBoxClickHandler);
        }
        protected override void OnBeforePopupOpen(CancelEventArgs e)
        {
            // Width may have changed since construction, so the editor is resized on every open
            // before it is shown.
            _editor.Size = GetSize();
            _editor.Refresh();
            // Loads the full text, including lines hidden in the display, before base code runs
            // and may cancel the open.
            _editor.Text=Value;
            base.OnBeforePopupOpen(e);
        }

        private void TextBoxClickHandler(Object o, EventArgs e)
        {
            if (IsPopupOpen)
            {
                CloseDropDown();
            }
        }

        private Size GetSize()
        {
            // Example: at Width 200 the editor is 194 wide.
            return new Size(Width-6,dpi.GetY(HEIGHT));
        }

        private void PopupClose_Handler(Object o, EventArgs e)
        {
            Value = _editor.Text;
        }
    }
}
