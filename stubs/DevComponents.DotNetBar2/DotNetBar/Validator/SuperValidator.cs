// Stand-in for DevComponents.DotNetBar.Validator.SuperValidator of the DevComponents DotNetBar control library
// (not served by any registry): keeps one validator per control; with Immediate validation a control is checked when it is validated.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public class SuperValidator : Component
    {
        private readonly Dictionary<Control, ValidatorBase> _validators = new Dictionary<Control, ValidatorBase>();

        public bool CancelValidatingOnControl { get; set; } = true;

        public Control ContainerControl { get; set; }

        public Highlighter Highlighter { get; set; }

        /// <summary>Shows the failing validator's message beside the control.</summary>
        public ErrorProvider ErrorProvider { get; set; }

        public string LicenseKey { get; set; } = "";

        public eValidationType ValidationType { get; set; }

        /// <summary>The handler the designer sets for custom validators with no handler of their own; this stand-in's CustomValidator passes without one, so it is not raised.</summary>
        public event ValidateValueEventHandler CustomValidatorValidateValue;

        public void SetValidator1(Control control, ValidatorBase validator)
        {
            if (_validators.ContainsKey(control))
                control.Validating -= OnControlValidating;
            _validators[control] = validator;
            control.Validating += OnControlValidating;
        }

        public bool Validate()
        {
            bool valid = true;
            foreach (KeyValuePair<Control, ValidatorBase> pair in _validators)
                valid &= Check(pair.Key, pair.Value);
            return valid;
        }

        /// <summary>Takes the failed marks (highlight and error message) off every control.</summary>
        public void ClearFailedValidations()
        {
            foreach (Control control in _validators.Keys)
            {
                Highlighter?.SetHighlightColor(control, eHighlightColor.None);
                ErrorProvider?.SetError(control, "");
            }
        }

        private void OnControlValidating(object sender, CancelEventArgs e)
        {
            if (ValidationType != eValidationType.Immediate && ValidationType != eValidationType.ValidatingEventPerControl)
                return;
            Control control = (Control)sender;
            if (!Check(control, _validators[control]) && CancelValidatingOnControl)
                e.Cancel = true;
        }

        private bool Check(Control control, ValidatorBase validator)
        {
            bool valid = validator.Validate(control);
            // A custom validator also asks the handlers of CustomValidatorValidateValue (sender: the validator).
            if (valid && validator is CustomValidator && validator.Enabled && CustomValidatorValidateValue != null)
            {
                ValidateValueEventArgs args = new ValidateValueEventArgs(control);
                CustomValidatorValidateValue(validator, args);
                valid = args.IsValid;
            }
            Highlighter?.SetHighlightColor(control, valid ? eHighlightColor.None : validator.HighlightColor);
            ErrorProvider?.SetError(control, valid ? "" : validator.ErrorMessage);
            return valid;
        }
    }
}
