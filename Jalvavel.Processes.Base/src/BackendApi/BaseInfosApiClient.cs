namespace Jalvavel.Processes.Base.BackendApi
{
    using ZalneBex.Base;
    using ZalneBex.Enums.Base;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Base infos api client
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BaseInfosApiClient : BackendApiClientBase
    {
        #region Methods

        /// <summary>
        /// Send the given storages to db to update or insert them. Delete all storages that are not in the list.
        /// </summary>
        /// <param name="storages"></param>
        /// <returns></returns>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<StorageDto>> SaveStoragesAsync(System.Collections.Generic.IEnumerable<StorageDto> storages)
        {
            /// Saves the storages asynchronous.
            return SaveStoragesAsync(storages, System.Threading.CancellationToken.None);
        }
        public virtual IEnumerable<StorageDto> SaveStorages(IEnumerable<StorageDto> storages)
        {
            return Task.Run(() => SaveStoragesAsync(storages)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get Treatments
        /// </summary>
        /// <param name="treatmentExpandMode"></param>
        /// <param name="companyId"></param>
        /// <returns>Success</returns>
        /// <exception cref="Blueprint.API.API_V2.SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<TreatmentDto>> GetTreatmentsAsync(ZalneBex.Enums.Base.TreatmentExpandMode? treatmentExpandMode, int? companyId)
        {
            /// Gets the treatments.
            return GetTreatmentsAsync(treatmentExpandMode, companyId, System.Threading.CancellationToken.None);
        }
        public virtual System.Collections.Generic.IEnumerable<TreatmentDto> GetTreatments(ZalneBex.Enums.Base.TreatmentExpandMode? treatmentExpandMode, int? companyId)
        {
            return System.Threading.Tasks.Task.Run(() => this.GetTreatmentsAsync(treatmentExpandMode, companyId)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Delete Treatments
        /// </summary>
        /// <param name="treatmentIdToDeleteList"></param>
        /// <returns>No content</returns>
        /// <exception cref="Blueprint.API.API_V2.SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<int> DeleteTreatmentsAsync(System.Collections.Generic.IEnumerable<int> treatmentIdToDeleteList)
        {
            /// Deletes the treatments.
            return DeleteTreatmentsAsync(treatmentIdToDeleteList, System.Threading.CancellationToken.None);
        }
        public virtual int DeleteTreatments(IEnumerable<int> treatmentIdToDeleteList)
        {
            return System.Threading.Tasks.Task.Run(() => this.DeleteTreatmentsAsync(treatmentIdToDeleteList)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Save Treatments
        /// </summary>
        /// <param name="treatmentToSaveList"></param>
        /// <returns>The saved treatments list</returns>
        /// <exception cref="Blueprint.API.API_V2.SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<TreatmentDto>> SaveTreatmentsAsync(System.Collections.Generic.IEnumerable<TreatmentSaveDto> treatmentToSaveList)
        {
            /// Saves the treatments asynchronous.
            return this.SaveTreatmentsAsync(treatmentToSaveList, System.Threading.CancellationToken.None);
        }
        public virtual System.Collections.Generic.IEnumerable<TreatmentDto> SaveTreatments(System.Collections.Generic.IEnumerable<TreatmentSaveDto> treatmentToSaveList)
        {
            /// Saves the treatments.
            return System.Threading.Tasks.Task.Run(() => this.SaveTreatmentsAsync(treatmentToSaveList)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get units
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="Blueprint.API.API_V2.SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<UnitDto>> GetActiveUnitsAsync()
        {

                return this.GetActiveUnitsAsync(System.Threading.CancellationToken.None);
        }
        public virtual System.Collections.Generic.IEnumerable<UnitDto> GetActiveUnits()
        {
            return System.Threading.Tasks.Task.Run(() => this.GetActiveUnitsAsync()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get Users
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="Blueprint.API.API_V2.SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<UserDto>> GetUsersAsync()
        {

                return this.GetUsersAsync(System.Threading.CancellationToken.None);
        }
        public virtual System.Collections.Generic.IEnumerable<UserDto> GetUsers()
        {
            return System.Threading.Tasks.Task.Run(() => this.GetUsersAsync()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get EnumValues by EnumId
        /// </summary>
        /// <param name="enumIds"></param>
        /// <returns>Success</returns>
        /// <exception cref="Blueprint.API.API_V2.SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<EnumValueDto>> GetEnumValuesByEnumIdsAsync(System.Collections.Generic.IEnumerable<int> enumIds)
        {
            /// Gets the enum values by enum i ds.
            return GetEnumValuesByEnumIdsAsync(enumIds, System.Threading.CancellationToken.None);
        }
        public virtual System.Collections.Generic.IEnumerable<EnumValueDto> GetEnumValuesByEnumIds(System.Collections.Generic.IEnumerable<int> enumIds)
        {
            return System.Threading.Tasks.Task.Run(() => GetEnumValuesByEnumIdsAsync(enumIds)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get Products
        /// </summary>
        /// <param name="productExpandMode"></param>
        /// <returns>Success</returns>
        /// <exception cref="Blueprint.API.API_V2.SwaggerException">A server side error occurred.</exception>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ProductDto>> GetProductsAsync(ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            /// Gets the products.
            return GetProductsAsync(productExpandMode, System.Threading.CancellationToken.None);
        }
        public virtual System.Collections.Generic.IEnumerable<ProductDto> GetProducts(ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            return System.Threading.Tasks.Task.Run(() => GetProductsAsync(productExpandMode)).GetAwaiter().GetResult();
        }

        #endregion
    }
}
