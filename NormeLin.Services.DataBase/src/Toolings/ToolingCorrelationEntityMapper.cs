/*
 * Pairs the entity and domain tooling correlation enums for the inherited mapper.
 */
using NormeLin.Lib.Enums;

using ToolingCorrelationEntity = ZalneBex.Default.Enums.ToolingCorrelationEntity;

namespace NormeLin.Services.DataBase.Toolings;

public class ToolingCorrelationEntityMapper : DefaultEnumMapper<ToolingCorrelationEntity, ToolingCorrelation>
{

}
