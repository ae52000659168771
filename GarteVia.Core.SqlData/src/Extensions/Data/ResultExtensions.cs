/*
 * Extension methods that turn a Result holding an entity, or a read-only list of entities, into a
 * Result typed as IIdEntity or IEntity, using a caller converter or a plain cast by default. The
 * list methods and ToIdEntityResult wrap the projection in Task.FromResult, pass it to
 * ToResultAsync and block on GetAwaiter().GetResult(); the others call ToResult directly.
 */
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Extensions.Data;

public static class ResultExtensions
{
    public static Result<IReadOnlyList<IIdEntity>> ToIdEntityListResult<TSource>(this Result<IReadOnlyList<TSource>> result, Func<TSource, IIdEntity>? converter = null) where TSource : IIdEntity
    {
        // The default cast always succeeds because TSource is constrained to IIdEntity.
        converter ??= t => (IIdEntity)t;
        // ToList builds the projected list once, so each item goes through the converter once here
        // and not again on each later enumeration.
        return result.ToResultAsync<IReadOnlyList<TSource>, IReadOnlyList<IIdEntity>>(async x => await Task.FromResult(x.Select(item => converter(item)).ToList().AsReadOnly())).GetAwaiter().GetResult();
    }
    
    public static Result<IReadOnlyList<IEntity>> ToEntityListResult<TSource>(this Result<IReadOnlyList<TSource>> result, Func<TSource, IEntity>? converter = null) where TSource : IEntity
    {
        converter ??= t => (IEntity)t;
        return result.ToResultAsync<IReadOnlyList<TSource>, IReadOnlyList<IEntity>>(async x => await Task.FromResult(x.Select(item => converter(item)).ToList().AsReadOnly())).GetAwaiter().GetResult();
    }
    
    public static Result<IIdEntity> ToIdEntityResult<TSource>(this Result<TSource> result, Func<TSource, IIdEntity>? converter = null ) where TSource : IIdEntity
    {
        return result.ToResultAsync<TSource, IIdEntity>(async x => await Task.FromResult(converter != null ? converter(x) : (IIdEntity)x)).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Runs synchronously through ToResult and returns a Result, not a Task.
    /// </summary>
    public static Result<IIdEntity> ToIdEntityResultAsync<TSource>(this Result<TSource> result, Func<TSource, IIdEntity>? converter = null) where TSource : IIdEntity
    {
        return result.ToResult(converter ?? (t => (IIdEntity)t));
    }
    
    public static Result<IEntity> ToEntityResult<TSource>(this Result<TSource> result, Func<TSource, IEntity>? converter = null ) where TSource : IEntity
    {
        return result.ToResult(converter ?? (t => (IEntity)t));
    }
}
