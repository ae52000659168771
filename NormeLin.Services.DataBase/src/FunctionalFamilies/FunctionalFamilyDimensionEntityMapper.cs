/*
 * Declares an enum mapper between FunctionalFamilyDimensionEntity and FunctionalFamilyDimension
 * whose behavior comes entirely from DefaultEnumMapper.
 */
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.FunctionalFamilies
{
    public class FunctionalFamilyDimensionEntityMapper : DefaultEnumMapper<FunctionalFamilyDimensionEntity, FunctionalFamilyDimension>
    {
        public FunctionalFamilyDimensionEntityMapper() { }
    }
    
}
