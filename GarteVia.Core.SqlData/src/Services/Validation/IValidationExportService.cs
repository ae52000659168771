/*
 * Exports the validation rules for a type T as a RulesDto.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using GarteVia.Core.SqlData.Dto.Validation;

namespace GarteVia.Core.SqlData.Services.Validation
{
    public interface IValidationExportService
    {
        public RulesDto
            GetRules<T>();
    }
}
