using System;

namespace Jalvavel.SqlServerInstall
{
    /// <summary>
    /// Registers a class as an entry of the options list of the class it is set on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class OptionsItemAttribute : Attribute
    {
        public Type ItemType { get; }

        public OptionsItemAttribute(Type itemType)
        {
            this.ItemType = itemType;
        }
    }
}
