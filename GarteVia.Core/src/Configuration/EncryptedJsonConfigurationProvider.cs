using System.Text.Json;
using Microsoft.Extensions.Configuration;
using Jalvavel.Single.Cryptography;
using ObvaTec.Extensions;

namespace GarteVia.Core.Configuration;

/// <summary>
/// Loads an encrypted JSON file, as <see cref="EncryptedJsonStreamConfigurationProvider"/> loads a stream.
/// </summary>
public class EncryptedJsonConfigurationProvider(EncryptedJsonConfigurationSource source) : FileConfigurationProvider(source)
{
	public override void Load(Stream stream)
	{
		try
		{
			byte[] encryptedData = stream.ToBytes();
			byte[] data = new AeadAes256Gcm().DecryptString(encryptedData, source.Key, null, true, null, null, null);
			Data = EncryptedJsonConfigurationFileParser.Parse(new MemoryStream(data));
		}
		catch (JsonException ex)
		{
			throw new FormatException("Could not load the config.", ex);
		}
	}
}
