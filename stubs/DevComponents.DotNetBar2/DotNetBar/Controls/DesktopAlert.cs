// Stand-in for DevComponents.DotNetBar.Controls.DesktopAlert of the DevComponents DotNetBar control library (not
// served by any registry): a small borderless window with an image and a text, shown in a corner of the screen
// without taking the focus; it closes itself after the given seconds, and a click on it closes it and runs the
// click action with the alert's id. The stand-in plays no animation and draws plain colours.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DesktopAlert : Form
    {
        private static readonly Color[] BackColors =
        {
            SystemColors.Info, Color.DarkRed, Color.Black, Color.Gray, Color.LightSlateGray, Color.SteelBlue,
            Color.DarkOrange, Color.Gold, Color.DarkBlue, Color.ForestGreen, Color.Red
        };

        private readonly Timer _closeTimer = new Timer();
        private readonly bool _autoClose;
        private readonly long _alertId;
        private readonly Action<long> _alertClickAction;

        private DesktopAlert(string text, Image image, eDesktopAlertColor color, int autoCloseTimeOut, long alertId, Action<long> alertClickAction)
        {
            _alertId = alertId;
            _alertClickAction = alertClickAction;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(320, 90);
            int index = (int)color;
            BackColor = index >= 0 && index < BackColors.Length ? BackColors[index] : SystemColors.Info;
            Color foreColor = color == eDesktopAlertColor.Default || color == eDesktopAlertColor.Gold ? SystemColors.InfoText : Color.White;

            var picture = new PictureBox { Image = image, Location = new Point(8, 8), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            var label = new Label { Text = text, Location = new Point(48, 8), Size = new Size(264, 74), ForeColor = foreColor };
            Controls.Add(picture);
            Controls.Add(label);
            foreach (Control control in Controls)
                control.Click += (s, e) => OnAlertClick();
            Click += (s, e) => OnAlertClick();

            _autoClose = autoCloseTimeOut > 0;
            if (_autoClose)
            {
                _closeTimer.Interval = autoCloseTimeOut * 1000;
                _closeTimer.Tick += (s, e) => Close();
            }
        }

        protected override bool ShowWithoutActivation => true;

        /// <summary>
        /// Shows an alert in the given corner of the primary screen for autoCloseTimeOut seconds (0: until
        /// clicked); a click closes it and calls alertClickAction with alertId.
        /// </summary>
        public static void Show(string text, Image image, eDesktopAlertColor color, eAlertPosition position, int autoCloseTimeOut, long alertId, Action<long> alertClickAction)
        {
            var alert = new DesktopAlert(text, image, color, autoCloseTimeOut, alertId, alertClickAction);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int x = position == eAlertPosition.TopLeft || position == eAlertPosition.BottomLeft ? area.Left : area.Right - alert.Width;
            int y = position == eAlertPosition.TopLeft || position == eAlertPosition.TopRight ? area.Top : area.Bottom - alert.Height;
            alert.Location = new Point(x, y);
            alert.Show();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_autoClose)
                _closeTimer.Start();
        }

        private void OnAlertClick()
        {
            Close();
            _alertClickAction?.Invoke(_alertId);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
