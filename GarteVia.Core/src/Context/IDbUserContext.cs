/*
 * Extends the user context with an optional numeric id and login.
 */
namespace GarteVia.Core.Context;

public interface IDbUserContext : IUserContext
{
    int? Id { get; set; }
    string? Login { get; set; }
}
