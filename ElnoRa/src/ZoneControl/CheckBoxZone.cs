/*
 * A check box drawn inside a zone rectangle: a left mouse release toggles the checked value, each
 * real change raises CheckedChanged and repaints, and painting turns the checked, enabled and
 * hover flags into a ControlPaint check box style. All changes go through CheckedValue, so the
 * event and the repaint only happen when the value actually changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ElnoRa.ZoneControl
{
    public class CheckBoxZone : ZoneControl
    {
        #region field

        /// <summary>
        /// Starts false, so a new zone draws unchecked. OnPaint reads this field directly, but
        /// writes should go through CheckedValue or the event and repaint are skipped.
        /// </summary>
        private bool _checked;
        #endregion


        #region event
        /// <summary>
        /// Raised once per real change, whether from code or from a click. Assigning the current
        /// value raises nothing.
        /// </summary>
        public event EventHandler CheckedChanged;
        #endregion

        #region public properties

        public bool CheckedValue
        {
            get { return _checked; }
            set
            {
                if (_checked != value)
                {
                    // The field is set before the event, so handlers read the new value, and the
                    // repaint follows them.
                    _checked = value;
                    OnCheckedChanged();
                    Refresh();
                }
            }
        }
        #endregion

        #region constructor

        public CheckBoxZone(ZoneControlManager manager) : base(manager){}
        #endregion

        #region Protected methods

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only a left release on an enabled zone toggles. Going through the property fires
            // CheckedChanged and repaints.
            if (Enabled && e.Button == MouseButtons.Left)
            {
                CheckedValue = !CheckedValue;
            }
        }

        protected virtual void OnCheckedChanged()
        {
            if ( CheckedChanged != null)
            {
                CheckedChanged(this, new EventArgs());
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // An empty Bound means the zone has no area to draw in, so painting is skipped.
            if ( Bound != Rectangle.Empty)
            {
                try
                {
                    // Flags start at Normal and are OR-ed: checked adds Checked, hover adds Pushed
                    // and disabled adds Inactive. For example, checked, disabled and hovered gives
                    // Checked|Pushed|Inactive, while unchecked, enabled and not hovered stays
                    // Normal.
                    System.Windows.Forms.ButtonState _state = System.Windows.Forms.ButtonState.Normal;
                    if (_checked)
                    {
                        if (Enabled)
                        {
                            if (IsOver)
                            {
                                _state = _state | System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Pushed;
                            }
                            else
                            {
                                _state = _state | System.Windows.Forms.ButtonState.Checked;
                            }
                        }
                        else
                        {

                            if (IsOver)
                            {
                                _state = _state | System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Pushed | System.Windows.Forms.ButtonState.Inactive;
                            }
                            else
                            {
                                _state = _state | System.Windows.Forms.ButtonState.Checked | System.Windows.Forms.ButtonState.Inactive;
                            }
                        }
                    }
                    else
                    {
                        if (Enabled)
                        {
                            if (IsOver)
                            {
                                _state = _state | System.Windows.Forms.ButtonState.Pushed;
                            }
                        }
                        else
                        {

                            if (IsOver)
                            {
                                _state = _state | System.Windows.Forms.ButtonState.Pushed | System.Windows.Forms.ButtonState.Inactive;
                            }
                            else
                            {
                                _state = _state |  System.Windows.Forms.ButtonState.Inactive;
                            }
                        }
                            
                    }

                    // Bound is rounded to whole pixels because DrawCheckBox takes an integer
                    // Rectangle. Any exception from drawing is discarded by the empty catch.
                    System.Windows.Forms.ControlPaint.DrawCheckBox(e.Graphics, Rectangle.Round(Bound), _state);
                }
                catch{}
            }
        }

        #endregion
    }
}
