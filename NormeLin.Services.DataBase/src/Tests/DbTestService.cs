/*
 * Builds a test work unit that, when run, waits in half-second steps for up to 100 iterations
 * while honouring cancellation, then either fails for id 1 or returns the sum of both ids. The
 * constructor only stores injected dependencies, rejecting any that are null; the method itself
 * uses none of them.
 */
namespace NormeLin.Services.DataBase.Tests;

public class DbTestService : IDbTestService
{
    private readonly Microsoft.Extensions.Logging.ILogger<DbTestService> _logger;
    private readonly GarteVia.Core.Services.Http.IHttpService _httpService;
    private readonly AutoMapper.IMapper _mapper;
    private readonly IServiceProvider _serviceProvider;
    private readonly ZalneBex.Core.IUnitOfWork _unitOfWork;
    private readonly GarteVia.Core.Settings.ApplicationsSettings _applicationsSettings;

    // constructor
    public DbTestService(Microsoft.Extensions.Logging.ILogger<DbTestService> logger,
        GarteVia.Core.Services.Http.IHttpService httpService,
        AutoMapper.IMapper mapper,
        IServiceProvider serviceProvider,
        ZalneBex.Core.IUnitOfWork unitOfWork,
        GarteVia.Core.Settings.ApplicationsSettings applicationsSettings)
    {
        // Each dependency is required; a null one throws ArgumentNullException with the given text
        // as its parameter name.
        this._logger = logger ?? throw new ArgumentNullException("Error.NullArgument._logger");
        this._httpService = httpService ?? throw new ArgumentNullException("Error.NullArgument._httpService");
        this._mapper = mapper ?? throw new ArgumentNullException("Error_NullArgument__mapper");
        this._serviceProvider = serviceProvider ?? throw new ArgumentNullException("Error_NullArgument__serviceProvider");
        this._unitOfWork = unitOfWork ?? throw new ArgumentNullException("Error.NullArgument._unitOfWork");
        this._applicationsSettings = applicationsSettings ?? throw new ArgumentNullException("Error.NullArgument._applicationsSettings");
    }

    #region CommandWithResult in manual queue
    public async Task<ObvaTec.Process.IWorkUnitBuilder> GetWorkUnitWithResult(int id, int newId, CancellationToken cancellationToken)
    {
        // Task.FromResult wraps an already-built builder, so the await completes at once; the
        // lambda below runs only when the builder's work is executed, receiving the (id, newId)
        // tuple as args.
        return await Task.FromResult(new ObvaTec.Process.InlineWorkUnitBuilder<IDbTestService, (int, int)>(
                async (service, args, token) =>
                {
                    // 100 steps of 500 ms give about 50 seconds; the token is checked before each
                    // sleep, so cancellation takes effect within one step and returns a failed
                    // result.
                    for (int i = 0; i < 100; i++) {
                        if (token.IsCancellationRequested)
                            return await ObvaTec.Process.WorkUnitResult.FromFailedAsync();
                        System.Threading.Thread.Sleep(500);
                    }

                    // Example: id 2, newId 3 yields Val1 5 and Val2 1; id 1 always fails.
                    if (args.Item1 == 1) {
                        return await ObvaTec.Process.WorkUnitResult.Failed(ObvaTec.Errors.Error.InvalidResponse());
                    }
                    else {
                        int add = args.Item1 + args.Item2;
                        WorkUnitWithResult ret = new() { Val1 = add, Val2 = 1 };
    
                        return await ObvaTec.Process.WorkUnitResult.FromResultAsync(ret);
                    }
                },
                (id, newId),
                "<work unit name>",
                Guid.Empty));
    }

    #endregion CommandWithResult in manual queue

}

public class WorkUnitWithResult
{
    public int Val1 { get; set; }
    public int Val2 { get; set; }
}
