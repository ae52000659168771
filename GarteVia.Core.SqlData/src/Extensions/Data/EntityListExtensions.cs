/*
 * Extension methods that map an entity list into a DTO dictionary keyed by Id, and turn awaited
 * tasks of entities, lists or Result wrappers into async streams. Each stream awaits its task once
 * and yields nothing for a null or failed result, so the consumer sees an empty sequence instead
 * of an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using GarteVia.Core.Messaging;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Extensions.Data;

public static partial class EntityListExtensions
{
    public static IReadOnlyDictionary<int, TDto> ToDtoDictionary<TDto>(
        this IReadOnlyList<IIdEntity> list,
        IMapper mapper)
    {
        // Mapper is checked first, so a null mapper throws even when the list is null; a null list
        // returns null rather than throwing.
        if (mapper is null)
            throw new ArgumentNullException(nameof(mapper));

        // Mapping is eager, and ToDictionary throws on duplicate Ids.
        return list?.ToDictionary(
            m => m.Id,
            m => mapper.Map<TDto>(m));
    }

    public static async IAsyncEnumerable<T> ToAsyncEnumerable<T>(
        this Task<Result<T>> task) where T : class, IEntity
    {
        // Being an async iterator, this check runs only when enumeration starts, not when the
        // method is called.
        if (task == null)
            throw new ArgumentNullException(nameof(task));

        var result = await task;

        // A failed Result or a null Value gives an empty stream, and the error is discarded.
        if (result.IsSuccess && result.Value != null)
        {
            yield return result.Value;
        }
    }

    public static async IAsyncEnumerable<T> ToAsyncEnumerable<T>(
        this Task<Result<IReadOnlyList<T>>> task,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default) where T : class, IEntity
    {
        if (task == null)
            throw new ArgumentNullException(nameof(task));

        var result = await task;

        if (result.IsSuccess && result.Value != null)
        {
            foreach (var item in result.Value)
            {
                // Cancellation is checked only between items, after the task has finished; it does
                // not cancel the awaited task.
                cancellationToken.ThrowIfCancellationRequested();
                yield return item;
            }
        }
    }

    public static async IAsyncEnumerable<T> ToAsyncEnumerable<T>(
        this Task<IReadOnlyList<T>> task,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default) where T : class, IEntity
    {
        if (task == null)
            throw new ArgumentNullException(nameof(task));

        var result = await task;

        if (result != null)
        {
            foreach (var item in result)
            {
                cancellationToken.ThrowIfCancellationRequested();
                yield return item;
            }
        }
    }

    public static async IAsyncEnumerable<T> ToAsyncEnumerable<T>(
        this Task<T> task,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default) where T : class, IIdEntity
    {
        // Unlike the other overloads, a null task ends the stream empty instead of throwing.
        if (task == null)
            yield break;

        var result = await task;

        if (result != null)
        {
            yield return result;
        }
    }
}
