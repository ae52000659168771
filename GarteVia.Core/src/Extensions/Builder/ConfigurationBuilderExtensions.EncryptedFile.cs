using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using GarteVia.Core.Configuration;

namespace GarteVia.Core.Extensions.Builder;

public static partial class ConfigurationBuilderExtensions
{
	/// <summary>
	/// Adds an encrypted JSON file, the way AddJsonFile adds a plain one.
	/// </summary>
	private static IConfigurationBuilder AddEncryptedJsonFile(this IConfigurationBuilder builder, IFileProvider? provider, string path,
		bool optional, bool reloadOnChange, byte[] key)
	{
		if (string.IsNullOrEmpty(path))
		{
			throw new ArgumentException("File path must be a non-empty string.", nameof(path));
		}

		return builder.AddEncryptedJsonFile(source =>
		{
			source.FileProvider = provider;
			source.Path = path;
			source.Optional = optional;
			source.ReloadOnChange = reloadOnChange;
			source.Key = key;
			source.ResolveFileProvider();
		});
	}
}
