using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Default.Entities.Common.User;

namespace NormeLin.Services.DataBase.Users;

/// <summary>
/// Written here: no piece of this part held it (031's IDbUserService, of the authentication service, is another type
/// in another namespace). The user service that DbUserService implements and the contact service asks for the user
/// names through: the id reads of 154's IDbIdService.
/// </summary>
public interface IDbUserService : IDbIdService<UserEntity>
{
}
