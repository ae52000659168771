/*
 * Gathers pending country changes: key lists of ICountrySave items to create and to update, and a
 * set of country ids to delete.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// This class is used to manage the ICountrySave lists.
    /// </summary>
    [DebuggerDisplay("CountryToCreateKeyList={this.CountryToCreateKeyList?.Count}, CountryToUpdateKeyList={this.CountryToUpdateKeyList?.Count}, CountryToDeleteList={this.CountryToDeleteList?.Count}")]
    public class CountryManager : ICountryManager, ILogicObject
    {
        #region Public Properties

        public ICountrySaveKeyList CountryToCreateKeyList { get; set; }

        public ICountrySaveKeyList CountryToUpdateKeyList { get; set; }

        /// <summary>
        /// None of the three properties has an initializer, so each stays null until a caller
        /// assigns it.
        /// </summary>
        public HashSet<int> CountryToDeleteList { get; set; }

        #endregion
    }
}
