// Stand-in for DevComponents.DotNetBar.BindingDef of the DevComponents DotNetBar control library
// (not served by any registry): binds a property of an item made from a template to a member of its data object.
using System.Reflection;

namespace DevComponents.DotNetBar
{
    public class BindingDef
    {
        public BindingDef(string propertyName, string dataMember)
        {
            PropertyName = propertyName;
            DataMember = dataMember;
        }

        public string PropertyName { get; set; }

        public string DataMember { get; set; }

        /// <summary>
        /// Copies the data member of <paramref name="dataItem"/> to the property of <paramref name="item"/>;
        /// a member that the data object does not have leaves the item as the template made it.
        /// </summary>
        internal void Apply(BaseItem item, object dataItem)
        {
            PropertyInfo source = dataItem.GetType().GetProperty(DataMember);
            PropertyInfo target = item.GetType().GetProperty(PropertyName);
            if (source == null || target == null || !target.CanWrite)
                return;
            target.SetValue(item, source.GetValue(dataItem, null), null);
        }
    }
}
