using AutoMapper;
using Microsoft.Extensions.Logging;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Common.Supplier;

namespace NormeLin.Services.DataBase.Tests;

// Written here: the constructor that sets the service's fields, which no piece held.
public partial class DbEntityService
{
    public DbEntityService(ILogger<DbEntityService> logger, ISupplierRepository supplierRepository,
        IStorageRepository storageRepository, ILocationRepository locationRepository, IMapper mapper)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _supplierRepository = supplierRepository ?? throw new ArgumentNullException(nameof(supplierRepository));
        _storageRepository = storageRepository ?? throw new ArgumentNullException(nameof(storageRepository));
        _locationRepository = locationRepository ?? throw new ArgumentNullException(nameof(locationRepository));
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }
}
