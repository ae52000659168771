// Stand-in for DevComponents.DotNetBar.ToastNotification of the DevComponents DotNetBar control library
// (not served by any registry): a short message shown over a control for a while; the stand-in shows it as a
// label on the parent, in the toast colours and at the asked position, and takes it away when the time is up.
// Its margin is the Windows Forms Padding (the library's own Padding type would clash with it in every file that
// uses both namespaces).
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public static class ToastNotification
    {
        public static Color ToastBackColor { get; set; } = Color.Black;

        public static Color ToastForeColor { get; set; } = Color.White;

        /// <summary>The toasts' font; null keeps the parent's.</summary>
        public static Font ToastFont { get; set; }

        public static eToastGlowColor DefaultToastGlowColor { get; set; } = eToastGlowColor.Blue;

        public static System.Windows.Forms.Padding ToastMargin { get; set; } = new System.Windows.Forms.Padding(0);

        /// <summary>The form with an image and a glow colour: the stand-in shows the message alone.</summary>
        public static void Show(Control parent, string message, Image image, int timeoutInterval, eToastGlowColor glowColor, eToastPosition toastPosition)
        {
            Show(parent, message, timeoutInterval, toastPosition);
        }

        public static void Show(Control parent, string message, int timeoutInterval, eToastPosition toastPosition)
        {
            if (parent == null || string.IsNullOrEmpty(message))
                return;

            var margin = ToastMargin;
            var toast = new Label
            {
                AutoSize = true,
                Text = message,
                BackColor = ToastBackColor,
                ForeColor = ToastForeColor,
                Padding = new System.Windows.Forms.Padding(8),
            };
            if (ToastFont != null)
                toast.Font = ToastFont;
            parent.Controls.Add(toast);
            toast.BringToFront();

            var area = parent.ClientRectangle;
            var size = toast.PreferredSize;
            int column = (int)toastPosition % 3;
            int row = (int)toastPosition / 3;
            int x = column == 0 ? area.Left + margin.Left
                : column == 1 ? area.Left + (area.Width - size.Width) / 2
                : area.Right - size.Width - margin.Right;
            int y = row == 0 ? area.Top + margin.Top
                : row == 1 ? area.Top + (area.Height - size.Height) / 2
                : area.Bottom - size.Height - margin.Bottom;
            toast.Location = new Point(x, y);

            if (timeoutInterval <= 0)
                return;
            var timer = new Timer { Interval = timeoutInterval };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                timer.Dispose();
                parent.Controls.Remove(toast);
                toast.Dispose();
            };
            timer.Start();
        }
    }
}
