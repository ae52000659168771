// Stand-in for DevComponents.DotNetBar.Validator.ValidatorBase of the DevComponents DotNetBar control library
// (not served by any registry): the base of the validators that check one control's value.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public abstract class ValidatorBase : Component
    {
        public bool Enabled { get; set; } = true;

        public string ErrorMessage { get; set; } = "";

        public eHighlightColor HighlightColor { get; set; }

        public abstract bool Validate(Control input);
    }
}
