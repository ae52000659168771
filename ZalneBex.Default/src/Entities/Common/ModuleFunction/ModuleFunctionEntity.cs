using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.ModuleFunction;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class ModuleFunctionEntity : BaseIdEntity
{
}
