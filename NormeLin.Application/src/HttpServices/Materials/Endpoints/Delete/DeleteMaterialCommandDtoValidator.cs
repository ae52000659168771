/*
 * Validates a delete request for a material; Id must pass the shared not-empty rule and then the
 * shared id rules, in that order.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Materials.Endpoints.Delete
{
    public class DeleteMaterialCommandDtoValidator: AbstractValidator<DeleteMaterialCommandDto>
    {
        public DeleteMaterialCommandDtoValidator()
        {
            this.RuleFor(x => x.Id)
                .SetNotEmptyRule()
                .SetIdRules();
        }
    }
}
