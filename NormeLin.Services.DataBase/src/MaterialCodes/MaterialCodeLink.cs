/*
 * Wraps MaterialCode in a DomainLink, with the class's own nested AdditionalProperties and
 * ExpandLinks types as type arguments.
 */
using NormeLin.MaterialCodes;
using ZalneBex.Default.Entities.Common.MaterialCode;

namespace NormeLin.Services.DataBase.MaterialCodes;

public partial class MaterialCodeLink : DomainLink<MaterialCode, MaterialCodeLink.AdditionalProperties, MaterialCodeLink.ExpandLinks>
{
    public MaterialCodeLink()
    {
    }
}
