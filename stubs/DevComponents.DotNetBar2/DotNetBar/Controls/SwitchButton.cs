// Stand-in for DevComponents.DotNetBar.Controls.SwitchButton of the DevComponents DotNetBar control library (not served by
// any registry): an on/off switch drawn as a check button. A click, the space key or code asks to turn it; ValueChanging
// (with a CancelableEventSourceArgs naming what asked) may refuse, else Value turns and ValueChanged follows.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Events;

namespace DevComponents.DotNetBar.Controls
{
    public class SwitchButton : CheckBox
    {
        public SwitchButton()
        {
            Appearance = Appearance.Button;
            AutoCheck = false;
        }

        public bool Value
        {
            get { return Checked; }
            set { SetValue(value, eEventSource.Code); }
        }

        public event EventHandler ValueChanging;

        public event EventHandler ValueChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            SetValue(!Checked, eEventSource.Mouse);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space)
                SetValue(!Checked, eEventSource.Keyboard);
        }

        private void SetValue(bool value, eEventSource source)
        {
            if (value == Checked)
                return;
            CancelableEventSourceArgs e = new CancelableEventSourceArgs(source);
            ValueChanging?.Invoke(this, e);
            if (e.Cancel)
                return;
            Checked = value;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
