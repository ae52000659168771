#pragma warning disable // Disable all warnings

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using ZalneBex.Enums.Base;

namespace Jalvavel.Processes.Base.BackendApi
{
    ///<summary>Client implementation for Stock Management API operations</summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class StockManagementApiClient : BackendApiClientBase
    {
        /// <summary>
        /// Gets storage thresholds by article
        /// </summary>
        /// <param name="companyId">Optional company ID</param>
        /// <param name="stockArticleId">Optional stock article ID</param>
        /// <returns>List of storage thresholds</returns>
        public async Task<IEnumerable<StorageThresholdDto>> GetStorageThresholdsAsync(int? companyId, int? stockArticleId)
        {
            return await GetStorageThresholdsAsync(companyId, stockArticleId, CancellationToken.None);
        }

        /// <summary>
        /// Saves storage thresholds
        /// </summary>
        /// <param name="companyId">Company ID</param>
        /// <param name="stockArticleId">Stock article ID</param>
        /// <param name="storageThresholds">Storage thresholds to save</param>
        /// <returns>List of saved storage thresholds</returns>
        public async Task<IEnumerable<StorageThresholdSaveDto>> SaveStorageThresholdsAsync(int companyId, int stockArticleId, IEnumerable<StorageThresholdSaveDto> storageThresholds)
        {
            return await SaveStorageThresholdsAsync(companyId, stockArticleId, storageThresholds, CancellationToken.None);
        }

        /// <summary>
        /// Deletes storage thresholds 
        /// </summary>
        /// <param name="storageThresholdIds">Storage threshold IDs to delete</param>
        /// <returns>Result message</returns>
        public async Task<string> DeleteStorageThresholdsAsync(IEnumerable<int> storageThresholdIds)
        {
            return await DeleteStorageThresholdsAsync(storageThresholdIds, CancellationToken.None);
        }

        /// <summary>
        /// Gets Stock Articles by Ids
        /// </summary>
        /// <param name="stockArticleIds">Optional list of stock article Ids</param>
        /// <param name="stockArticleExpandMode">Stock expand mode</param>
        /// <param name="productExpandMode">Product expand mode</param>
        /// <returns>List of stock articles</returns>
        public async Task<IEnumerable<StockArticleDto>> GetStockArticlesByIdsAsync(IEnumerable<int> stockArticleIds, StockArticleExpandMode? stockArticleExpandMode, ProductExpandMode? productExpandMode)
        {
            return await GetStockArticlesByIdsAsync(stockArticleIds, stockArticleExpandMode, productExpandMode, CancellationToken.None);
        }

        /// <summary>
        /// Gets profile categories by stock articles
        /// </summary>
        /// <param name="stockArticleIds">The stock article ids</param>
        /// <returns>List of profile categories by stock article</returns>
        public async Task<IEnumerable<StockArticleProfileCategoryDto>> GetProfilesByStockArticlesAsync(IEnumerable<int> stockArticleIds)
        {
            return await GetProfilesByStockArticlesAsync(stockArticleIds, CancellationToken.None);
        }
    }
}
