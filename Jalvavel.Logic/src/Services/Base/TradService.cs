using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Services.Base;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Base
{
    /// <summary>
    /// 'Front' object dedicated to managing <see cref="Tradu" />
    /// </summary>
    internal class TradService : ServiceBase, ITradService
    {
        #region fields
        /// <summary>
        /// Repository that holds the translated texts.
        /// </summary>
        private ITradRepository tradRepository;
        #endregion


        #region constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public TradService(ITradRepository tradRepository)
        {
            this.tradRepository = tradRepository;
        }
        #endregion


        #region read entities from DB
        /// <summary>
        /// From a set of keys and a language get the corresponding phrases.
        /// </summary>
        /// <param name="langNumber">Language number.</param>
        /// <param name="tradKeys">Tra keys.</param>
        /// <returns>Tra list for the specific langNumer.</returns>
        public List<string> GetTradList(int langNumber, HashSet<string> tradKeys) =>
              tradRepository.GetTradList(langNumber, tradKeys);


        /// <summary>
        /// Reverse of the overload above: one key looked up in several languages, giving one text
        /// list for the given language numbers.
        /// </summary>
        public List<string> GetTradList(List<int> langNumbers, string tradKey) =>
              tradRepository.GetTradList(langNumbers, tradKey);

        #endregion

    }
}
