/*
 * Converts a TranslationKeyValue tree into nested TranslationsDto objects by recursion: each key
 * gets either a plain message string or another TranslationsDto built from a nested key/value
 * item, and any other item fails.
 */
using AutoMapper;
using Jalvavel.DbUtils.Application.Translations.Dto;
using Jalvavel.DbUtils.Translations;


namespace Jalvavel.DbUtils.Application.Translations.Mappers;

public class TranslationsDtoMapper : Profile
{
    public TranslationsDtoMapper()
    {
        // Null source collections map to null instead of empty collections.
        AllowNullCollections = true;
        CreateMap<TranslationKeyValue, TranslationsDto>()
            .ConvertUsing((source, _) => MapGenericValue(source));
    }


    /// <summary>
    /// For example, {a: Value "Hi", b: KeyValue {c: Value "X"}} gives a="Hi" and
    /// b=TranslationsDto{c="X"}.
    /// </summary>
    private static TranslationsDto MapGenericValue(ITranslationItem subItem)
    {
        if (subItem == null!)
            throw new ArgumentNullException(nameof(subItem));

        if (subItem.Type != TranslationItemType.KeyValue)
            throw new InvalidOperationException("MapGenericValue() used to map from type that's not KeyValue");

        if (subItem is not TranslationKeyValue g)
            throw new InvalidOperationException("Expecting the subitem to be a TranslationKeyValue");

        var translationValue = new TranslationsDto();
        foreach (var item in g)
            translationValue.Add((string)item.Key, ExtractValueOrChildObject(item.Value));

        return translationValue;
    }

    private static object ExtractValueOrChildObject(ITranslationItem subItem)
    {
        if (subItem == null!)
            throw new ArgumentNullException(nameof(subItem));

        // Both the Type tag and the runtime class must match, so a Value-tagged item that is not a
        // TranslationValue falls to the throwing default arm.
        return subItem.Type switch
        {
            TranslationItemType.KeyValue when subItem is TranslationKeyValue keyValue => MapGenericValue(keyValue),
            TranslationItemType.Value when subItem is TranslationValue value => value.Message,
            _ => throw new InvalidOperationException("Unhandled switch-case for subItem.Type")
        };
    }
}
