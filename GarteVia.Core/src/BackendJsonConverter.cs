#region

using System.Text.Json;
using System.Text.Json.Serialization;

#endregion

namespace GarteVia.Core
{
    /// <summary>
    ///     Converts backend class into JSON format through serialization and desrialization.
    /// </summary>
    /// <seealso cref="BackendJsonConverterAttribute" />
    public class BackendJsonConverter : JsonConverter<IBackendBase>
    {
        #region Public methods

        /// <summary>
        ///     Determines whether the type being converted to JSON is the <see cref="IBackendBase" />
        ///     interface or a class that implments <see cref="IBackendBase" />.
        /// </summary>
        /// <param name="typeToConvert">Type information for member to be serialized</param>
        /// <returns>
        ///     True if <typeparamref name="typeToConvert" /> is a class that inherits from
        ///     <see cref="IBackendBase" />, False if not.
        /// </returns>
        public override bool CanConvert(Type typeToConvert)
        {
            // Interfaces are rejected, so a property typed as IBackendBase itself falls back to
            // the default serializer; only concrete types that implement the interface come to
            // this converter.
            return typeToConvert.IsInterface == false && typeToConvert.IsAssignableTo(typeof(IBackendBase));
        }

        /// <summary>
        ///     A backend holds its host and services, so it is never built back from JSON.
        /// </summary>
        public override IBackendBase Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotSupportedException($"{typeToConvert.Name} cannot be read from JSON.");
        }

        /// <summary>
        ///     Writes only the members of <see cref="IBackendBase" />, not the host and services the backend holds.
        /// </summary>
        public override void Write(Utf8JsonWriter writer, IBackendBase value, JsonSerializerOptions options)
        {
            JsonSerializer.Serialize(writer, value, typeof(IBackendBase), options);
        }
        #endregion
    }
}
