/*
 * Declares credential checks for a user with a password, optionally with a domain, and for an
 * employee by a single string, plus reads of the connected user's id and of a user or an
 * employee's user with group info for a company. Implementations must be disposable.
 */
using ValvoNia.Base;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Base;
using System;

#nullable disable
namespace Jalvavel.Logic.Repositories.Base;

public interface IUserRepository : IDisposable
{
  IValidatedUser ValidateUserCredentials(string user, string password);

  IValidatedUser ValidateUserCredentials(string user, string password, string domain);

  IValidatedUser ValidateEmployeeCredentials(string employee);

  int GetCurrentConnectedUserId();

  IUser GetUserWithGroupInfo(int userId, int companyId);

  IUser GetUserofEmployeeWithGroupInfo(int employeeId, int companyId);
}
