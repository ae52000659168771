using System.IO;
using System.Text;

namespace GarteVia.Core.Utils;

/// <summary>
/// Represents a cached uploaded file that can be processed later
/// </summary>
public class CachedUploadedFile
{
    /// <summary>
    /// The file name of the uploaded file
    /// </summary>
    public required string FileName { get; init; }
    
    /// <summary>
    /// The content type of the uploaded file
    /// </summary>
    public required string ContentType { get; init; }
    
    /// <summary>
    /// The length in bytes of the file
    /// </summary>
    public long Length { get; init; }
    
    /// <summary>
    /// The content of the file as a byte array
    /// </summary>
    public required byte[] Content { get; init; }
    
    /// <summary>
    /// When the cached file was created
    /// </summary>
    public DateTime CreatedAt { get; init; } = DateTime.UtcNow;
    
    /// <summary>
    /// Reads the file content as a string
    /// </summary>
    public async Task<string> ReadAsStringAsync(Encoding? encoding = null, CancellationToken cancellationToken = default)
    {
        // Without an encoding argument the content is decoded as UTF-8. A byte order mark at the
        // start of Content still overrides the chosen encoding, because StreamReader detects it by
        // default.
        encoding ??= Encoding.UTF8;
        // The stream wraps the existing Content array without copying it, so reading never changes
        // the cached bytes and can be repeated.
        using var memoryStream = new MemoryStream(Content);
        using var reader = new StreamReader(memoryStream, encoding);
        return await reader.ReadToEndAsync(cancellationToken);
    }
}
