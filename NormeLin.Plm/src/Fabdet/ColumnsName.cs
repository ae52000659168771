using System;
using System.Linq.Expressions;

namespace NormeLin.Plm.Fabdet
{
    /// <summary>Gives the column name a ColumnsNameProperties* property stands for: the property's own name.</summary>
    public static class ColumnsName
    {
        public static string GetColumnsName<T>(T properties, Expression<Func<T, object>> property)
        {
            Expression body = property.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
