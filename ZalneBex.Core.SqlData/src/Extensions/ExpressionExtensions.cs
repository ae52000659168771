/*
 * Joins two predicate expressions into one that holds only when both do.
 */
using System.Linq.Expressions;

namespace ZalneBex.Core.SqlData.Extensions;

public static class ExpressionExtensions
{
    public static Expression<Func<T, bool>> AndAlso<T>(
        this Expression<Func<T, bool>> expr1, 
        Expression<Func<T, bool>> expr2)
    {
        var parameter = Expression.Parameter(typeof(T));

        // A null first predicate leaves nothing to combine with, so the second is returned as it
        // is.
        if (expr1 is null)
        {
            return expr2;
        }

        // Each lambda is invoked on one new parameter, so neither body is rewritten, and the
        // second runs only when the first is true.
        return Expression.Lambda<Func<T, bool>>(
            Expression.AndAlso(
                Expression.Invoke(expr1, parameter),
                Expression.Invoke(expr2, parameter)
            ),
            parameter
        );
    }

}
