/*
 * Turns a Result into a typed Result<T>, passing a success value through a converter and carrying
 * not-found, validation and failure states forward with their errors. The synchronous overloads
 * and the list mapper all call ToResultAsync and block on it, so one set of branch rules governs
 * every conversion.
 */
using GarteVia.Core.Messaging;

namespace GarteVia.Core.Extensions.Data;

public static class ResultExtensions
{
    public static async Task<Result<T1>> ToResultAsync<T0, T1>(
        this Result result,
        Func<T0, Task<T1>> converter)
    {
        // Validation is tested before IsSuccess, so a validation result keeps its errors whatever
        // its success flag says.
        if (result is IValidationResult validationResult)
        {
            return ValidationResult<T1>.WithErrors(validationResult.Errors);
        }

        if (result.IsSuccess)
        {
            if (result is not Result<T0> success)
            {
                throw new InvalidOperationException("Cannot convert Result to Result of type " + typeof(T0).FullName);
            }

            return await Task.FromResult(
                Result.Success<T1>(await converter(success.Value!)));
        }

        if (result.IsNotFound)
        {
            return await Task.FromResult(
                Result.NotFound<T1>(result.Error));
        }

        if (result is ValidationResult<T0> vr)
        {
            return ValidationResult<T1>.WithErrors(vr.Errors);
        }

        return await Task.FromResult(
            Result.Failure<T1>(result.Error));
    }

    public static Result<T1> ToResult<T0, T1>(
        this Result<T0> result,
        Func<T0, T1> converter)
    {
        return result.ToResultAsync<T0, T1>(
            async source => await Task.FromResult(converter(source)))
            .GetAwaiter().GetResult();
    }

    public static Result<TDest> ToResult<TDest>(
        this Result result)
    {
        // A success that isn't a validation result always throws, either at the Result<T0> type
        // check or in this converter.
        return result.ToResultAsync<object, TDest>( 
            (object _) => throw new InvalidOperationException("Cannot convert non-generic Result to specific Result type " + typeof(TDest).FullName))
            .GetAwaiter().GetResult();
    }
    
    public static Result<IReadOnlyList<TDest>> ToListResult<TSource, TDest>(
        this Result<IReadOnlyList<TSource>> result,
        Func<TSource, TDest> converter)
    {
        // ToList runs the converter on every item during the conversion rather than deferring it.
        return result.ToResult<IReadOnlyList<TSource>, IReadOnlyList<TDest>>(sourceList => sourceList.Select(item => converter(item)).ToList().AsReadOnly());
    }

}
