using System.Reflection;

namespace ZalneBex.Core.Mapper
{
    /// <summary>
    /// Keeps the chosen column for one property; only To sets it, and it stays null until then.
    /// </summary>
    public class PropertyMap<T>
    {
        private readonly PropertyInfo _property;
        private string _columnName;

        internal PropertyInfo Property => _property;

        internal string ColumnName
        {
            get => _columnName;
            private set => _columnName = value;
        }

        internal PropertyMap(PropertyInfo property)
        {
            _property = property;
        }

        public virtual void To(string columnName)
        {
            ColumnName = columnName;
        }
    }
}
