/*
 * Looks up employees by badge number, validates credentials with or without a domain, reads user
 * details and the connected user id, and loads a user with group info for a company. The
 * credential and detail methods return unnamed pairs, so callers rely on tuple position.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface IUserProvider {
		List<IEmployee> GetByBadgeNum(string badgeNum);

		(bool, bool) ValidateCredentials(string login, string password);
		(bool, bool) ValidateCredentials(string login, string password, string domain); 
		(string, string) GetUserDetails(string login);

		int GetCurrentConnectedUserId();

		IUser GetUserWithGroupInfo(int userId, int companyId);
		IUser GetUserOfEmployeeWithGroupInfo(int employeeId, int companyId);
	}
}
