// Stand-in for DevComponents.DotNetBar.PropertyNode of the DevComponents DotNetBar control library (not
// served by any registry): the row of one property in a property grid.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class PropertyNode : DevComponents.AdvTree.Node
    {
        public PropertyNode(PropertyDescriptor propertyDescriptor)
        {
            PropertyDescriptor = propertyDescriptor;
            Text = propertyDescriptor?.DisplayName;
        }

        public PropertyDescriptor PropertyDescriptor { get; }

        /// <summary>The property's value on the selected object.</summary>
        public object PropertyValue { get; set; }
    }
}
