using System;
using System.Linq.Expressions;

namespace ValvoNia.Data
{
    // Named by 053's purchase-request import dialog (ValvoNia.Data of another version, in no part): gives the name of
    // the property that the expression reads, to compare with a ListChanged PropertyDescriptor name.
    public static class PropertyNameExtractor
    {
        public static string Extract<T>(Expression<Func<T, object>> property)
        {
            Expression body = property.Body;

            // A value-type property comes wrapped in a conversion to object.
            if (body is UnaryExpression unary)
                body = unary.Operand;

            return ((MemberExpression)body).Member.Name;
        }
    }
}
