using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Services.Database;
using GarteVia.Core.Settings;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Nesting.NestingBar;
using System;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.NestingBars;

/// <summary>
/// Repository is passed to the base class and also kept here to reach its profile-specific queries.
/// </summary>
public class DbNestingBarService : BaseDbIdService<INestingBarRepository, NestingBarEntity>, IDbNestingBarService
{
    private readonly ILogger<DbNestingBarService> _logger;
    private readonly IHttpService _httpService;
    private readonly IMapper _mapper;
    private readonly IServiceProvider _serviceProvider;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ApplicationsSettings _applicationsSettings;
    private readonly INestingBarRepository _nestingBarRepository;

    public DbNestingBarService(ILogger<DbNestingBarService> logger, IHttpService httpService, IMapper mapper,
        IServiceProvider serviceProvider, IUnitOfWork unitOfWork, INestingBarRepository repository, ApplicationsSettings applicationsSettings)
        : base(repository, serviceProvider)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _httpService = httpService ?? throw new ArgumentNullException(nameof(httpService));
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        _applicationsSettings = applicationsSettings ?? throw new ArgumentNullException(nameof(applicationsSettings));
        _nestingBarRepository = repository ?? throw new ArgumentNullException(nameof(repository));
    }

    /// <summary>
    /// Marks every bar of the given profile as Recompute so it is picked up for recomputation. The
    /// id is a profile id, not a bar id. If the profile has no bars, the id list is empty and no
    /// row changes.
    /// </summary>
    public async Task ResetNestingBarState(int id, CancellationToken cancellationToken)
    {
        // Ids are fetched first and the state is set in a separate call, so a bar added to the
        // profile between the two calls keeps its old state.
        var nestingBarIds = await GetIdsForProfile(id, cancellationToken);
        await SetRecomputeState(nestingBarIds, cancellationToken);
    }

    /// <summary>
    /// The nesting bars of the profile.
    /// </summary>
    public async Task<IEnumerable<int>> GetIdsForProfile(int id, CancellationToken cancellationToken)
        => await _nestingBarRepository.GetIdsForProfile(id, cancellationToken);

    /// <summary>
    /// Marks the nesting bars to be computed again.
    /// </summary>
    public async Task SetRecomputeState(IEnumerable<int> nestingBarIds, CancellationToken cancellationToken)
        => await _nestingBarRepository.SetComputeState(ComputeStateEntity.Recompute, nestingBarIds, cancellationToken);
}
