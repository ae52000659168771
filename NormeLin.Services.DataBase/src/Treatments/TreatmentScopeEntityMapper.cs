/*
 * Adds no members; all behavior comes from the generic enum mapper base.
 */
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;
using AutoMapper;

namespace NormeLin.Services.DataBase.Treatments;

public class TreatmentScopeEntityMapper : DefaultEnumMapper<TreatmentScopeEntity, TreatmentScope>
{
    
}
