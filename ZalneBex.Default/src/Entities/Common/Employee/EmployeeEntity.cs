using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.Employee;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class EmployeeEntity : BaseIdEntity
{
    public string RegistrationNumber { get; set; } = string.Empty;
}
