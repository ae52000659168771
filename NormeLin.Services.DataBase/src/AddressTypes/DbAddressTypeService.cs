/*
 * Database service for address types: all behaviour comes from the generic id-based base class,
 * which receives the repository, mapper, unit of work and service provider; this class only adds a
 * required logger.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.AddressType;
using System;

namespace NormeLin.Services.DataBase.AddressTypes;

public class DbAddressTypeService : BaseDbIdDomainService<IAddressTypeRepository, AddressTypeEntity, AddressTypeLink>, IDbAddressTypeService
{
    private readonly ILogger<DbAddressTypeService> _logger;

    public DbAddressTypeService(ILogger<DbAddressTypeService> logger, IAddressTypeRepository repository, IMapper mapper, IUnitOfWork unitOfWork,
        IServiceProvider serviceProvider) : base(repository, mapper, unitOfWork, serviceProvider)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }
}
