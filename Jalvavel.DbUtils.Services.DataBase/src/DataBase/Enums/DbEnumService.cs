/*
 * Reads enum definitions from a repository and turns its flat rows into descriptions grouped by
 * type id, each holding its list of values. GetAll and GetByIds return an empty collection when
 * the repository gives back null. GetByTypeId instead returns a not-found failure when no
 * description can be built. All three lookups share ToEnumCollection for the conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.Enums;
using Jalvavel.DbUtils.Services.DataBase.Parameters;
using ObvaTec.Enums;
using ObvaTec.Errors;
using ObvaTec.Helpers;
using ZalneBex.Default.Entities.Common.Enum;
using EnumValue = Jalvavel.DbUtils.Enums.EnumValue;

namespace Jalvavel.DbUtils.Services.DataBase.Enums;

public class DbEnumService : IDbEnumService
{
    private readonly ILogger<DbParameterService> _logger;
    private readonly IEnumRepository _enumRepository;
    private readonly IServiceProvider _serviceProvider;

    public DbEnumService(ILogger<DbParameterService> logger, IServiceProvider serviceProvider, IEnumRepository enumRepository)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        _enumRepository = enumRepository ?? throw new ArgumentNullException(nameof(enumRepository));
    }

    public async Task<Result<EnumCollection>> GetAll(CancellationToken cancellationToken)
    {
        var entities = await _enumRepository.GetAll(cancellationToken: cancellationToken);
        return entities != null ? ToEnumCollection(entities) : new EnumCollection();
    }

    public async Task<Result<EnumDescription>> GetByTypeId(int id, CancellationToken cancellationToken)
    {
        var entities = await _enumRepository.GetById(id, cancellationToken);
        EnumDescription? result = null;
        if (entities != null)
        {
            var enums = ToEnumCollection(entities);
            // The first grouped description is taken; if the repository returns an empty list,
            // result stays null and control falls through to the failure.
            result = enums.FirstOrDefault();
            if (result != null)
            {
                return result;
            }
        }

        return Result.Failure<EnumDescription>(EnumNotFound());
    }

    public async Task<Result<EnumCollection>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken)
    {
        var entities = await _enumRepository.GetByIds(ids, cancellationToken: cancellationToken);
        return entities != null ? ToEnumCollection(entities) : new EnumCollection();
    }

    /// <summary>
    /// A new NotFound error is built on each call, and its message does not include the requested
    /// id.
    /// </summary>
    public static Error EnumNotFound() =>
        new(ServiceErrors.NotFound,
            $"Verify whether the enum exists.\n",
            default);

    private static EnumCollection ToEnumCollection(IReadOnlyCollection<EnumEntity> enumEntities)
    {
        if (enumEntities == null) throw new ArgumentNullException(nameof(enumEntities));
        var collection = new EnumCollection();
        // GroupBy keeps the order in which each Id first appears, and the values inside a group
        // keep the row order.
        foreach (var grouping in enumEntities.GroupBy(e => e.Id))
        {
            // A null Text becomes an empty string; Value is parsed for the number, so "3" gives 3,
            // while "abc" or null gives -1.
            var values = grouping.Select(e => new EnumValue(e.Value, e.Text ?? string.Empty, int.TryParse(e.Value, out var number) ? number : -1)).ToList();
            var enumType = new EnumDescription(grouping.Key, values);
            collection.Add(enumType);
        }
        return collection;
    }
}
