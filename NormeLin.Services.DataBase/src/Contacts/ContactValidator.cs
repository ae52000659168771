using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Contacts;

namespace NormeLin.Services.DataBase.Contacts;

/// <summary>
/// Defines an object that validates contact.
/// </summary>
public class ContactValidator : AbstractValidator<Contact>
{
    /// <summary>
    /// Creates a new instance of <see cref="ContactValidator"/>
    /// </summary>
    public ContactValidator(IValidator<IContactShared> sharedValidator)
    {
        // Runs the injected shared contact-data validator against the whole record, so those rules
        // apply without being restated here.
        RuleFor(x => x).SetDataRules(sharedValidator);
        // Checks that ContactTitle holds a valid enum value.
        RuleFor(x => x.ContactTitle).SetEnumRules();
    }
}
