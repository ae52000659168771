/*
 * Maps between the database MaterialCodeValueEntity enum and MaterialCodeValue through
 * DefaultEnumMapper, adding nothing of its own.
 */
using NormeLin.Lib.Enums;


namespace NormeLin.Services.DataBase.MaterialCodes;

public class MaterialCodeValueEntityMapper
    : DefaultEnumMapper<ZalneBex.Default.Enums.MaterialCodeValueEntity, MaterialCodeValue>
{
    public MaterialCodeValueEntityMapper()
    {
    }
}
