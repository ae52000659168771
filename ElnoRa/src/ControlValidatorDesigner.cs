/*
 * Designer for ControlValidator: after the standard parent-control setup, it makes the validator's
 * inner Control editable on the design surface as its own child.
 */
using System.Windows.Forms.Design;
namespace ElnoRa
{
    public class ControlValidatorDesigner: ParentControlDesigner
    {
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            if (Control is ControlValidator)
            {
                // The inner control is exposed to the designer under the name "ControlValidator",
                // so it can be selected and edited separately.
                EnableDesignMode(((ControlValidator)Control).Control, "ControlValidator");
            }
        }
    }
}
