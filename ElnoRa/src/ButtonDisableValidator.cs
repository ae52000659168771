/*
 * A button that turns off its assigned validator while the base mouse-down handling runs, then
 * puts back the validator's earlier Enabled state.
 */
namespace ElnoRa
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Validator;
    using System.Windows.Forms;

    public class ButtonDisableValidator : ButtonX
    {
        private ValidatorBase m_Validator;

        public ValidatorBase Validator
        {
            get => 
                this.m_Validator;
            set => 
                this.m_Validator = value;
        }

        protected override void Dispose(bool disposing)
        {
            // Only drops the reference. The validator itself is not disposed here.
            this.m_Validator = null;
            base.Dispose(disposing);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Saving the old state means a validator that was already disabled stays disabled.
            bool enabled = true;
            if (this.m_Validator != null)
            {
                enabled = this.m_Validator.Enabled;
                this.m_Validator.Enabled = false;
            }
            base.OnMouseDown(e);
            if (this.m_Validator != null)
            {
                this.m_Validator.Enabled = enabled;
            }
        }
    }
}
