/*
 * Implements the link web-data repository as a thin pass-through: each create, read, list, update,
 * delete and executed-action check is forwarded unchanged to the provider supplied in the
 * constructor. Any validation or persistence happens in that provider, not here.
 */
using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using ZalneBex.Enums.LinkWebData;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Base
{
    internal class LinkWebDataRepository : RepositoryBase, ILinkWebDataRepository
    {
        #region Constructor

        public LinkWebDataRepository(
            ILinkWebDataProvider linkWebDataProvider)         
        {
            this.linkWebDataProvider = linkWebDataProvider;
        
        }        
        #endregion

        #region ILinkWebDataRepository  Members

        public ILinkWebData CreateWebData(ILinkWebData linkWebData)
        {
            return linkWebDataProvider.CreateWebData(linkWebData);
        }

        /// <summary>
        /// The provider's integer result for the delete is returned as is.
        /// </summary>
        public int DeleteWebData(int id)
        {
            return linkWebDataProvider.DeleteWebData(id);
        }

        /// <summary>
        /// A null param, the default, is passed on as null, and the provider decides how it is
        /// read.
        /// </summary>
        public List<LinkWebData> GetAllWebData(ILinkWebDataGetListParameter param = null)
        {
            return linkWebDataProvider.GetAllWebData(param);
        }

        /// <summary>
        /// Reports whether the given action was already executed for actionId, as answered by the
        /// provider.
        /// </summary>
        public bool ActionHasBeenExecuted(LinkWDataAction action, int actionId)
        {
            return linkWebDataProvider.ActionHasBeenExecuted(action, actionId);
        }

        public ILinkWebData GetWebData(int id)
        {
            return linkWebDataProvider.GetWebData(id);
        }

        public ILinkWebData UpdateWebData(ILinkWebData linkWebData)
        {
            return linkWebDataProvider.UpdateWebData(linkWebData);
        }
        #endregion

        /// <summary>
        /// Set only in the constructor; a null provider is stored as given and fails with
        /// NullReferenceException on the first call.
        /// </summary>
        private ILinkWebDataProvider linkWebDataProvider;
    }
}
