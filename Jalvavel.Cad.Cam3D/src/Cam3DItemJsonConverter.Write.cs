using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D;

public partial class Cam3DItemJsonConverter<T>
{
    /// <summary>
    /// The name under which the concrete type of an item is written, so that an abstract or base
    /// type (such as Profile) is read back as the type that was written.
    /// </summary>
    private const string TypePropertyName = "$type";

    /// <summary>
    /// Writes the item as an object of its public properties; the collection's own properties
    /// (Count, Item) and those marked JsonIgnore are left out. Child collections are written
    /// through the properties that expose them.
    /// </summary>
    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteString(TypePropertyName, value.GetType().FullName);

        foreach (var property in GetSerializedProperties(value.GetType(), p => p.CanRead))
        {
            writer.WritePropertyName(property.Name);
            JsonSerializer.Serialize(writer, property.GetValue(value), property.PropertyType, options);
        }

        writer.WriteEndObject();
    }

    /// <summary>
    /// Reads an object written by <see cref="Write"/>: builds the written type and sets every
    /// property that has a public setter and a value in the object.
    /// </summary>
    public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        using var document = JsonDocument.ParseValue(ref reader);
        var root = document.RootElement;

        var type = typeToConvert;
        if (root.TryGetProperty(TypePropertyName, out var typeName))
            type = typeToConvert.Assembly.GetType(typeName.GetString() ?? string.Empty) ?? typeToConvert;

        var item = (T)Activator.CreateInstance(type)!;

        foreach (var property in GetSerializedProperties(type, p => p.CanWrite && p.SetMethod!.IsPublic))
        {
            if (root.TryGetProperty(property.Name, out var element))
                property.SetValue(item, element.Deserialize(property.PropertyType, options));
        }

        return item;
    }

    private IEnumerable<PropertyInfo> GetSerializedProperties(Type type, Func<PropertyInfo, bool> filter)
    {
        return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetIndexParameters().Length == 0
                        && !_stringCam3DItems.Contains(p.Name)
                        && p.GetCustomAttribute<JsonIgnoreAttribute>() is null)
            .Where(filter);
    }
}
