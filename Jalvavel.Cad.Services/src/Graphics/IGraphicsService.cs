namespace Jalvavel.Cad.Services.Graphics;

using GarteVia.Core.Messaging;

/// <summary>
/// Represents a service for managing graphics operations.
/// </summary>
public interface IGraphicsService
{
    /// <summary>
    /// Gets the graphics renderer API supported by the system.
    /// </summary>
    /// <value>
    /// The graphics renderer API.
    /// </value>
    /// <remarks>
    /// This property represents the graphics renderer API supported by the system.
    /// It is a read-only property that returns a string value representing the API.
    /// </remarks>
    Task<Result<string>> RendererApi { get; }

    /// <summary>
    /// Gets the name of the renderer used in the software.
    /// </summary>
    /// <value>
    /// The name of the renderer.
    /// </value>
    Task<Result<string>> RendererName { get; }

    /// <summary>
    /// Gets the version of the renderer.
    /// </summary>
    /// <value>
    /// The version of the renderer.
    /// </value>
    Task<Result<string>> RendererVersion { get; }

    /// <summary>
    /// Gets the vendor of the renderer.
    /// </summary>
    /// <value>
    /// The vendor of the renderer.
    /// </value>
    Task<Result<string>> RendererVendor { get; }

    /// <summary>
    /// Builds the Graphics control.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>True if the graphics control was successfully built; otherwise, false.</returns>
    Task<Result<bool>> BuildGraphicsControl(CancellationToken cancellationToken = default);
}
