// Stand-in for DevComponents.DotNetBar.Controls.Flyout of the DevComponents DotNetBar control library
// (not served by any registry): shows a control in a pop-up beside a target control; here a borderless form placed
// on the side of the target its pointer side names.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class Flyout : System.ComponentModel.Component
    {
        private Form form;

        public Control Content { get; set; }

        public Control TargetControl { get; set; }

        public ePointerSide PointerSide { get; set; }

        public bool IsOpen { get { return form != null && form.Visible; } }

        public void Show()
        {
            if (Content == null) return;
            Close();
            form = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, ClientSize = Content.Size };
            Content.Dock = DockStyle.Fill;
            form.Controls.Add(Content);
            if (TargetControl != null)
            {
                Rectangle target = TargetControl.RectangleToScreen(TargetControl.ClientRectangle);
                switch (PointerSide)
                {
                    case ePointerSide.Top: form.Location = new Point(target.Left, target.Bottom); break;
                    case ePointerSide.Bottom: form.Location = new Point(target.Left, target.Top - form.Height); break;
                    case ePointerSide.Left: form.Location = new Point(target.Right, target.Top); break;
                    case ePointerSide.Right: form.Location = new Point(target.Left - form.Width, target.Top); break;
                }
            }
            form.Show();
        }

        public void Close()
        {
            if (form == null) return;
            form.Controls.Remove(Content);
            form.Close();
            form.Dispose();
            form = null;
        }
    }
}
