/*
 * Validates a DataContactDto by applying the injected IContactShared validator to the whole DTO
 * through SetDataRules, then enum rules to ContactTitle.
 */
using GarteVia.Core.SqlData.Extensions.Data;
using FluentValidation;
using NormeLin.Contacts;
using NormeLin.HttpServices.Contacts.Dto;
using NormeLin.Services.DataBase.Contacts;

namespace NormeLin.Application.Contacts.Validators;

public class DataContactDtoValidator : AbstractValidator<DataContactDto>
{
    public DataContactDtoValidator(IValidator<IContactShared> sharedValidator)
    {
        RuleFor(dto => dto)
            .SetDataRules(sharedValidator);

        RuleFor(dto => dto.ContactTitle)
            .SetEnumRules();
    }
}
