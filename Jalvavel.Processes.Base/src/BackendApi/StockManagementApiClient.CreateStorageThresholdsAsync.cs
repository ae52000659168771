using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
    #if NETSTANDARD2_1
    #nullable enable
    #endif

    /// <summary>
    /// Die Klasse <see cref="StockManagementApiClient" />.
    /// Implementiert das <see cref="BackendApiClientBase" />.
    /// </summary>
    /// <seealso cref="BackendApiClientBase" />
    public partial class StockManagementApiClient : BackendApiClientBase
    {
        /// <summary>
        /// Führt den asynchronen create storage thresholds vorgang aus.
        /// </summary>
        /// <param name="companyId">Die Mandanten-ID.</param>
        /// <param name="stockArticleId">Die Stockarticleid.</param>
        /// <param name="storageThresholds">Die Storagethresholds.</param>
        /// <returns>Ein Task, der das Ergebnis des Vorgangs darstellt.</returns>
        /// <exception cref="SwaggerException">Ungültiger Status gefunden.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>> CreateStorageThresholdsAsync(int companyId, int stockArticleId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> storageThresholds)
        {
            return await CreateStorageThresholdsAsync(companyId, stockArticleId, storageThresholds, System.Threading.CancellationToken.None);
        }

    /// <summary>
    /// Delete storage thresholds by stock article id asynchronous.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <returns>A Task&lt;System.String&gt; representing the asynchronous operation.</returns>
    /// <exception cref="SwaggerException">Received an invalid status code.</exception>
    public async System.Threading.Tasks.Task<string> DeleteStorageThresholdsByStockArticleIdAsync(int id)
        {
            return await DeleteStorageThresholdsByStockArticleIdAsync(id, System.Threading.CancellationToken.None);
        }

    /// <summary>
    /// Update storage thresholds asynchronous.
    /// </summary>
    /// <param name="companyId">The company identifier.</param>
    /// <param name="stockArticleId">The stock article identifier.</param>
    /// <param name="storageThresholds">The storage thresholds.</param>
    /// <returns>A Task&lt;IEnumerable&lt;ZalneBex.Stock.StorageThresholdSaveDto&gt;&gt; representing the asynchronous operation.</returns>
    /// <exception cref="SwaggerException">Received an invalid status code.</exception>
    public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>> UpdateStorageThresholdsAsync(int companyId, int stockArticleId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> storageThresholds)
        {
            return await UpdateStorageThresholdsAsync(companyId, stockArticleId, storageThresholds, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Save storage thresholds asynchronous.
        /// </summary>
        /// <param name="companyId">The company identifier.</param>
        /// <param name="stockArticleId">The stock article identifier.</param>
        /// <param name="deleteNotInList">if set to <c>true</c> [delete not in list].</param>
        /// <param name="storageThresholds">The storage thresholds.</param>
        /// <returns>A Task&lt;IEnumerable&lt;ZalneBex.Stock.StorageThresholdSaveDto&gt;&gt; representing the asynchronous operation.</returns>
        /// <exception cref="SwaggerException">Received an invalid status code.</exception>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>> SaveStorageThresholdsAsync(int companyId, int stockArticleId, bool deleteNotInList, System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> storageThresholds)
        {
            return await SaveStorageThresholdsAsync(companyId, stockArticleId, deleteNotInList, storageThresholds, System.Threading.CancellationToken.None);
        }
    }
}
