using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

namespace NormeLin.Application;

/// <summary>
/// Both helpers pass a failed result through unchanged in kind; on an empty success list,
/// ToResultFirst defers to ToResult, so the outcome is whatever ToResult gives for a success with
/// no item.
/// </summary>
public static class ResultExtensions
{
    /// <summary>
    /// Success を ItemsResponseDto<TDest> に変換する・Failure はそのまま
    /// </summary>
    public static Result<ItemsResponseDto<TDest>> ToItemsResponseDto<TSource, TDest>(
        this Result<IReadOnlyList<TSource>> result,
        Func<TSource, TDest> converter)
        => result.IsSuccess
            ? Result.Success(new ItemsResponseDto<TDest>(result.Value.Select(converter).ToList()))
            : result.ToResult<ItemsResponseDto<TDest>>();


    /// <summary>
    /// Success のリストから最初の item を TDest に変換する・item がない場合と Failure は ToResult で変換する
    /// </summary>
    public static Result<TDest> ToResultFirst<TSource, TDest>(
        this Result<IReadOnlyList<TSource>> result,
        Func<TSource, TDest> converter)
        => result.IsSuccess && result.Value.Count > 0 ?
            Result.Success(converter(result.Value[0])) :
            result.ToResult<TDest>();
}
