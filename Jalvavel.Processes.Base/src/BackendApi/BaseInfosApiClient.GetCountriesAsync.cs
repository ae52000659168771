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
        
    }
}

#pragma warning restore  1591
#pragma warning restore  1573
#pragma warning restore  472
#pragma warning restore  114
#pragma warning restore  108
