using Microsoft.Extensions.Configuration;

namespace GarteVia.Core.Configuration;

/// <summary>
/// Reads decrypted JSON settings into configuration keys and values, as a JSON settings file is read.
/// </summary>
internal static class EncryptedJsonConfigurationFileParser
{
	public static IDictionary<string, string?> Parse(Stream input) =>
		new ConfigurationBuilder()
			.AddJsonStream(input)
			.Build()
			.AsEnumerable()
			.Where(pair => pair.Value is not null)
			.ToDictionary(pair => pair.Key, pair => pair.Value, StringComparer.OrdinalIgnoreCase);
}
