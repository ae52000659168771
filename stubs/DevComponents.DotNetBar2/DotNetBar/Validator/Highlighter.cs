// Stand-in for DevComponents.DotNetBar.Validator.Highlighter of the DevComponents DotNetBar control library
// (not served by any registry): marks controls that failed validation; here with the Windows Forms error provider.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public class Highlighter : Component
    {
        private readonly ErrorProvider _errors = new ErrorProvider();

        public Control ContainerControl { get; set; }

        public string LicenseKey { get; set; } = "";

        /// <summary>The colour of the focused control's frame; held only.</summary>
        public eHighlightColor FocusHighlightColor { get; set; }

        /// <summary>Redraws the marks; the error provider shows each mark when it is set, so there is nothing left to do.</summary>
        public void UpdateHighlights()
        {
        }

        public void SetHighlightColor(Control control, eHighlightColor color)
        {
            _errors.SetError(control, color == eHighlightColor.None ? "" : " ");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _errors.Dispose();
            base.Dispose(disposing);
        }
    }
}
