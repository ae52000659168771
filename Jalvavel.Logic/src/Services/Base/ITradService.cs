using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Base
{
    /// <summary>
    /// Provides methods related to "TRADs" and language management.
    /// </summary>
    public interface ITradService
    {
        /// <summary>
        /// Retrieves a list of translated strings based on the provided parameters.
        /// </summary>
        /// <param name="langNumber">The language number for which translations are requested.</param>
        /// <param name="tradKeys">List of translation keys.</param>
        /// <returns>A list of translated strings corresponding to the input parameters.</returns>
        List<string> GetTradList(int langNumber, HashSet<string> tradKeys);

        /// <summary>
        /// Retrieves a list of translated strings based on the provided parameters.
        /// </summary>
        /// <param name="langNumbers">The list of language numbers for which translations are requested.</param>
        /// <param name="tradKey">The translation key.</param>
        /// <returns>A list of translated strings corresponding to the input parameters.</returns>
        List<string> GetTradList(List<int> langNumbers, string tradKey);
    }
}
