/*
 * Defines FluentValidation rules for the IAddressShared properties in its constructor;
 * AddressValidator takes this validator as a dependency and applies it to whole Address objects.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Addresses;
using NormeLin.Lib.Validators;

namespace NormeLin.Services.DataBase.Addresses;

public class AddressSharedValidator : AbstractValidator<IAddressShared>
{
    public AddressSharedValidator()
    {
        RuleFor(a => a.AddressLine1).SetTextRules();
        RuleFor(a => a.AddressLine2).SetTextRules();
        RuleFor(a => a.City).SetTextRules().SetUpperCaseRule();
        // ZipCode, PhoneNumber, FaxNumber and Contact pass a length from ValidationValues to
        // SetTextRules, while the other text fields call it without one.
        RuleFor(a => a.ZipCode).SetTextRules<IAddressShared>(ValidationValues.ZipCodeLenght);
        RuleFor(a => a.State).SetTextRules().SetUpperCaseRule();

        RuleFor(a => a.CountryId).SetIdRules();

        RuleFor(a => a.PhoneNumber).SetTextRules(ValidationValues.PhoneNumberLenght);
        RuleFor(a => a.FaxNumber).SetTextRules(ValidationValues.PhoneNumberLenght);
        RuleFor(a => a.Email).SetTextRules();
        RuleFor(a => a.Contact).SetTextRules(ValidationValues.MailMenNameLength);

        RuleFor(a => a.AddressTypeId).SetIdRules();
    }
}
