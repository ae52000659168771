using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Base
{
    internal class TradRepository : RepositoryBase, ITradRepository
    {
        #region Constructor

        public TradRepository(ITradProvider tradProvider)         
        {
            this.tradProvider = tradProvider;
        }        
        #endregion

        #region ITradRepository  Members

        /// <summary>    Liste des traductions démantisées</summary>
        ///<param name="langNumber"> Numéro de la langue</param>
        ///<param name="tradKeys"> Liste des clés de traductions</param>
        ///<return> Liste des Traductions </return>
        public List<string> GetTradList(int langNumber, HashSet<string> tradKeys)
        {
            return tradProvider.GetTradList(langNumber, tradKeys);
        }

        /// <summary>    Liste des traductions démantisées</summary>
        ///<param name="langNumbers"> Liste des Numéros de langue</param>
        ///<param name="tradKey"> Clé de traduction</param>
        ///<return> Liste de traductions </return>
        public List<string> GetTradList(List<int> langNumbers, string tradKey)
        {
            return tradProvider.GetTradList(langNumbers, tradKey);
        }
        #endregion

        private ITradProvider tradProvider;
    }
}
