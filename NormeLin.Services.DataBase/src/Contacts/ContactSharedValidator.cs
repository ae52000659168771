/*
 * Checks any IContactShared object with FluentValidation: Name gets the name rule set, the eight
 * optional text fields get the nullable-text rule set, and the blueprint, supplier and customer
 * ids get the id rule set.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Contacts;
using ZalneBex.Default.Entities.Common.Contact;

namespace NormeLin.Services.DataBase.Contacts;

public class ContactSharedValidator : AbstractValidator<IContactShared>
{
	public ContactSharedValidator()
	{
		this.RuleFor(e => e.Name)
		    .SetNameRules();

		this.RuleFor(e => e.FirstName)
		    .SetNullableTextRules();

		this.RuleFor(e => e.Description)
		    .SetNullableTextRules();

		this.RuleFor(e => e.Function)
		    .SetNullableTextRules();

		this.RuleFor(e => e.Email)
		    .SetNullableTextRules();

		this.RuleFor(e => e.Phone)
		    .SetNullableTextRules();
		this.RuleFor(e => e.Fax)
		    .SetNullableTextRules();

		this.RuleFor(e => e.Comment1)
		    .SetNullableTextRules();
		this.RuleFor(e => e.Comment2)
		    .SetNullableTextRules();
		this.RuleFor(e => e.Comment3)
		    .SetNullableTextRules();

		// Each id has its own RuleFor, so every id that fails adds its own error.
		this.RuleFor(e => e.BlueprintId)
		    .SetIdRules();

		this.RuleFor(e => e.SupplierId)
		    .SetIdRules();

		this.RuleFor(e => e.CustomerId)
		    .SetIdRules();
	}
}
