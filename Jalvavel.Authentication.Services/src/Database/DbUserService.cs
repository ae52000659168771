namespace Jalvavel.Authentication.Services.Database;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using Jalvavel.Single.Helpers;

/// <summary>
/// Database-backed user service (SP_User via SQL Server EF Core).
/// Parallel to BackendUserService which targets the HTTP backend.
/// </summary>
public class DbUserService : IDbUserService {
    private readonly ILogger<DbUserService> logger;
    private readonly IUserRepository userRepository;
    private readonly IUnitOfWork unitOfWork;
    private IDbUserContext dbUserContext;

    public enum DbUserServiceErrors{
      UserNameNotFound,
      InvalidPassword
    }

    public static Error UserNameNotFound(string userName) {
      return new Error(DbUserServiceErrors.UserNameNotFound, "Wrong Username or Password : " + userName + " not found", userName);
    }

    public static Error InvalidPassword(string userName) {
      return new Error(DbUserServiceErrors.InvalidPassword, "Wrong Username or Password : Invalid password for " + userName + ".", userName);
    }


    public DbUserService(
        ILogger<DbUserService> logger,
        IUserRepository userRepository,
        IUnitOfWork unitOfWork,
        IDbUserContext dbUserContext) {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.userRepository = userRepository ?? throw new ArgumentNullException(nameof(userRepository));
        this.unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        this.dbUserContext = dbUserContext ?? throw new ArgumentNullException(nameof(dbUserContext));
    }

    /// <summary>
    /// Clears the stored refresh token and its expiry for the given user.
    /// </summary>
    /// <param name="user">User whose refresh token is cleared (Name is used as login)</param>
    /// <returns>Result containing the user or NotFound</returns>
    public async Task<Result<AuthenticatedUser>> DeleteRefreshToken(AuthenticatedUser user, CancellationToken cancellationToken = default) {
      logger.LogTrace("DbUserService.AuthenticateUserAsync {Login}", user.Name);
        // Resolve by login to get the database user
        var dbUser = await userRepository.GetByLogin(user.Name, cancellationToken);
        if (dbUser == null) {

          logger.LogTrace("DbUserService.AuthenticateUserAsync user {Login} not found", user.Name);
          return Result.NotFound<AuthenticatedUser>(DbUserService.UserNameNotFound(user.Name));
        }

        // Reset refresh token: used for explicit logout / token invalidation.
        dbUser.UserRefreshToken = null;
        dbUser.RefreshTokenExpiry = null;
        await userRepository.Update(dbUser, cancellationToken);
        await unitOfWork.SaveChangesAsync();

        return Result.Success(user);
    }

    /// <summary>
    /// Looks up a user in SP_User by login (live, no cache).
    /// Returns the database user entity on success.
    /// </summary>
    public async Task<Result<UserEntity>> GetUser(string userName, CancellationToken cancellationToken = default) {

      logger.LogTrace("DbUserService.GetUserByNameAsync {userName}", userName);
      var dbUser = await userRepository.GetByLogin(userName, cancellationToken);
      if (dbUser == null) {
        logger.LogTrace("DbUserService.GetUserByNameAsync {userName} not found", userName);
        return Result.NotFound<UserEntity>(DbUserService.UserNameNotFound(userName));
      }

        return Result.Success(dbUser);
    }

    /// <summary>
    /// Attempts to authenticate against the database user repository.
    /// The supplied user must contain Name (login) and Password. On success, Identifier is set to the user's Id.
    /// </summary>
    /// <param name="user">User with credentials (Name and Password)</param>
    /// <returns>Result containing the authenticated user or NotFound / failure</returns>
    public async Task<Result<AuthenticatedUser>> Login(AuthenticatedUser user, CancellationToken cancellationToken = default) {
      logger.LogTrace("DbUserService.AuthenticateUserAsync {Login}", user.Name);
        // First: resolve by login (no password) to get the database user
        var dbUser = await userRepository.GetByLogin(user.Name, cancellationToken);
        if (dbUser == null) {
          logger.LogTrace("DbUserService.AuthenticateUserAsync user {Login} not found", user.Name);
          return Result.NotFound<AuthenticatedUser>(DbUserService.UserNameNotFound(user.Name));
        }

        // Check the hashed password first, then the legacy reversed form
        var checkedPassword = PasswordHasher.LegacyHash(user.Password);
        if (!await userRepository.CheckPassword(user.Name, checkedPassword, cancellationToken)) {
          checkedPassword = new string(user.Password.Reverse().ToArray());
          if (!await userRepository.CheckPassword(user.Name, checkedPassword, cancellationToken)) {
            logger.LogTrace("DbUserService.AuthenticateUserAsync user {Login} invalid password", user.Name);
            return Result.NotFound<AuthenticatedUser>(DbUserService.InvalidPassword(user.Name));
          }
        }

        user.Login = dbUser.Login ?? user.Name;
        user.Identifier = dbUser.Id;
        user.Password = !string.IsNullOrEmpty(checkedPassword) ? checkedPassword : string.Empty;

        dbUserContext.Id = dbUser.Id;
        dbUserContext.Login = dbUser.Login;

        if (dbUser.UserGuid.HasValue) {
          user.Guid = dbUser.UserGuid.Value;
          dbUserContext.Guid = user.Guid;
        } else {
          // Persist the user's Guid on first login
          dbUser.UserGuid = user.Guid;
          dbUserContext.Guid = user.Guid;
          await userRepository.Update(dbUser, cancellationToken);
          await unitOfWork.SaveChangesAsync();
        }

        return Result.Success(user);
    }


    /// <summary>
    /// Stores the user's refresh token in SP_User, and its expiry time when requested.
    /// </summary>
    public async Task<Result<AuthenticatedUser>> UpdateRefreshToken(AuthenticatedUser user, bool updateExpiryTime = false, CancellationToken cancellationToken = default) {
      logger.LogTrace("DbUserService.UpdateRefreshTokenAsync {Login}", user.Name);
        // Resolve by login to get the database user
        var dbUser = await userRepository.GetByLogin(user.Name, cancellationToken);
        if (dbUser == null) {
        logger.LogTrace("DbUserService.AuthenticateUserAsync {userName} not found", user.Name);
          return Result.NotFound<AuthenticatedUser>(DbUserService.UserNameNotFound(user.Name));
        }

        dbUser.UserRefreshToken = user.RefreshToken;
        if (updateExpiryTime) {
          dbUser.RefreshTokenExpiry = user.RefreshTokenExpiryTime;
        }

        await userRepository.Update(dbUser, cancellationToken);
        await unitOfWork.SaveChangesAsync();
        return Result.Success(user);
    }
}
