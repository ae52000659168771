/*
 * Converts a list result either into an ItemsResponseDto of converted items or into its converted
 * first item. A failed result is re-typed with ToResult without calling the converter.
 */
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

namespace Jalvavel.Stock.Application;

public static class ResultExtensions
{

    public static Result<ItemsResponseDto<TDest>> ToItemsResponseDto<TSource, TDest>(
        this Result<IReadOnlyList<TSource>> result, Func<TSource, TDest> converter)
    {
        return result.IsSuccess
            ? Result.Success(new ItemsResponseDto<TDest>(result.Value.Select(converter).ToList()))
            : result.ToResult<ItemsResponseDto<TDest>>();
    }

    public static Result<TDest> ToResultFirst<TSource, TDest>(
        this Result<IReadOnlyList<TSource>> result, Func<TSource, TDest> converter)
    {
        return result.IsSuccess
            ? result.Value.Count > 0 ? Result.Success(converter(result.Value[0])) : result.ToResult<TDest>()
            : result.ToResult<TDest>();
    }
}
