using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

namespace NormeLin.Application;

/// <summary>
/// Расширения для <see cref="AdditionalPropertiesDto"/>.
/// </summary>
public static class AdditionalPropertiesDtoExtensions
{
    /// <summary>
    /// Добавляет результаты запроса в целевой словарь, сгруппированный по идентификатору записи.
    /// </summary>
    /// <typeparam name="TResult">Тип результата, приходящего из базы данных.</typeparam>
    /// <typeparam name="TEnum">Тип перечисления.</typeparam>
    /// <param name="result">Результат запроса из целевой таблицы с ключом - Id записи.</param>
    /// <param name="targetDictionary">Целевой словарь, в который записываются дополнительные свойства по целевой записи.</param>
    /// <param name="addRecordResultToAdditionalProperties"> Действие, которое добавляет результат из запроса в дополнительные свойства целевой записи. </param>
    public static void AddToAdditionalPropertiesDtoDictionary<TResult, TEnum>(
        this Result<IReadOnlyDictionary<int, TResult>> result, 
        Dictionary<int, AdditionalPropertiesDto<TEnum>> targetDictionary,
        Action<AdditionalPropertiesDto<TEnum>, TResult> addRecordResultToAdditionalProperties) 
        where TEnum : Enum
    {
        // A failed result is skipped, and targetDictionary stays unchanged.
        if (result.IsSuccess)
        {
            // Each key is a record Id and may already have properties from earlier calls.
            foreach (var record in result.Value)
            {
                // An existing non-null entry is extended in place, so results from several queries
                // merge into one DTO for each record.
                if (targetDictionary.TryGetValue(record.Key, out var additionalPropertiesDto)
                    && additionalPropertiesDto is not null)
                {
                    addRecordResultToAdditionalProperties(additionalPropertiesDto, record.Value);
                    continue;
                }
                
                // A record not yet in the dictionary gets a new DTO, filled before it is added.
                additionalPropertiesDto  = new AdditionalPropertiesDto<TEnum>();
                addRecordResultToAdditionalProperties(additionalPropertiesDto, record.Value);
                // For example, if the dictionary holds key 5 and the result has keys 5 and 7, key
                // 5 is updated and only key 7 is added.
                targetDictionary.Add(record.Key, additionalPropertiesDto);
            }
        }
    }
}
