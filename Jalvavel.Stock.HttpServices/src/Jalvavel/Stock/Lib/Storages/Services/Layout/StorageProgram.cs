using Jalvavel.Stock.SqlData;
using GarteVia.Core.Services;
using ObvaTec;
using Jalvavel.Stock.Lib.Storages.Services.Layout.Dto;
using Jalvavel.Stock;
namespace Jalvavel.Stock.Lib.Storages.Services.Layout;
/// <summary>
/// Storage program
/// </summary>
public static class StorageProgram {
    /// <summary>
    /// Return all locations
    /// </summary>
    /// <param name="program">Program</param>
    /// <param name="token">Token</param>
    /// <returns>Locations</returns>
    public static async Task<IEnumerable<StockLocationNode>> GetLocationsAsync(this StoreProgram program, CancellationToken? token = null) {
        // Setup
        token ??= CancellationToken.None;

        // Validate
        if (token.Value.IsCancellationRequested) { return token.Value.CancelAndReturn<IEnumerable<StockLocationNode>>(); }
        // Return
        return await program.GetLocationsAsync(false, token);
    }
    /// <summary>
    /// Return all levels
    /// </summary>
    /// <param name="program">Program</param>
    /// <param name="token">Token</param>
    /// <returns>Levels</returns>
    public static async Task<IEnumerable<StockLevelNode>> GetLevelsAsync(this StoreProgram program, CancellationToken? token = null) {
        // Setup
        token ??= CancellationToken.None;

        // Validate
        if (token.Value.IsCancellationRequested) { return token.Value.CancelAndReturn<IEnumerable<StockLevelNode>>(); }
        // Return
        return await program.GetLevelsAsync(false, token);
    }
    /// <summary>
    /// Return all lanes
    /// </summary>
    /// <param name="program">Program</param>
    /// <param name="token">Token</param>
    /// <returns>Lanes</returns>
    public static async Task<IEnumerable<StockLaneNode>> GetLanesAsync(this StoreProgram program, CancellationToken? token = null) {
        // Setup
        token ??= CancellationToken.None;

        // Validate
        if (token.Value.IsCancellationRequested) { return token.Value.CancelAndReturn<IEnumerable<StockLaneNode>>(); }
        // Return
        return await program.GetLanesAsync(false, token);
    }
    /// <summary>
    /// Return all sectors
    /// </summary>
    /// <param name="program">Program</param>
    /// <param name="token">Token</param>
    /// <returns>Sectors</returns>
    public static async Task<IEnumerable<StockSectorNode>> GetSectorsAsync(this StoreProgram program, CancellationToken? token = null) {
        // Setup
        token ??= CancellationToken.None;

        // Validate
        if (token.Value.IsCancellationRequested) { return token.Value.CancelAndReturn<IEnumerable<StockSectorNode>>(); }
        // Return
        return await program.GetSectorsAsync(false, token);
    }
    /// <summary>
    /// Return all specs
    /// </summary>
    /// <param name="program">Program</param>
    /// <param name="token">Token</param>
    /// <returns>specs</returns>
    public static async Task<IEnumerable<StockSpecNode>> GetSpecsAsync(this StoreProgram program, CancellationToken? token = null) {
        // Setup
        token ??= CancellationToken.None;

        // Validate
        if (token.Value.IsCancellationRequested) { return token.Value.CancelAndReturn<IEnumerable<StockSpecNode>>(); }
        // Return
        return await program.GetSpecsAsync(false, token);
    }
    /// <summary>
    /// Return all stock articles
    /// </summary>
    /// <param name="program">Program</param>
    /// <param name="token">Token</param>
    /// <returns>Stock articles</returns>
    public static async Task<IEnumerable<StockArticleNode>> GetStockArticlesAsync(this StoreProgram program, CancellationToken? token = null) {
        // Setup
        token ??= CancellationToken.None;

        // Validate
        if (token.Value.IsCancellationRequested) { return token.Value.CancelAndReturn<IEnumerable<StockArticleNode>>(); }
        // Return
        return await program.GetStockArticlesAsync(false, token);
    }
}
