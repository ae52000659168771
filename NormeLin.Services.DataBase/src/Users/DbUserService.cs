/*
 * Gives database access to user entities by deriving from a generic id-based service over
 * IUserRepository. The constructor passes the repository and service provider to that base, and
 * keeps the logger, mapper and provider for this class.
 */
using System.Security.Claims;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Default.Entities.Common.User;

namespace NormeLin.Services.DataBase.Users;

public class DbUserService : BaseDbIdService<IUserRepository, UserEntity>, IDbUserService
{
    private readonly ILogger<DbUserService> _logger;
    private readonly IMapper _mapper;
    private readonly IServiceProvider _serviceProvider;

    public DbUserService(ILogger<DbUserService> logger, IMapper mapper, IServiceProvider serviceProvider,
        IUserRepository userRepository) : base(userRepository, serviceProvider)
    {
        // The base constructor has already run, so these checks come after it; any null here
        // throws ArgumentNullException naming the parameter.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
    }
}
