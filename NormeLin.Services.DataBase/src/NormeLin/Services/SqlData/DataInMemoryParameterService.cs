using Microsoft.Extensions.Configuration;
using GarteVia.Core.Services.Parameters;
using ObvaTec.Parameters;

namespace NormeLin.Services.SqlData;

/// <summary>
/// The application parameters of a run without SQL Server (no parameter table to read): each parameter is read from
/// the configuration under "Parameters:&lt;key&gt;" in its stored form, and converted as its definition converts it;
/// a parameter the configuration does not hold takes the default of its stored form.
/// </summary>
public class DataInMemoryParameterService<TDomain>(IConfiguration configuration) : BaseApplicationParameterService<TDomain>
    where TDomain : ApplicationParameters, new()
{
    protected override T GetValue<T>(ApplicationParameterDefinition<T> definition)
    {
        var text = configuration[$"Parameters:{definition.Key}"];
        if (definition is IApplicationParameterSource<T> source)
            return source.Convert(Read(text, source.SourceType)!);
        return (T)Read(text, typeof(T))!;
    }

    private static object? Read(string? text, Type type)
    {
        var target = Nullable.GetUnderlyingType(type) ?? type;
        if (text is null)
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        return target.IsEnum ? Enum.Parse(target, text) : Convert.ChangeType(text, target, System.Globalization.CultureInfo.InvariantCulture);
    }
}
