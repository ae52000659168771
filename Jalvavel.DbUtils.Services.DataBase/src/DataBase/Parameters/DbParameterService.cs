/*
 * Reads, converts and saves configuration parameters that are stored as ParameterEntity rows,
 * where rows with CompanyId 0 are global and the others belong to one company. GetAll picks the
 * visible rows for the requested scope, loads company description data and hands both to Build,
 * which produces a ParameterCollection. Update loads the named rows, builds the same collection,
 * pushes the incoming values through ApplyValues and saves only when every value was accepted.
 * CreateParameter turns one entity into a typed IParameter and stores the entity in Tag.
 * WriteValue later reads that Tag to copy the typed value back into the entity's numeric, text or
 * date column.
 */
using System.Globalization;
using System.Linq.Expressions;

namespace Jalvavel.DbUtils.Services.DataBase.Parameters;

using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.SqlData.Services.Database;
using Jalvavel.DbUtils.Enums;
using Jalvavel.DbUtils.Parameters;
using Jalvavel.DbUtils.Parameters.Reading;
using Jalvavel.DbUtils.Parameters.Types;
using Jalvavel.DbUtils.Translations;
using ObvaTec.Enums;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Parameter;
using ParameterType = ZalneBex.Default.Enums.ParameterType;
using ModelParameterDoubleType = ZalneBex.Default.Enums.ParameterDoubleType;

public partial class DbParameterService : IDbParameterService
{
    /// <summary>
    /// Codes used by the Error factories below, next to the shared ServiceErrors.NotFound code used
    /// for a missing parameter.
    /// </summary>
    public enum DbParameterServiceErrors
    {
        CompanyNotFound,
        InvalidValue
    }
    private readonly ILogger<DbParameterService> _logger;
    private readonly IServiceProvider _serviceProvider;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IParameterRepository _parameterRepository;
    private readonly ICompanyRepository _companyRepository;
    /// <summary>
    /// Every dependency is required, and a null argument fails at construction rather than at the
    /// first query.
    /// </summary>
    public DbParameterService(ILogger<DbParameterService> logger, IServiceProvider serviceProvider, IUnitOfWork unitOfWork, IParameterRepository parameterRepository, ICompanyRepository companyRepository)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        _parameterRepository = parameterRepository ?? throw new ArgumentNullException(nameof(parameterRepository));
        _companyRepository = companyRepository ?? throw new ArgumentNullException(nameof(companyRepository));
    }

    public static Error ParameterNotFound()
    {
        return new Error(ServiceErrors.NotFound, "Paramètre non trouvé.");
    }

    public static Error CompanyNotFound(int companyId)
    {
        return new Error(DbParameterServiceErrors.CompanyNotFound, $"Société '{companyId}' non trouvée.");
    }

    /// <summary>
    /// Builds the failure that ApplyValues returns when a value is rejected by SetValue or
    /// Validate, naming both the parameter and the raw value.
    /// </summary>
    public static Error InvalidParameterValue(string parameterName, string value)
    {
        return new Error(DbParameterServiceErrors.InvalidValue, "Contenu de paramètre invalide: " + value + " => Paramètre: " + parameterName);
    }

    /// <summary>
    /// Chooses one of four visibility filters from the two arguments, then always asks the company
    /// repository for description data before building. With companyId 5 and globalParameters true,
    /// the rows kept are those of company 5 plus the global rows with CompanyId 0.
    /// </summary>
    public async Task<Result<ParameterCollection>> GetAll(
      bool globalParameters,
      int? companyId,
      CancellationToken cancellationToken)
    {
      Task<IReadOnlyList<ParameterEntity>> task;
      if (!companyId.HasValue)
      {
        // With no company given, true returns every visible row, global or not, and false returns
        // the visible rows of all companies but excludes the global ones.
        if (globalParameters)
        {
          IParameterRepository parameterRepository = _parameterRepository;
          bool noTracking = false;
          Expression<Func<ParameterEntity, bool>> filterQuery = i => i.Visible == true;
          task = parameterRepository.GetAll(noTracking, filterQuery, cancellationToken: cancellationToken);
        }
        else
        {
          IParameterRepository parameterRepository = _parameterRepository;
          bool noTracking = false;
          Expression<Func<ParameterEntity, bool>> filterQuery = i => i.Visible == true && i.CompanyId != 0;
          task = parameterRepository.GetAll(noTracking, filterQuery, cancellationToken: cancellationToken);
        }
      }
      else if (globalParameters)
      {
        IParameterRepository parameterRepository = _parameterRepository;
        bool noTracking = false;
        Expression<Func<ParameterEntity, bool>> filterQuery = i => i.Visible == true && (i.CompanyId == companyId.Value || i.CompanyId == 0);
        task = parameterRepository.GetAll(noTracking, filterQuery, cancellationToken: cancellationToken);
      }
      else
      {
        IParameterRepository parameterRepository = _parameterRepository;
        bool noTracking = false;
        Expression<Func<ParameterEntity, bool>> filterQuery = i => i.Visible == true && i.CompanyId == companyId.Value;
        task = parameterRepository.GetAll(noTracking, filterQuery, cancellationToken: cancellationToken);
      }
      IReadOnlyList<ParameterEntity> parameterList1 = await task;
      // The id list stays null when no company is given, and that null is passed as-is to
      // GetAllDescriptionData.
      List<int> intList = null;
      if (companyId.HasValue)
        intList = new List<int>() { companyId.Value };
      ICompanyRepository companyRepository = _companyRepository;
      IEnumerable<int> ids = intList;
      IDictionary<int, (string, string)> parameterList2 = await companyRepository.GetAllDescriptionData(ids, cancellationToken);
      // Passes true as the third Build argument, where Update passes false.
      return await Build(parameterList1, parameterList2, true, cancellationToken);
    }

    /// <summary>
    /// Global updates are looked up under company id 0, so the query list pairs each name with 0 or
    /// with its dictionary key. The collection is built from the stored rows, then each value is
    /// applied in place to its parameter and entity. It stops at the first failure and does not
    /// call SaveChangesAsync in that case. On success it returns the same collection, whose
    /// parameters now hold the new values.
    /// </summary>
    public async Task<Result<ParameterCollection>> Update(
      List<UpdateParameter> global,
      Dictionary<int, List<UpdateParameter>> companies,
      CancellationToken cancellationToken)
    {
      List<(int, string)> source = new List<(int, string)>();
      source.AddRange(global.Select(p => (0, p.Name)));
      source.AddRange(companies.SelectMany(kvp => kvp.Value.Select(p => (kvp.Key, p.Name))));
      IEnumerable<ParameterEntity> parameterEntities = await _parameterRepository.GetByList(source, true, cancellationToken);
      Result<ParameterCollection> result = await Build(parameterEntities, null, false, cancellationToken);
      // A failed Build is returned unchanged, with nothing applied or saved.
      if (result.IsSuccess)
      {
        Result globalResult = await ApplyValues(global, result.Value.GlobalParameters, cancellationToken);
        if (!globalResult.IsSuccess)
          return ResultExtensions.ToResult<ParameterCollection>(globalResult);
        foreach (KeyValuePair<int, List<UpdateParameter>> company in companies)
        {
          // A company key is missing from the built collection when none of its parameter names
          // matched a stored row, so the whole update fails with CompanyNotFound.
          if (!result.Value.CompanyParameters.Contains(company.Key))
            return Result.Failure<ParameterCollection>(CompanyNotFound(company.Key));
          Result companyResult = await ApplyValues(company.Value, result.Value.CompanyParameters[company.Key], cancellationToken);
          if (!companyResult.IsSuccess)
            return ResultExtensions.ToResult<ParameterCollection>(companyResult);
        }
        await _unitOfWork.SaveChangesAsync(cancellationToken);
      }
      return result;
    }

    /// <summary>
    /// Maps each enum value to a choice whose id and database value are both its key parsed as an
    /// int, so a non-numeric key makes int.Parse throw. The label is the translation found under
    /// the upper-cased value when keys has one, otherwise the value unchanged.
    /// </summary>
    private static ChoiceListValueCollection ToChoiceList(EnumDescription enumval, Dictionary<string, ComposedFEKey> keys = null)
    {
      if (enumval == null)
        throw new ArgumentNullException(nameof (enumval));
      ChoiceListValueCollection result = new ChoiceListValueCollection();
      using (IEnumerator<EnumValue> enumerator = enumval.Values.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          EnumValue current = enumerator.Current;
          ChoiceListValueCollection listValueCollection = result;
          int num1 = int.Parse(current.Key);
          string description;
          if (keys == null || !keys.ContainsKey(current.Value.ToUpper()))
          {
            description = current.Value;
          }
          else
          {
            description = keys[current.Value.ToUpper()].ToString();
          }

          int displayOrder = current.Order;
          object databaseValue = (object) int.Parse(current.Key);
          ChoiceListValue choiceListValue = new ChoiceListValue(num1, description, displayOrder, databaseValue);
          listValueCollection.Add(choiceListValue);
        }
      }
      return result;
    }


    /// <summary>
    /// Converts the stored text of a parent parameter into the parent's value type so that it can
    /// be used as the enable value. Null, empty or whitespace input gives null for every target
    /// type.
    /// </summary>
    private object ConvertValue(string value, Type targetType)
    {
      if (string.IsNullOrWhiteSpace(value))
        return (object) null;
      // Enum names are matched case-insensitively. A nullable enum is not IsEnum itself, so it
      // reaches this check only after the Nullable unwrap below.
      if (targetType.IsEnum)
        return Enum.Parse(targetType, value, true);
      Type underlyingType = Nullable.GetUnderlyingType(targetType);
      if ((object) underlyingType != null)
        return this.ConvertValue(value, underlyingType);
      if (targetType == typeof (Guid))
        return (object) Guid.Parse(value);
      if (targetType == typeof (DateTime))
        return (object) DateTime.Parse(value, (IFormatProvider) CultureInfo.InvariantCulture);
      // Only the exact lowercase text "true" gives true, so "True" or "1" give false.
      if (targetType == typeof (bool))
        return value == "true";
      // Comma-separated integers, where unparsable pieces are dropped silently: "1,x,3" gives [1,
      // 3].
      if (targetType == typeof (int[]))
      {
        List<int> intList = new List<int>();
        foreach (string str in value.Split(','))
        {
          int result;
          if (int.TryParse(str, out result))
            intList.Add(result);
        }
        return (object) intList.ToArray();
      }
      // Any other type goes through Convert.ChangeType with the invariant culture, so "2.5" parses
      // as a double regardless of the current culture.
      return (object) Convert.ChangeType((object) value, targetType, (IFormatProvider) CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Converts between the two enum types by numeric value, after checking it against the range 0
    /// to 19. A value of 20 or -1 throws instead of producing an undefined member.
    /// </summary>
    private static ParameterDoubleType ToDoubleType(ModelParameterDoubleType doubleType)
    {
      int value = (int) doubleType;
      if (value < 0 || value > 19)
        throw new ArgumentOutOfRangeException(nameof (doubleType));
      return (ParameterDoubleType) value;
    }

    /// <summary>
    /// Picks the parameter kind from the entity's fields in a fixed order of precedence: a single
    /// choice from an enum or from a table query, then a typed double, then a lookup by NameField
    /// with an empty first entry, and last a switch on item.Type. The enums Lazy is shared across
    /// calls, so the enum task is created at most once and only when an entity needs it. Returns
    /// null when no branch yields a parameter.
    /// </summary>
    private async Task<IParameter> CreateParameter(
      ParameterEntity item,
      IParameter parent,
      int? companyId,
      Lazy<Task<EnumCollection>> enums,
      Dictionary<string, ComposedFEKey> keys,
      CancellationToken cancellationToken)
    {
      object enableValue = null;
      if (parent != null && item.ParentParameterEnableValue != null)
        enableValue = ConvertValue(item.ParentParameterEnableValue, parent.GetValueType());
      bool enabled = true;
      // When a validation query exists, its result decides whether the parameter is enabled.
      // Otherwise the parameter is always enabled.
      if (item.ValidationQuery != null)
        enabled = await _parameterRepository.ExecuteValidationQuery(item, companyId, cancellationToken);
      // The text is upper-cased before the lookup and stays upper-cased when no translation is
      // found, so with keys null a description "Taux" comes back as "TAUX".
      Func<string, string> translate = text =>
      {
        text = text.ToUpper();
        if (keys != null && keys.ContainsKey(text))
          return keys[text].ToString();
        return text;
      };
      IParameter result = null;
      // && binds tighter than ||, so this reads as (EnumId set, or TableQuery set with NameField
      // empty), and in both cases only when the type is not MultipleChoiceType, which has its own
      // multi-select handling further down.
      if ((item.EnumId.HasValue || !string.IsNullOrEmpty(item.TableQuery) && string.IsNullOrEmpty(item.NameField)) && item.Type != MultipleChoiceType)
      {
        ChoiceListValueCollection values = null;
        if (item.EnumId.HasValue)
        {
          // This null check applies to the task returned by the Lazy, not to its result, and the
          // result is then checked separately.
          if (enums.Value != null)
          {
            EnumCollection enumCollection = await enums.Value;
            if (enumCollection != null && enumCollection.Contains(item.EnumId.Value))
              values = ToChoiceList(enumCollection[item.EnumId.Value], keys);
          }
        }
        else
        {
          values = new ChoiceListValueCollection();
          IReadOnlyList<(int, string)> rows = await _parameterRepository.GetResultTableQueryResult(item, companyId, cancellationToken);
          int order = 0;
          foreach ((int id, string name) in rows)
            values.Add(new ChoiceListValue(id, keys != null && keys.ContainsKey(name.ToUpper()) ? keys[name.ToUpper()].ToString() : name, order++, id));
        }
        // When the enum id is not in the collection, values stays null, no later branch runs and
        // the method returns null for this entity.
        if (values != null)
        {
          ChoiceListParameter choiceListParameter = new ChoiceListParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
          // A single choice is stored as a one-element array, and -1 stands for no stored value. A
          // stored 2.9 truncates to 2.
          choiceListParameter.Value = new int[] { item.NumericValue.HasValue ? (int) item.NumericValue.Value : -1 };
          choiceListParameter.Options.Multiple = false;
          choiceListParameter.Options.NeedTranslation = keys != null;
          foreach (ChoiceListValue value in values)
            choiceListParameter.Options.AvailableValues.Add(value);
          result = choiceListParameter;
        }
      }
      else if (item.DoubleValueType.HasValue && item.DoubleValueType.Value != ModelParameterDoubleType.Other)
      {
        ParameterDoubleType doubleType = ToDoubleType(item.DoubleValueType.Value);
        DoubleParameter doubleParameter = new DoubleParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
        // Typed doubles are bounded below at 0 and have no upper bound.
        doubleParameter.Options.MinimumValue = 0d;
        doubleParameter.Options.MaximumValue = null;
        doubleParameter.Options.DoubleType = doubleType;
        doubleParameter.Value = item.NumericValue ?? 0d;
        result = doubleParameter;
      }
      else if (!string.IsNullOrEmpty(item.NameField))
      {
        ChoiceListValueCollection values = new ChoiceListValueCollection();
        IReadOnlyList<(int, string)> rows = await _parameterRepository.GetResultTableQueryResult(item, companyId, cancellationToken);
        int order = 0;
        // The leading entry with id -1 and a null database value represents "no selection".
        // WriteValue turns that null into a null NumericValue.
        values.Add(new ChoiceListValue(-1, string.Empty, order++, null));
        foreach ((int id, string name) in rows)
          values.Add(new ChoiceListValue(id, name, order++, id));
        ChoiceListParameter choiceListParameter = new ChoiceListParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
        // Stored values of 0 or less map to the empty entry, so an unset reference and a stored 0
        // show the same way.
        choiceListParameter.Value = new int[] { item.NumericValue.HasValue && item.NumericValue.Value > 0d ? (int) item.NumericValue.Value : -1 };
        choiceListParameter.Options.Multiple = false;
        // The labels come straight from the query rows and are never translated here, unlike the
        // table rows in the first branch.
        choiceListParameter.Options.NeedTranslation = false;
        foreach (ChoiceListValue value in values)
          choiceListParameter.Options.AvailableValues.Add(value);
        result = choiceListParameter;
      }
      else
      {
        switch (item.Type)
        {
          case ParameterType.Boolean:
          {
            BoolParameter boolParameter = new BoolParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
            boolParameter.Value = item.NumericValue.HasValue && item.NumericValue.Value == 1d;
            result = boolParameter;
            break;
          }
          case ParameterType.Integer:
          {
            IntParameter intParameter = new IntParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
            intParameter.Value = item.NumericValue.HasValue ? (int) item.NumericValue.Value : 0;
            // Only the parameter named ParametreMinimumUn gets a minimum of 1, and all other
            // integers get 0.
            intParameter.Options.MinimumValue = item.Name == "ParametreMinimumUn" ? 1 : 0;
            intParameter.Options.MaximumValue = null;
            result = intParameter;
            break;
          }
          case ParameterType.Double:
          {
            DoubleParameter doubleParameter = new DoubleParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
            doubleParameter.Value = item.NumericValue ?? 0d;
            doubleParameter.Options.MinimumValue = 0d;
            // Only the parameter named ParametrePourcentage is capped at 100.
            doubleParameter.Options.MaximumValue = item.Name == "ParametrePourcentage" ? 100d : (double?) null;
            doubleParameter.Options.DoubleType = ParameterDoubleType.Other;
            result = doubleParameter;
            break;
          }
          case ParameterType.Path:
          {
            // A non-null Table value makes this a file parameter and serves as its file filter.
            // Otherwise the path is a folder.
            if (item.Table != null)
            {
              FileParameter fileParameter = new FileParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
              fileParameter.Value = item.TextValue ?? string.Empty;
              fileParameter.Options.Filter = item.Table;
              fileParameter.Options.MaxLength = 250;
              result = fileParameter;
              break;
            }
            FolderParameter folderParameter = new FolderParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
            folderParameter.Value = item.TextValue ?? string.Empty;
            folderParameter.Options.MaxLength = 250;
            result = folderParameter;
            break;
          }
          case ParameterType.Text:
          {
            TextParameter textParameter = new TextParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
            textParameter.Value = item.TextValue ?? string.Empty;
            textParameter.Options.IsMultiLine = false;
            textParameter.Options.MaxLength = 250;
            result = textParameter;
            break;
          }
          case ParameterType.CommentText:
          {
            TextParameter textParameter = new TextParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
            textParameter.Value = item.TextValue ?? string.Empty;
            textParameter.Options.IsMultiLine = true;
            textParameter.Options.MaxLength = 250;
            result = textParameter;
            break;
          }
          case ParameterType.Password:
          {
            PasswordParameter passwordParameter = new PasswordParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
            passwordParameter.Value = item.TextValue ?? string.Empty;
            passwordParameter.Options.MaxLength = 250;
            result = passwordParameter;
            break;
          }
          case ParameterType.DateTime:
          {
            DateTimeParameter dateTimeParameter = new DateTimeParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
            dateTimeParameter.Value = item.DateValue;
            result = dateTimeParameter;
            break;
          }
          case MultipleChoiceType:
          {
            ChoiceListValueCollection values = null;
            bool needTranslation = keys != null;
            if (item.EnumId.HasValue)
            {
              if (enums.Value != null)
              {
                EnumCollection enumCollection = await enums.Value;
                // Here the result of the enum task is used without its own null check, unlike the
                // first branch.
                if (enumCollection.Contains(item.EnumId.Value))
                  values = ToChoiceList(enumCollection[item.EnumId.Value], keys);
              }
            }
            else
            {
              // Rows from the table query are shown without translation, even when keys are
              // supplied.
              needTranslation = false;
              values = new ChoiceListValueCollection();
              IReadOnlyList<(int, string)> rows = await _parameterRepository.GetResultTableQueryResult(item, companyId, cancellationToken);
              int order = 0;
              foreach ((int id, string name) in rows)
                values.Add(new ChoiceListValue(id, name, order++, id));
            }
            if (values != null)
            {
              ChoiceListParameter choiceListParameter = new ChoiceListParameter(item.Name, translate(item.Description ?? string.Empty), enabled, item.Comment ?? string.Empty, enableValue);
              // Stored as comma-separated ids. "3,,7" gives [3, 7], and a null text gives an empty
              // selection.
              choiceListParameter.Value = item.TextValue == null
                ? new int[0]
                : item.TextValue.Split(',')
                    .Select(v => int.TryParse(v, out int number) ? number : (int?) null)
                    .Where(i => i.HasValue)
                    .Select(i => i.Value)
                    .ToArray();
              choiceListParameter.Options.Multiple = true;
              choiceListParameter.Options.NeedTranslation = needTranslation;
              foreach (ChoiceListValue value in values)
                choiceListParameter.Options.AvailableValues.Add(value);
              result = choiceListParameter;
            }
            break;
          }
        }
      }
      // Tag links the parameter back to its entity, and WriteValue needs that link to persist the
      // value.
      if (result != null)
        result.Tag = item;
      return result;
    }

    /// <summary>
    /// Copies the parameter's current value into the ParameterEntity held in its Tag, choosing the
    /// column from the parameter's runtime type. It only changes the entity and never saves it.
    /// </summary>
    private static async Task WriteValue(IParameter parameter, CancellationToken cancellationToken)
    {
      if (parameter == null)
        throw new ArgumentNullException(nameof (parameter));
      ParameterEntity parameterEntity = parameter.Tag as ParameterEntity;
      if (parameterEntity == null)
      {
        // Awaiting a faulted task rethrows its exception, so a parameter without an entity ends in
        // an ArgumentException thrown to the caller.
        await Task.FromException(new ArgumentException("Le paramètre " + parameter.Name + " n'est associé à aucune entité"));
        return;
      }
      switch (parameter)
      {
        case ChoiceListParameter choiceListParameter:
          if (choiceListParameter.Options.Multiple)
          {
            ParameterEntity parameterEntity1 = parameterEntity;
            string separator = ",";
            int[] numArray1 = choiceListParameter.Value;
            if (numArray1 == null)
              numArray1 = Array.Empty<int>();
            int[] numArray2 = numArray1;
            // A multi-select is stored as ids joined by commas, so [1, 3] becomes "1,3" and a null
            // selection becomes an empty string.
            string str = string.Join<int>(separator, (IEnumerable<int>) numArray2);
            parameterEntity1.TextValue = str;
            break;
          }
          int[] selected = choiceListParameter.Value;
          int availableValue = selected == null ? -1 : selected[0];
          ChoiceListValue pr;
          // The selected id is looked up among the offered values, and an id that is not offered
          // leaves the entity's NumericValue unchanged.
          if (!choiceListParameter.Options.AvailableValues.TryGetValue(availableValue, out pr))
            break;
          // The "no selection" entry carries a null database value, so choosing it clears
          // NumericValue.
          if ((object) pr.DataBaseValue == null)
            parameterEntity.NumericValue = new double?();
          else
            parameterEntity.NumericValue = new double?((double) (int) pr.DataBaseValue);
          break;
        case BoolParameter boolParameter:
          parameterEntity.NumericValue = new double?(boolParameter.Value ? 1.0 : 0.0);
          break;
        case DateTimeParameter dateTimeParameter:
          parameterEntity.DateValue = dateTimeParameter.Value;
          break;
        case DoubleParameter doubleParameter:
          parameterEntity.NumericValue = new double?(doubleParameter.Value);
          break;
        case FileParameter fileParameter:
          parameterEntity.TextValue = fileParameter.Value;
          break;
        case FolderParameter folderParameter:
          parameterEntity.TextValue = folderParameter.Value;
          break;
        case IntParameter intParameter:
          parameterEntity.NumericValue = new double?((double) intParameter.Value);
          break;
        case PasswordParameter passwordParameter:
          parameterEntity.TextValue = passwordParameter.Value;
          break;
        case TextParameter textParameter:
          parameterEntity.TextValue = textParameter.Value;
          break;
        default:
          // A parameter type not handled above fails the same way, with an ArgumentException
          // thrown through the await.
          await Task.FromException(new ArgumentException($"Le type du paramètre {parameter.GetType()} n'est pas gérée"));
          break;
      }
    }

    /// <summary>
    /// Applies the updates in order to the matching parameters of one scope. Names not present in
    /// the list are skipped without error. The first rejected value returns a failure, and entities
    /// written for earlier items stay modified in memory.
    /// </summary>
    private async Task<Result> ApplyValues(
      List<UpdateParameter> updateParameterList,
      ParameterList list,
      CancellationToken cancellationToken)
    {
      foreach (UpdateParameter p in updateParameterList)
      {
        // Cancellation is checked before each item, so a cancelled token throws
        // OperationCanceledException instead of returning a Result.
        cancellationToken.ThrowIfCancellationRequested();
        if (!list.Contains(p.Name))
          continue;
        IParameter ap = list[p.Name];
        try
        {
          ap.SetValue(p.Value);
        }
        catch (Exception ex)
        {
          // The raw value of a password parameter is replaced by "***" in the log, but it is still
          // put into the returned error message.
          object loggedValue = ap is PasswordParameter ? "***" : p.Value;
          _logger.LogError(ex, $"Erreur lors de la mise à jour du paramètre {p.Name} avec la valeur {loggedValue}");
          return Result.Failure(InvalidParameterValue(p.Name, p.Value?.ToString()));
        }
        // Validation runs after SetValue, so a value that converts correctly but breaks the
        // parameter's own rules is also rejected before anything is written to the entity.
        if (!ap.Validate())
          return Result.Failure(InvalidParameterValue(p.Name, p.Value?.ToString()));
        await WriteValue(ap, cancellationToken);
      }
      return Result.Success();
    }
}
