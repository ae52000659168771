/*
 * Maps MaterialScopeEntity to MaterialScope using only rules from the DefaultEnumMapper base; the
 * constructor adds none.
 */
using AutoMapper;
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Materials;

public class MaterialScopeEntityMapper : DefaultEnumMapper<MaterialScopeEntity, MaterialScope>
{
    public MaterialScopeEntityMapper() : base()
    {
    }
}
