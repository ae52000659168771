using System.Windows.Forms.Design;

namespace Jalvavel.Forms.Base
{
    public class CompareControlDesigner : ParentControlDesigner
    {

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            if (Control is CompareControl cpl)
            {
                EnableDesignMode(cpl.AdvTreeLeft, global::StringTable.Get(25504));
                EnableDesignMode(cpl.BarComparaison, global::StringTable.Get(25497));
                EnableDesignMode(cpl.AdvTreeRight, global::StringTable.Get(25593));
            }
        }

    }
}
