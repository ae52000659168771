using System.Reflection;

namespace ZalneBex.Core.Mapper
{
    /// <summary>
    /// Keeps the chosen column for one property; only To sets it (and hands the map back), and it stays null until then.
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

        public virtual PropertyMap<T> To(string columnName)
        {
            ColumnName = columnName;
            return this;
        }

        /// <summary>
        /// The column is named after the property the expression reads (To(v => v.Name) maps to "Name").
        /// </summary>
        public PropertyMap<T> To(System.Linq.Expressions.Expression<System.Func<T, object>> column)
        {
            var body = column.Body is System.Linq.Expressions.UnaryExpression unary ? unary.Operand : column.Body;
            if (body is not System.Linq.Expressions.MemberExpression member)
                throw new System.ArgumentException("Expression is not a property.");
            return To(member.Member.Name);
        }
    }
}
