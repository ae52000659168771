/*
 * Reads and expands supplier-tooling links on top of a generic domain service base, which provides
 * the repository, mapper, unit of work and service lookup. Two queries fetch entities by supplier
 * id through the repository's GetByIds, one as a flat list and one grouped per supplier. A
 * protected expansion step fills each link's Tooling from the tooling service when the Tooling
 * flag is requested and collects lookup errors into a validation result.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Services.DataBase.Toolings;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using GarteVia.Core.Messaging;

namespace NormeLin.Services.DataBase.SupplierToolings;

public partial class DbSupplierToolingService : BaseDbDomainService<ISupplierToolingRepository, SupplierToolingEntity, SupplierToolingLink>, IDbSupplierToolingService, IDbDomainService<SupplierToolingLink>
{
    #region Constructor
    private readonly ILogger<DbSupplierToolingService> _logger;

    public DbSupplierToolingService( ILogger<DbSupplierToolingService> logger, ISupplierToolingRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider ) : base( repository, mapper, unitOfWork, serviceProvider )
    {
        _logger = logger ?? throw new ArgumentNullException( nameof(logger) );
    }
    #endregion



    public async Task<IReadOnlyList<SupplierToolingEntity>> GetBySupplierIds( IEnumerable<int> supplierIds, CancellationToken cancellationToken = default )
    {
        _logger.LogTrace( "GetBySupplierIds" );

        // Filters on SupplierId rather than the entity id, and uses the repository's default
        // tracking.
        return await Repository.GetByIds( supplierIds, suto => suto.SupplierId, cancellationToken );
    }



    public async Task<IReadOnlyDictionary<int, IReadOnlyList<SupplierToolingEntity>>?> GetBySupplierIdsAsDictionary( IEnumerable<int> supplierIds, bool tracked = false, CancellationToken cancellationToken = default )
    {
        _logger.LogTrace( "GetSupplierToolingBySupplierIdsAsync" );

        var supplierToolings = await Repository.GetByIds( supplierIds, suto => suto.SupplierId, cancellationToken, tracked );

        // Stays null, not an empty dictionary, when nothing matches, so callers must check for
        // null; rows for suppliers 3, 3 and 5 give key 3 with two items and key 5 with one.
        IReadOnlyDictionary<int, IReadOnlyList<SupplierToolingEntity>>? toolingsBySupplierId = null;
        if (supplierToolings != null && supplierToolings.Count > 0)
            toolingsBySupplierId = supplierToolings
                .GroupBy( suto => suto.SupplierId )
                .ToDictionary( g => g.Key, IReadOnlyList<SupplierToolingEntity> (g) => g.ToList().AsReadOnly() );

        return toolingsBySupplierId;
    }



    protected async Task<Result> HandleCollectionExpansion( IReadOnlyList<SupplierToolingLink> supplierToolingList, SupplierToolingLink.ExpandLinks? expandLinks, CancellationToken cancellationToken )
    {
        // A null or None flag returns success without reading the list.
        if (expandLinks == null || expandLinks == SupplierToolingLink.ExpandLinks.None)
            return Result.Success();

        if (supplierToolingList == null || supplierToolingList.Count ==0)
            return Result.Success();

        List<Error> errors = [];

        bool bExpandTooling = expandLinks?.HasFlag( SupplierToolingLink.ExpandLinks.Tooling ) ?? false;
        // The set removes duplicates so each tooling id is requested once; links with null Data or
        // an id of zero or less are skipped.
        HashSet<int> linkedToolingIds = [];
        foreach (var supplierTooling in supplierToolingList)
        {
            if (supplierTooling.Data?.ToolingId > 0)
                linkedToolingIds.Add( supplierTooling.Data.ToolingId );
        }

        IDictionary<int, ToolingLink>? toolings = null;
        if (bExpandTooling)
        {
            var toolingsResult = await GetService<IDbToolingService>().GetByIds( linkedToolingIds, cancellationToken );
            // Keys by tooling Id; the null-forgiving Id assumes every returned tooling has one,
            // and ToDictionary throws if two share an Id.
            toolings = GetFromResult( toolingsResult, errors )?.ToDictionary( x => x.Id!.Value );
        }
        // False when the lookup gave null or no toolings, so the loop below assigns nothing.
        bool bLinkers = (toolings?.Any() ?? false);

        foreach (var supplierTooling in supplierToolingList)
        {
            if ((bExpandTooling && bLinkers))
            {
                if (supplierTooling.Data?.ToolingId > 0)
                {
                    // A link whose tooling id was not returned keeps its current Tooling value.
                    if (toolings != null && toolings.TryGetValue( supplierTooling.Data.ToolingId, out ToolingLink? link ))
                    {
                        supplierTooling.Tooling = link;
                    }
                }
            }
        }

        // Any collected error makes the whole call a validation failure, even though matched links
        // were already assigned.
        if (errors.Count > 0)
            return ValidationResult.WithErrors( errors.ToArray() );

        return Result.Success();
    }
}
