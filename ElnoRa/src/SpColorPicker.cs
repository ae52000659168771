/*
 * Shows a selected color, kept as an integer ARGB value, in a drop-down text box whose pop-up is a
 * SpColorPickerPanel. The value flows both ways. Just before the pop-up opens, the current value
 * is copied into the panel. When the panel reports a new color, that color is written back through
 * Value, which repaints and raises PropertyChanged. Zero means no color: the clear button sets it,
 * and painting then skips the swatch.
 */
#region Imports
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;
using ValvoNia.UI;
#endregion Imports
namespace ElnoRa
{
    #region class SpColorPicker
    [DefaultBindingProperty("Value")]
    public class SpColorPicker : SpTextBoxDropDown, INotifyPropertyChanged
    {
        #region Constructors
        #region _Constructor
        public SpColorPicker()
        {
            // The panel is created first because the next steps add it as a child, hand it to the
            // drop-down and subscribe to its change event.
            _spColor = new SpColorPickerPanel();

            ButtonClear.Visible = true;
            Controls.Add(_spColor);
            // The text box is hidden, so the swatch drawn in OnPaint is the only display of the
            // value.
            TextBox.Visible = false;
            DropDownControl = _spColor;
            _spColor.SelectedColorChanged += _spColor_SelectedColorChanged;

            ReadOnly = true;
            ButtonClearClick += _spColorPicker_ButtonClearClick;
            PopupShowing += _spColorPicker_PopupShowing;
        }
        #endregion _Constructor

        #endregion Constructors

        #region Properties
        #region private member variables

        /// <summary>
        /// Color packed as an ARGB integer in the form Color.FromArgb(int) reads; 0 stands for no
        /// color.
        /// </summary>
        private int _color;
        private SpColorPickerPanel _spColor;
        #endregion
        #region Color
        /// <summary>
        /// Gets/Sets the selected color value.
        /// </summary>
        [Category("SelbeRel")]
        [Description("Valeur.")]
        [Browsable(true)]
        [Bindable(true)]
        public int Value
        {
            get { return _color; }
            set
            {
                // Only a real change repaints and notifies, so assigning the same value twice
                // raises PropertyChanged once.
                if (value != _color)
                {
                    _color = value;
                    OnColorChanged();
                    OnPropertyChanged("Value");
                }
            }
        }
        #endregion
        #region ButtonClear
        [Category("SelbeRel")]
        [Description("Permet d'effacer la valeur sélectionnée.")]
        [Browsable(true)]
        [Bindable(true)]
        public bool CanClear
        {
            get { return ButtonClear.Visible; }
            set
            {
                if (value != ButtonClear.Visible)
                {
                    Refresh();
                    ButtonClear.Visible = value;
                    // With no argument, CallerMemberName supplies "CanClear" as the property name.
                    OnPropertyChanged();
                }
            }
        }
        #endregion
        #endregion Properties


        #region Methods
        #region Method _spColorPicker_ButtonClearClick
        private void _spColorPicker_ButtonClearClick(object sender, CancelEventArgs e)
        {
            // Going through Value rather than the field makes the swatch disappear and lets bound
            // listeners see the change; the cancel argument is left as it came.
            Value = 0;
        }
        #endregion Method _spColorPicker_ButtonClearClick
        #region Method _spColorPicker_PopupShowing
        private void _spColorPicker_PopupShowing(object sender, EventArgs e)
        {
            // Copies the current value into the panel each time the pop-up opens, so the panel
            // starts on the shown color rather than on whatever was last picked in it.
            _spColor.Value = _color;
        }
        #endregion Method _spColorPicker_PopupShowing
        #region Method _spColor_SelectedColorChanged
        private void _spColor_SelectedColorChanged(object sender, EventArgs e)
        {
            Value = _spColor.Value;
            // Repaints even when the setter above saw an equal value and skipped its own refresh.
            OnColorChanged();
        }
        #endregion Method _spColor_SelectedColorChanged
        #region Method OnColorChanged
        private void OnColorChanged()
        {
            Refresh();

        }
        #endregion Method OnColorChanged
        #region Method Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A value of 0 draws nothing, which leaves the control blank after a clear.
            if (Value != 0)
            {
                Color color = Color.FromArgb(Value);
                // Example: with Height 20, the 9-pixel fill starts at (6,6) and the 10-pixel black
                // frame at (5,5), so the frame surrounds the fill by one pixel; both coordinates
                // come from Height, placing the swatch near the left edge and centered vertically.
                using (SolidBrush brush = new SolidBrush(color))
                    e.Graphics.FillRectangle(brush, Height / 2 - 4, Height / 2 - 4, 9, 9);
                using (Pen pen = new Pen(Color.Black, 1))
                    e.Graphics.DrawRectangle(pen, Height / 2 - 5, Height / 2 - 5, 10, 10);
            }
        }
        #endregion Method Paint

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion PropertyChanged
        #endregion Methods
    }
    #endregion class SpColorPicker
}
