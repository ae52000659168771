/*
 * Validates a delete request for a material type; its only rule checks Id with the shared
 * not-empty rule followed by the shared id rules.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.Delete
{
    public class DeleteMaterialTypeCommandDtoValidator:
        AbstractValidator<DeleteMaterialTypeCommandDto>
    {
        public DeleteMaterialTypeCommandDtoValidator()
        {
            this.RuleFor(x => x.Id)
                .SetNotEmptyRule()
                .SetIdRules();
        }
    }
}
