using Microsoft.Extensions.Configuration;

namespace GarteVia.Core.Configuration;

/// <summary>
/// Represents an encrypted JSON stream as an <see cref="IConfigurationSource"/>.
/// </summary>
public class EncryptedJsonStreamConfigurationSource : StreamConfigurationSource {
    /// <summary>
    /// Defaults to an empty array rather than null, and is internal so only this assembly can set
    /// it.
    /// </summary>
    internal byte[] Key { get; set; } = [];

    /// <summary>
    /// Builds the <see cref="EncryptedJsonStreamConfigurationProvider"/> for this source.
    /// </summary>
    /// <param name="builder">The <see cref="IConfigurationBuilder"/>.</param>
    /// <returns>A <see cref="EncryptedJsonStreamConfigurationProvider"/></returns>
    public override IConfigurationProvider Build(IConfigurationBuilder builder) {
        // Passing this lets the provider read Key when Load runs, not when it is built.
        return new EncryptedJsonStreamConfigurationProvider(this);
    }
}
