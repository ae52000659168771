using Microsoft.Extensions.Configuration;

namespace GarteVia.Core.Configuration;

/// <summary>
/// Represents an encrypted JSON file as an <see cref="IConfigurationSource"/>.
/// </summary>
public class EncryptedJsonConfigurationSource : FileConfigurationSource
{
	/// <summary>
	/// The key the file is decrypted with.
	/// </summary>
	internal byte[] Key { get; set; } = [];

	public override IConfigurationProvider Build(IConfigurationBuilder builder)
	{
		EnsureDefaults(builder);
		return new EncryptedJsonConfigurationProvider(this);
	}
}
