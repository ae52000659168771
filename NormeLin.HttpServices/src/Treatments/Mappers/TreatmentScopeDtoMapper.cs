/*
 * Pairs TreatmentScopeDto with TreatmentScope, taking all behaviour from DefaultEnumMapper.
 */
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.Lib.Enums;

namespace NormeLin.HttpServices.Treatments.Mappers;

public class TreatmentScopeDtoMapper : DefaultEnumMapper<TreatmentScopeDto, TreatmentScope> {
}
