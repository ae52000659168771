// Stand-in for DevComponents.DotNetBar.Validator.ValidateValueEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the control a CustomValidator checks, and its answer.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public class ValidateValueEventArgs : EventArgs
    {
        public ValidateValueEventArgs(Control controlToValidate)
        {
            ControlToValidate = controlToValidate;
        }

        public Control ControlToValidate { get; }

        public bool IsValid { get; set; } = true;
    }
}
