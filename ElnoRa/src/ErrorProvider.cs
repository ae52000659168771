// ElnoRa.ErrorProvider is in no part: the screens of Jalvavel.Forms.Data (143) and others create it beside their controls.
// Written from what they call: the Windows Forms error provider that also tells whether any control still shows an error
// (HasError, ErrorCount) and clears them all at once (ClearError).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    public class ErrorProvider : System.Windows.Forms.ErrorProvider
    {
        private readonly HashSet<Control> _controlsInError = new HashSet<Control>();

        public ErrorProvider() { }

        public ErrorProvider(IContainer container) : base(container) { }

        public ErrorProvider(ContainerControl parentControl) : base(parentControl) { }

        /// <summary>
        /// True while at least one control shows an error.
        /// </summary>
        [Browsable(false)]
        public bool HasError => _controlsInError.Count > 0;

        /// <summary>
        /// The number of controls that show an error.
        /// </summary>
        [Browsable(false)]
        public int ErrorCount => _controlsInError.Count;

        /// <summary>
        /// Shows the error beside the control; an empty text takes it away.
        /// </summary>
        public new void SetError(Control control, string value)
        {
            base.SetError(control, value);
            if (string.IsNullOrEmpty(value))
                _controlsInError.Remove(control);
            else
                _controlsInError.Add(control);
        }

        /// <summary>
        /// Takes the errors away from every control.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            _controlsInError.Clear();
        }

        /// <summary>
        /// Same as Clear.
        /// </summary>
        public void ClearError()
        {
            Clear();
        }

        /// <summary>
        /// The highlighter that marks the controls in error (053's stock input screen reads its container to show the tab
        /// of the first error); held only: nothing here sets one, and the screen skips the tab change while it is null.
        /// </summary>
        [Browsable(false)]
        public DevComponents.DotNetBar.Validator.Highlighter Highlighter { get; set; }

        /// <summary>
        /// The panel (PanelEx) that holds the control: the control itself or the nearest of its parents; null when none is.
        /// </summary>
        public static DevComponents.DotNetBar.PanelEx GetContainerPanelEx(Control control)
        {
            while (control != null && !(control is DevComponents.DotNetBar.PanelEx))
                control = control.Parent;
            return (DevComponents.DotNetBar.PanelEx)control;
        }
    }
}
