using Microsoft.Extensions.Configuration;
using GarteVia.Core.Configuration;
using ObvaTec.Extensions;
using Jalvavel.Single.Cryptography;
using System.Text.Json;

namespace GarteVia.Core.Configuration;

/// <summary>
/// A JSON stream configuration provider for encrypted JSON stream based configuration
/// sources.
/// </summary>
public class EncryptedJsonStreamConfigurationProvider : StreamConfigurationProvider {
    /// <summary>
    /// Constructs the <see cref="EncryptedJsonStreamConfigurationProvider"/> with the source.
    /// </summary>
    /// <param name="source">The <see cref="EncryptedJsonStreamConfigurationSource"/> source.</param>
    public EncryptedJsonStreamConfigurationProvider(EncryptedJsonStreamConfigurationSource source) : base(source) { }

    /// <summary>
    /// Loads the encrypted JSON configuration key/values from the stream into a provider.
    /// </summary>
    /// <param name="stream">The JSON <see cref="Stream"/> to load configuration data from.</param>
    public override void Load(Stream stream) {
        // The cast cannot fail when this provider is built through its constructor, which only
        // accepts an EncryptedJsonStreamConfigurationSource.
        EncryptedJsonStreamConfigurationSource source = (EncryptedJsonStreamConfigurationSource)Source;

        // Only JSON errors become a FormatException; read and decryption errors propagate
        // unchanged.
        try {
            // The whole stream is buffered in memory, because decryption needs the complete
            // ciphertext.
            byte[] encryptedData = stream.ToBytes();

            byte[] data = new AeadAes256Gcm().DecryptString(encryptedData, source.Key, null, true, null, null, null);

            // Data is replaced as a whole, so no values from a previous load remain.
            Data = EncryptedJsonConfigurationFileParser.Parse(new MemoryStream(data));
        } catch (JsonException ex) {
            throw new FormatException("Could not load the config.", ex);
        }
    }
}
