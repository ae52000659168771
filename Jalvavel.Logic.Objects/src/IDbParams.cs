/*
 * Database server, database and credentials plus the current user, employee, contributor and role,
 * with Copy returning another IDbParams.
 */
namespace Jalvavel.Logic.Objects;

public interface IDbParams
{
    string DbServer { get; set; }
    string DbDatabase { get; set; }
    string DbUser { get; set; }
    string DbPassword { get; set; }
    int UserId { get; set; }
    int EmpId { get; set; }
    string Contributor { get; set; }
    string ContributorRole { get; set; }
    IDbParams Copy();
}
