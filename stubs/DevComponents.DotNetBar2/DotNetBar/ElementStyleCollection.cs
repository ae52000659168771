// Stand-in for DevComponents.DotNetBar.ElementStyleCollection of the DevComponents DotNetBar control library
// (not served by any registry): the named styles a control keeps.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class ElementStyleCollection : Collection<ElementStyle>
    {
        public ElementStyle this[string name]
        {
            get
            {
                foreach (ElementStyle style in this)
                {
                    if (style.Name == name)
                        return style;
                }
                return null;
            }
        }
    }
}
