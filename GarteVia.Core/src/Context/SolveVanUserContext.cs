namespace GarteVia.Core.Context;

/// <summary>
/// Extends the user context with directory details; every member is nullable, so null means not yet
/// looked up rather than false or empty.
/// </summary>
public interface SolveVanUserContext : IUserContext
{
    public string? SpLogin { get; set; }
    public string? Email { get; set; }
    public string? FullName { get; set; }
    public string? Company { get; set; }
    public string? Department { get; set; }
    public bool? IsSpUser { get; set; }
    public bool? IsSpDeveloper { get; set; }
}
