/*
 * Combines two boolean lambda predicates into one requiring both, invoking each against a single
 * new shared parameter.
 */
using System;
using System.Linq.Expressions;

namespace GarteVia.Core.SqlData.Extensions.Data;

public static class ExpressionExtensions
{
    public static Expression<Func<T, bool>> AndAlso<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
    {
        var parameter = Expression.Parameter(typeof(T));

        // When expr1 is null, expr2 is returned as is, even if it is also null.
        return expr1 == null ? expr2 : Expression.Lambda<Func<T, bool>>(
            Expression.AndAlso(
                Expression.Invoke(expr1, parameter),
                Expression.Invoke(expr2, parameter)), parameter);
    }
}
