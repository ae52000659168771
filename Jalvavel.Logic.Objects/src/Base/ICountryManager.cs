/*
 * Gathers pending country changes: keyed lists of countries to create and to update, and the ids
 * to delete.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Base;

public interface ICountryManager : ILogicObject
{
    ICountrySaveKeyList CountryToCreateKeyList { get; set; }
    ICountrySaveKeyList CountryToUpdateKeyList { get; set; }
    HashSet<int> CountryToDeleteList { get; set; }
}
