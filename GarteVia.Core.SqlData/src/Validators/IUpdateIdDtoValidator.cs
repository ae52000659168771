using FluentValidation;
using GarteVia.Core.SqlData.Endpoints.UpdateByIds;

namespace GarteVia.Core.SqlData.Validators;

/// <summary>
/// The validator of an update by Id for data of type T; ValidatorExtensions registers one per IUpdateIdData type.
/// </summary>
public interface IUpdateIdDtoValidator<T> : IValidator<UpdateIdDto<T>>
    where T : class, IUpdateIdData, new()
{
}
