// Written from its callers, the send-to-production screen (FormSendToProductionManager.ProcessProductionManager_NestbarUpdate): another build's builder of
// the row filter its nest item lookups hand to SelectDataRows; no part holds it. It builds "<column> = <value>", the column
// named by the row property the expression reads (the rows' properties are named as their columns), as the tree's other filters.
using System;
using System.Globalization;
using System.Linq.Expressions;
using NormeLin.Plm.NestItem;

namespace Jalvavel.Forms.Plm.Production
{
    /// <summary>The comparisons the filter builder is called with (Equal only).</summary>
    internal enum BinaryOperatorType
    {
        Equal
    }

    internal static class LinqExpressionBuilder
    {
        /// <summary>The row filter "column = value" for the nest item property that column reads.</summary>
        internal static string BinaryExpressionOm(Expression<Func<NestItem_Row, object>> column, BinaryOperatorType operatorType, object value)
        {
            Expression body = column.Body is UnaryExpression unary ? unary.Operand : column.Body;
            string name = ((MemberExpression)body).Member.Name;
            string text = value is string s ? "'" + s.Replace("'", "''") + "'" : Convert.ToString(value, CultureInfo.InvariantCulture);
            return name + " = " + text;
        }
    }
}
