// Stand-in for DevComponents.Editors.NumericInputBase of the DevComponents DotNetBar control library (not
// served by any registry): the base of the numeric inputs (IntegerInput here), which raises ValueChanged.
using System;

namespace DevComponents.Editors
{
    public class NumericInputBase : VisualControlBase
    {
        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }
    }
}
