/*
 * Two-state scope; zero is NotUsableInProduction, so an unset scope reads as not usable in
 * production.
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Treatments.Dto;

public enum TreatmentScopeDto
{
    [Description("The treatment is not usable in production.")]
    NotUsableInProduction = 0,

    [Description("The treatment is usable in production.")]
    UsableInProduction = 1,
}
