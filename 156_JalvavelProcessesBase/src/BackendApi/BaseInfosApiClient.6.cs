#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 472
#pragma warning disable 114
#pragma warning disable 108

namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;
    
    /// <summary>
    /// API for base infos like trafficions, AlarmColors, Designations
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BaseInfosApiClient : BackendApiClientBase
    {
        /// <summary>
        /// returns all countries
        /// </summary>
        /// <returns>List of countries</returns>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Base.CountryDto>> GetCountriesAsync()
        {
            return GetCountriesAsync(System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// saves a country in database, if country id is -1 a new country is created
        /// </summary>
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Base.CountryDto>> SaveAllCountriesAsync(System.Collections.Generic.IEnumerable<ZalneBex.Base.CountrySaveDto> countryToSaveList)
        {
            return SaveAllCountriesAsync(countryToSaveList, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// deletes countries
        /// </summary>
        public virtual System.Threading.Tasks.Task<int> DeleteCountriesAsync(System.Collections.Generic.IEnumerable<int> countriesIds)
        {
            return DeleteCountriesAsync(countriesIds, System.Threading.CancellationToken.None);
        }
        
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Base.TreatmentDto>> SaveTreatmentsAsync(System.Collections.Generic.IEnumerable<ZalneBex.Enums.Base.TreatmentToSaveDto> treatmentToSaveList)
        {
            return SaveTreatmentsAsync(treatmentToSaveList, System.Threading.CancellationToken.None);
        }
        
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Base.ProductDto>> GetProductsAsync(ZalneBex.Enums.Base.ProductExpandMode? productExpandMode)
        {
            return GetProductsAsync(productExpandMode, System.Threading.CancellationToken.None);
        }
        
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Base.EnumValueDto>> GetEnumValuesByEnumIdsAsync(System.Collections.Generic.IEnumerable<int> enumIds)
        {
            return GetEnumValuesByEnumIdsAsync(enumIds, System.Threading.CancellationToken.None);
        }
    }
}

#pragma warning restore  1591
#pragma warning restore  1573
#pragma warning restore  472
#pragma warning restore  114
#pragma warning restore  108
