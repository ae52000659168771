// Stand-in for DevComponents.DotNetBar.Validator.RequiredFieldValidator of the DevComponents DotNetBar control library
// (not served by any registry): a validator that passes when the control holds a value (a text that is not blank).
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public class RequiredFieldValidator : ValidatorBase
    {
        public RequiredFieldValidator()
        {
        }

        public RequiredFieldValidator(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public override bool Validate(Control input)
        {
            return !Enabled || !string.IsNullOrWhiteSpace(input?.Text);
        }
    }
}
