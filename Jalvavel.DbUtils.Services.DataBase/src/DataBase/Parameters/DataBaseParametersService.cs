/*
 * Provides an application-parameter service for a generic parameter type that wraps an injected
 * IDbParameterService and keeps a thread-safe cache of name-to-parameter maps keyed by int.
 */
using Jalvavel.DbUtils.Parameters.Reading;
using ObvaTec.Enums;
using GarteVia.Core.Services.Parameters;
using GarteVia.Core.SqlData.Extensions.Data;
using ObvaTec.Parameters;
using System.Collections.Concurrent;

namespace Jalvavel.DbUtils.Services.DataBase.Parameters;

public class DataBaseParametersService<TApplicationParameters>(IDbParameterService parametersService) : BaseApplicationParameterService<TApplicationParameters>, IDataBaseParametersService<TApplicationParameters>
  where TApplicationParameters : ApplicationParameters<BackendApplication>, IDataBaseApplicationParameters, new()
{
  /// <summary>
  /// Checking here makes a null argument fail at construction with ArgumentNullException, not at
  /// first use.
  /// </summary>
  private readonly IDbParameterService parametersService = parametersService ??
    throw new ArgumentNullException(nameof(parametersService));

  /// <summary>
  /// Each map is wrapped in Lazy, so it is only built when its value is first read.
  /// </summary>
  private readonly ConcurrentDictionary<int, Lazy<IReadOnlyDictionary<string, IDatabaseParameter>>>
    dynamicParametersByCompany = new();
}
