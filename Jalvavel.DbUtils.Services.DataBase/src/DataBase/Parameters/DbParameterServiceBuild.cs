namespace Jalvavel.DbUtils.Services.DataBase.Parameters;

using System.Linq.Expressions;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.Enums;
using Jalvavel.DbUtils.Parameters;
using Jalvavel.DbUtils.Parameters.Reading;
using Jalvavel.DbUtils.Parameters.Reading.Types;
using Jalvavel.DbUtils.Services.DataBase.Enums;
using Jalvavel.DbUtils.Services.DataBase.Tanslations;
using Jalvavel.DbUtils.Translations;
using ObvaTec.Enums;
using ZalneBex.Default.Entities.Common.Parameter;
using ParameterType = ZalneBex.Default.Enums.ParameterType;

// Written for the build: GetByDomain, which the interface names, and Build, which GetAll and Update call; no part held them.
public partial class DbParameterService
{
    /// <summary>
    /// The model's ParameterType (003) holds no multiple-choice kind, so no stored type equals this value; it stands
    /// where the code names ParameterType.MultipleChoice until the model holds that member.
    /// </summary>
    private const ParameterType MultipleChoiceType = (ParameterType)(-1);

    /// <summary>
    /// The parameters of one domain (a BackendApplication name, matched without case), keyed by name: the global rows
    /// (company 0) and, with a company id, that company's rows, which replace global rows of the same name.
    /// An unknown domain name gives ParameterNotFound.
    /// </summary>
    public async Task<Result<IReadOnlyDictionary<string, IDatabaseParameter>>> GetByDomain(string domainName, int? companyId, CancellationToken cancellationToken)
    {
        if (!Enum.TryParse<BackendApplication>(domainName, true, out var domain) || !Enum.IsDefined(domain))
            return Result.Failure<IReadOnlyDictionary<string, IDatabaseParameter>>(ParameterNotFound());

        int company = companyId ?? 0;
        Expression<Func<ParameterEntity, bool>> filterQuery = i => i.Domain == domain && (i.CompanyId == 0 || i.CompanyId == company);
        IReadOnlyList<ParameterEntity> entities = await _parameterRepository.GetAll(false, filterQuery, cancellationToken: cancellationToken);

        var parameters = new Dictionary<string, IDatabaseParameter>();
        foreach (ParameterEntity item in entities.OrderBy(i => i.CompanyId == 0 ? 0 : 1))
            parameters[item.Name] = ToDatabaseParameter(item);
        return parameters;
    }

    /// <summary>
    /// The stored value in the field that matches the entity's type.
    /// </summary>
    private static IDatabaseParameter ToDatabaseParameter(ParameterEntity item) => item.Type switch
    {
        ParameterType.Boolean or ParameterType.Integer or ParameterType.Double => new DatabaseNumericParameter(item.NumericValue ?? 0d),
        ParameterType.DateTime => new DatabaseDateParameter(item.DateValue),
        ParameterType.Xml => new DatabaseXmlParameter(item.XmlValue),
        _ => new DatabaseTextParameter(item.TextValue)
    };

    /// <summary>
    /// Turns entities into the global list (company 0) and one list per company, each parameter in its category.
    /// A parameter whose ParentParameterName names another of the same list is built after it and added to its
    /// sub-parameters. With translate set, descriptions and choices go through the front-end key converter.
    /// </summary>
    private async Task<Result<ParameterCollection>> Build(
      IEnumerable<ParameterEntity> entities,
      IDictionary<int, (string name, string colorCode)> companies,
      bool translate,
      CancellationToken cancellationToken)
    {
      Dictionary<string, ComposedFEKey> keys = null;
      if (translate)
      {
        var keysResult = await _serviceProvider.GetRequiredService<IDbTranslationService>().GetKeyConverter(cancellationToken);
        if (keysResult.IsFailure)
          return Result.Failure<ParameterCollection>(keysResult.Error);
        keys = keysResult.Value;
      }

      var enums = new Lazy<Task<EnumCollection>>(async () =>
      {
        var enumsResult = await _serviceProvider.GetRequiredService<IDbEnumService>().GetAll(cancellationToken);
        return enumsResult.IsSuccess ? enumsResult.Value : null;
      });

      var collection = new ParameterCollection();
      foreach (var group in (entities ?? []).GroupBy(e => e.CompanyId).OrderBy(g => g.Key))
      {
        ParameterList list;
        if (group.Key == 0)
        {
          list = collection.GlobalParameters;
        }
        else
        {
          string companyName = companies != null && companies.TryGetValue(group.Key, out var data) ? data.name : null;
          var companyList = new CompanyParameterList(group.Key, companyName);
          collection.CompanyParameters.Add(companyList);
          list = companyList;
        }

        int? companyId = group.Key == 0 ? null : group.Key;
        var pending = group.OrderBy(e => e.DisplayOrder ?? int.MaxValue).ToList();
        // Parents first: each pass builds the items whose parent is built (or absent from the list).
        while (pending.Count > 0)
        {
          var ready = pending.Where(e => string.IsNullOrEmpty(e.ParentParameterName) || list.Contains(e.ParentParameterName)
                                         || !pending.Any(p => p.Name == e.ParentParameterName)).ToList();
          if (ready.Count == 0)
            ready = pending.ToList();
          foreach (var item in ready)
          {
            pending.Remove(item);
            IParameter parent = !string.IsNullOrEmpty(item.ParentParameterName) && list.Contains(item.ParentParameterName) ? list[item.ParentParameterName] : null;
            IParameter parameter = await CreateParameter(item, parent, companyId, enums, keys, cancellationToken);
            if (parameter == null)
              continue;
            list.Add(parameter);
            parent?.SubParameters.Add(parameter);

            string categoryKey = item.Category ?? string.Empty;
            if (!list.Categories.Contains(categoryKey))
            {
              string categoryText = keys != null && keys.ContainsKey(categoryKey.ToUpper()) ? keys[categoryKey.ToUpper()].ToString() : categoryKey;
              list.Categories.Add(new ParameterCategory(categoryKey, categoryText));
            }
            list.Categories[categoryKey].Parameters.Add(parameter);
          }
        }
      }
      return collection;
    }
}
