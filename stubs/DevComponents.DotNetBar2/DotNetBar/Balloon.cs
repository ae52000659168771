// Stand-in for DevComponents.DotNetBar.Balloon of the DevComponents DotNetBar control library (not served
// by any registry): a borderless pop-up window; with AutoClose it closes itself AutoCloseTimeOut seconds
// after it shows. The stand-in draws no balloon shape and plays no animation.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Balloon : Form
    {
        private Timer _closeTimer;

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public bool ShowCloseButton { get; set; } = true;

        public Color BackColor2 { get; set; }

        public Color BorderColor { get; set; }

        public eBallonStyle Style { get; set; }

        public bool AutoClose { get; set; }

        /// <summary>Seconds the balloon stays up when AutoClose is set.</summary>
        public int AutoCloseTimeOut { get; set; }

        public eAlertAnimation AlertAnimation { get; set; }

        /// <summary>Milliseconds of the show animation.</summary>
        public int AlertAnimationDuration { get; set; }

        /// <summary>Shows the balloon; when focus is false it does not take the focus.</summary>
        public void Show(bool focus)
        {
            Show();
            if (focus)
                Activate();
        }

        protected override bool ShowWithoutActivation => true;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (AutoClose && AutoCloseTimeOut > 0)
            {
                _closeTimer = new Timer { Interval = AutoCloseTimeOut * 1000 };
                _closeTimer.Tick += (s, a) =>
                {
                    _closeTimer.Stop();
                    Close();
                };
                _closeTimer.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _closeTimer?.Dispose();
            base.Dispose(disposing);
        }
    }
}
