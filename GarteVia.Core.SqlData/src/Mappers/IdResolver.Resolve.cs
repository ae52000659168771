/*
 * Resolves an integer id from the source into a destination member by lookup in a dictionary
 * passed through the mapping context's items. The key is the given name, or else the type name of
 * Dictionary<int, TSourceMember>. A dictionary of destination values is read directly. One of
 * source values needs the converter. Every miss yields default.
 */
using AutoMapper;

namespace GarteVia.Core.SqlData.Mappers;

public class
    IdResolver<TSource, TDestMember, TSourceMember>(
        Func<TSource, int?> func,
        Func<TSourceMember, TDestMember>? converter,
        string? dicName = null)
    : IValueResolver<TSource, object, TDestMember> where TDestMember : class
{
    private readonly Func<TSource, int?> _func = func ?? throw new ArgumentNullException(nameof(func));

    public TDestMember Resolve(TSource source, object destination, TDestMember destMember, ResolutionContext context)
    {
        var argument = _func(source);
        TDestMember result;
        if (context.TryGetItems(out var items))
            if (argument.HasValue)
            {
                var dic = dicName ?? typeof(Dictionary<int, TSourceMember>).ToString();
                if (items.TryGetValue(dic, out var valObj))
                    if (valObj is Dictionary<int, TDestMember> dicOfDestMember)
                    {
                        var desResult = dicOfDestMember;
                        return desResult is null ? default! : desResult.TryGetValue(argument.Value, out var value) ? value : default!;
                    }
                    else if (valObj is IDictionary<int, TSourceMember> dicOfMember)
                    {
                        if (converter is null)
                            return default!;
                        // A source entry that is present but null is not passed to the converter.
                        if (dicOfMember.TryGetValue(argument.Value, out var id) && id is not null)
                            return converter(id);
                        return default!;
                    }
            }

        // Reached when the id is null, the context has no items, the key is absent or the stored
        // object is neither dictionary type.
        result = default!;
        return result;
    }
}
