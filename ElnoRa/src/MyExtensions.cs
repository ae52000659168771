/*
 * Lazily walks a WinForms control tree depth-first, yielding every descendant before the control
 * that contains it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElnoRa
{
    public static class MyExtensions
    {
        public static IEnumerable<Control> All(this Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Recursion happens first, so a Panel holding a Button yields Button, then Panel.
                foreach (Control child in control.Controls.All())
                {
                    yield return child;
                }
                yield return control;
            }
        }
    }
}
