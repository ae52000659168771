using FluentValidation;
using GarteVia.Core.SqlData.Endpoints.UpdateByIds;
using GarteVia.Core.SqlData.Extensions.Data;

namespace GarteVia.Core.SqlData.Validators;

/// <summary>
/// Валидатор DTO для операции обновления
/// </summary>
/// <typeparam name="T">Тип валидатора данных</typeparam>
public class UpdateIdDtoValidator<T> : AbstractValidator<UpdateIdDto<T>>, IUpdateIdDtoValidator<T>
    where T : class, IUpdateIdData, new()
{
    private IValidator<T> validator;

    /// <summary>
    /// Конструктор устанавливает проверку валидатора данных для свойства Data
    /// </summary>
    /// <param name="validator">Валидатор данных DTO</param>
    public UpdateIdDtoValidator(IValidator<T> validator)
    {
        this.validator = validator;
        // Id must be present and also pass the id rules.
        RuleFor(x => x.Id).SetNotEmptyRule().SetIdRules();
        // Data is checked with the injected validator for T, so rules for the payload live in that
        // validator.
        RuleFor(x => x.Data).SetDataRules(validator);
    }
}
