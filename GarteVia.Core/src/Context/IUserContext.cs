/*
 * Holds a caller's token, identifiers, names, session and role flags; every member is nullable, so
 * null can mean unset rather than false.
 */
using System;

namespace GarteVia.Core.Context;

public interface IUserContext
{
    string? Token { get; set; }
    Guid? Guid { get; set; }
    string? UserName { get; set; }
    string? Application { get; set; }
    Guid? SessionGuid { get; set; }
    bool? IsUser { get; set; }
    bool? IsService { get; set; }
    bool? IsScalar { get; set; }
    bool? IsAdministrator { get; set; }
}
