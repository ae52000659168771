namespace Jalvavel.Processes.Base.BackendApi;

/// <summary>
/// Kind of contributor reported by the backend API.
/// </summary>
public enum ContributorRole
{
    Employee,
    User
}
