/*
 * Reads and updates plate offcut records, building on a generic id-based database service and
 * delegating lookups to the injected repository. UpdateProfileId processes the given ids in
 * batches from SplitBy(50): it loads each batch's entities, sets the new profile id on each and
 * saves through the unit of work once per batch. Cancellation ends the loop with a plain return,
 * so batches saved earlier remain saved.
 */
using Microsoft.Extensions.Logging;
using AutoMapper;
using GarteVia.Core.Services.Http;
using GarteVia.Core.Settings;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.PlateOffcuts;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;
using ObvaTec.Extensions;

namespace NormeLin.Services.DataBase.PlateOffcuts;

public class DbPlateOffcutService : BaseDbIdService<IPlateOffcutRepository, PlateOffcutEntity>, IDbPlateOffcutService
{
    private readonly ILogger<DbPlateOffcutService> _logger;
    private readonly IHttpService _httpService;
    private readonly IMapper _mapper;
    private readonly IServiceProvider _serviceProvider;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ApplicationsSettings _applicationsSettings;
    private readonly IPlateOffcutRepository _repository;

    public DbPlateOffcutService(
        ILogger<DbPlateOffcutService> logger,
        IHttpService httpService,
        IMapper mapper,
        IServiceProvider serviceProvider,
        IUnitOfWork unitOfWork,
        IPlateOffcutRepository repository,
        ApplicationsSettings applicationsSettings)
        : base(repository, serviceProvider)
    {
        // The base constructor receives the repository before these checks run; after that, any
        // null dependency throws here instead of failing at first use.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _httpService = httpService ?? throw new ArgumentNullException(nameof(httpService));
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        _applicationsSettings = applicationsSettings ?? throw new ArgumentNullException(nameof(applicationsSettings));
        _repository = repository ?? throw new ArgumentNullException(nameof(repository));
    }

    public async Task<IEnumerable<int>> GetPlateOffcuts(
        int id,
        CancellationToken cancellationToken = default)
    {
        // The id and token go straight to the repository, and its result is returned unchanged.
        return await _repository.GetPlateOffcuts(id, cancellationToken);
    }

    public async Task UpdateProfileId(
        IEnumerable<int> ids,
        int newProfileId,
        CancellationToken cancellationToken = default)
    {
        // string.Join enumerates ids here and SplitBy enumerates it again, so a lazily computed
        // sequence is evaluated twice.
        _logger.LogTrace(
            "changing for plateoffcutids: {ids} the profileid to {newProfileId}",
            string.Join(",", ids),
            newProfileId
        );
        foreach (var idsToProcess in ids.SplitBy(50))
        {
            // Cancellation returns without throwing, so callers cannot tell a stopped update from
            // a completed one.
            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogInformation("cancellation");
                return;
            }

            var plateOffcuts = await _repository.GetByIds(idsToProcess, cancellationToken, true);
            // A null result skips the batch without saving anything for it.
            if (plateOffcuts == null)
            {
                continue;
            }

            foreach (var plateOffcutEntity in plateOffcuts)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    // Returning here skips SaveChangesAsync, so this batch's partial assignments
                    // are not saved by this method.
                    _logger.LogInformation("cancellation");
                    return;
                }

                plateOffcutEntity.ProfileId = newProfileId;
            }
            // Saving once per batch keeps each round trip to at most one batch's changes.
            await _unitOfWork.SaveChangesAsync(cancellationToken);
        }
    }
}
