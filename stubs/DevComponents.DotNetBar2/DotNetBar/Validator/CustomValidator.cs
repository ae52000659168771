// Stand-in for DevComponents.DotNetBar.Validator.CustomValidator of the DevComponents DotNetBar control library
// (not served by any registry): a validator whose ValidateValue handler decides; an enabled validator with no handler passes.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public class CustomValidator : ValidatorBase
    {
        public event ValidateValueEventHandler ValidateValue;

        public override bool Validate(Control input)
        {
            if (!Enabled || ValidateValue == null)
                return true;
            ValidateValueEventArgs e = new ValidateValueEventArgs(input);
            ValidateValue(this, e);
            return e.IsValid;
        }
    }
}
