// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Windows.Forms;

namespace devDept.Eyeshot.Control
{
    /// <summary>A mouse button with the keys held with it, that starts a view action.</summary>
    public class MouseButton
    {
        public MouseButton(MouseButtons button, modifierKeys modifier)
        {
            Button = button;
            Modifier = modifier;
        }

        public MouseButtons Button { get; set; }

        public modifierKeys Modifier { get; set; }
    }
}
