using FluentValidation;
using GarteVia.Core.SqlData.Dto;

namespace NormeLin.Application;

/// <summary>
/// Validator of one save-id entry (action, id and data) of the data type T; DependencyInjection
/// registers SaveIdDtoValidator&lt;T&gt; under it for every ISaveIdData type.
/// </summary>
public interface ISaveIdDtoValidator<T> : IValidator<ISaveIdDto<T>>
    where T : ISaveIdData, new()
{
}
