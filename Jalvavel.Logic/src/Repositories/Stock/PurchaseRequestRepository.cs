/*
 * Gives callers one object for reading, creating, changing, deleting, numbering, processing,
 * closing and releasing purchase requests and their detail lines. It does this by handing each
 * call to an IPurchaseRequestProvider. Every public method other than Dispose passes its arguments
 * unchanged, in the same order, to the provider method of the same name and returns that result
 * unchanged. Any filtering, expansion, status handling or storage therefore happens in the
 * provider. The class keeps no state of its own apart from the disposal flag, and no method here
 * checks that calls arrive in a particular order.
 */
using System;
using Jalvavel.Logic.Objects.Providers.Base;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using Jalvavel.Logic.Objects.Providers.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    using System.Collections.Generic;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Enums.Stock;

    class PurchaseRequestRepository : RepositoryBase, IPurchaseRequestRepository, IDisposable
    {

        #region IDisposable Support

        /// <summary>
        /// No other method reads this flag, so a disposed instance still forwards every call to the
        /// provider.
        /// </summary>
        private bool disposedValue = false; // Pour détecter les appels redondants

        /// <summary>
        /// The disposing argument is never read and nothing is released here. The only effect is
        /// that the flag goes from false to true once, and a second call finds it already set and
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // Ce code est ajouté pour implémenter correctement le modèle supprimable.
        public void Dispose()
        {
            // Ne modifiez pas ce code. Placez le code de nettoyage dans Dispose(bool disposing) ci-dessus.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this instance, because the cleanup path
            // has already been taken by Dispose(true).
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// This is the target of every data call in this class. It is stored from the constructor
        /// without a null check, so a null here fails only when a method forwards to it.
        /// </summary>
        private IPurchaseRequestProvider purchaseRequestProvider;
        private ICompanyProvider companyProvider;
        private IContractProvider contractProvider;
        private IProjectProvider projectProvider;

        /// <summary>
        /// Stores the providers exactly as given. Nothing is validated or called during
        /// construction, so creating the repository touches no data.
        /// </summary>
        public PurchaseRequestRepository(
            IPurchaseRequestProvider purchaseRequestProvider,
            ICompanyProvider companyProvider,
            IContractProvider contractProvider,
            IProjectProvider projectProvider)
        {
            this.purchaseRequestProvider = purchaseRequestProvider;
            this.contractProvider = contractProvider;
            this.projectProvider = projectProvider;
            this.companyProvider = companyProvider;
        }

        /// <summary>
        /// No defaults are applied here: the four ids, both filters and the expand mode reach the
        /// provider exactly as received.
        /// </summary>
        public List<IPurchaseRequest> GetPurchaseRequests(int cpyId, int cntId, int comId, int nesId, PurchaseRequestStatusFilter purStatusFilter, PurchaseRequestProductionChangeFilter purProductionChangeFilter, PurchaseRequestExpandMode expandMode)
        {
            return this.purchaseRequestProvider.GetPurchaseRequests(cpyId, cntId, comId, nesId, purStatusFilter, purProductionChangeFilter, expandMode);
        }

        public IPurchaseRequest GetPurchaseRequest(int purId, PurchaseRequestExpandMode expandMode)
        {
            return this.purchaseRequestProvider.GetPurchaseRequest(purId, expandMode);
        }

        /// <summary>
        /// The HashSet values drop duplicate request numbers under each int key before the call.
        /// The provider's matches come back as one flat list.
        /// </summary>
        public List<IPurchaseRequest> GetPurchaseRequestByNumbers(Dictionary<int, HashSet<string>> purchaseRequestNumbers, PurchaseRequestExpandMode expandMode)
        {
            return this.purchaseRequestProvider.GetPurchaseRequestByNumbers(purchaseRequestNumbers, expandMode);
        }

        public IPurchaseRequest CreatePurchaseRequest(IPurchaseRequest purchaseRequest)
        {
            return this.purchaseRequestProvider.CreatePurchaseRequest(purchaseRequest);
        }

        public IPurchaseRequest UpdatePurchaseRequest(IPurchaseRequest purchaseRequest)
        {
            return this.purchaseRequestProvider.UpdatePurchaseRequest(purchaseRequest);
        }

        /// <summary>
        /// The int result is the provider's return value, passed back without being checked or
        /// interpreted.
        /// </summary>
        public int DeletePurchaseRequest(int purId)
        {
            return this.purchaseRequestProvider.DeletePurchaseRequest(purId);
        }

        /// <summary>
        /// The number is produced by the provider from the company id and the date. This method
        /// saves nothing itself.
        /// </summary>
        public string GetPurchaseRequestAutoNumber(int cpyId, DateTime purchaseRequestDate)
        {
            return this.purchaseRequestProvider.GetPurchaseRequestAutoNumber(cpyId, purchaseRequestDate);
        }

        public List<IPurchaseRequest> GetPurchaseRequestsByDetailIds(HashSet<int> pudIds)
        {
            return purchaseRequestProvider.GetPurchaseRequestsByDetailIds(pudIds);
        }

        /// <summary>
        /// When called without arguments, purIds is null, and that null is handed to the provider,
        /// which then decides what the clean-up covers.
        /// </summary>
        public void DeleteEmptyPurchaseRequests(HashSet<int> purIds = null)
        {
            this.purchaseRequestProvider.DeleteEmptyPurchaseRequests(purIds);
        }

        /// <summary>
        /// When companyId is omitted, the default -1 is sent as is. Its handling is left to the
        /// provider.
        /// </summary>
        public ISimpleIndicator GetPurchaseRequestIndicator(int companyId = -1)
        {
            return this.purchaseRequestProvider.GetPurchaseRequestIndicator(companyId);
        }

        /// <summary>
        /// The double length and width are forwarded unrounded. functionalFamilyId may be null and
        /// then goes to the provider as null.
        /// </summary>
        public List<IPurchaseRequestsByStockArticle> GetPurchaseRequestsByStockArticle(int companyId, int stockArticleId, double length, double width, int? functionalFamilyId, PurchaseRequestByStockArticleExpandMode expandMode)
        {
            return purchaseRequestProvider.GetPurchaseRequestsByStockArticle(companyId, stockArticleId, length, width, functionalFamilyId, expandMode);
        }

        public List<IPurchaseRequest> GetPurchaseRequestHasImportedDetailsByIds(HashSet<int> purIds)
        {
            return this.purchaseRequestProvider.GetPurchaseRequestHasImportedDetailsByIds(purIds);
        }

        public List<IPurchaseRequest> GetPurchaseRequestByIds(HashSet<int> purIds)
        {
            return purchaseRequestProvider.GetPurchaseRequestByIds(purIds);
        }

        public void ManagePurchaseRequest(IPurchaseRequestManager purchaseRequestManager)
        {
            this.purchaseRequestProvider.ManagePurchaseRequest(purchaseRequestManager);
        }

        public ISimpleIndicator GetPurchaseRequestsChangedByProductionIndicator(int companyId = -1)
        {
            return this.purchaseRequestProvider.GetPurchaseRequestsChangedByProductionIndicator(companyId);
        }

        /// <summary>
        /// This method takes an array rather than a set, so duplicate detail ids reach the provider
        /// as given.
        /// </summary>
        public PurchaseRequestDetailList GetPurchaseRequestDetails(int[] purchaseRequestDetailIds)
        {
            return this.purchaseRequestProvider.GetPurchaseRequestDetails(purchaseRequestDetailIds);
        }

        public PurchaseRequestDetailList GetPurchaseRequestDetailListForStockArticle(int cpyId, int staId, double length, double? width)
        {
            return purchaseRequestProvider.GetPurchaseRequestDetailListForStockArticle(cpyId, staId, length, width);
        }

        /// <summary>
        /// deleteNotInList is forwarded unchanged. What happens to saved lines of purId that are
        /// missing from purchaseRequestDetails is decided by the provider.
        /// </summary>
        public PurchaseRequestDetailList SavePurchaseRequestDetails(int purId, PurchaseRequestDetailList purchaseRequestDetails, bool deleteNotInList)
        {
            return this.purchaseRequestProvider.SavePurchaseRequestDetails(purId, purchaseRequestDetails,
                deleteNotInList);
        }


        /// <summary>
        /// empId may be null. The returned int array is the provider's result and is not filtered
        /// here.
        /// </summary>
        public int[] ProcessPurchaseRequestDetails(int[] pudIds, int? empId)
        {
            return this.purchaseRequestProvider.ProcessPurchaseRequestDetails(pudIds, empId);
        }

        /// <summary>
        /// The ids arrive as a set, so each detail id is sent once. The int array returned comes
        /// straight from the provider.
        /// </summary>
        public int[] ClosePurchaseRequestByDetailsId(HashSet<int> pudIds)
        {
            return this.purchaseRequestProvider.ClosePurchaseRequestByDetailsId(pudIds);
        }

        public void DeleteByPurchaseRequestDetailIds(HashSet<int> pudIds)
        {
            this.purchaseRequestProvider.DeleteByPurchaseRequestDetailIds(pudIds);
        }


        public void ReleasePurchaseRequests(int nesId)
        {
            this.purchaseRequestProvider.ReleasePurchaseRequests(nesId);
        }

        public void RenumberPurchaseRequestDetails(int purId)
        {
            this.purchaseRequestProvider.RenumberPurchaseRequestDetails(purId);
        }

        /// <summary>
        /// The set of request ids and the import status go to the provider together, and the result
        /// is a flat list of detail lines rather than a list grouped per request.
        /// </summary>
        public List<IPurchaseRequestDetail> GetPurchaseRequestDetailByPurchaseRequestIds(
            HashSet<int> purIds,
            ImportStatus detailImportStatus)
        {
            return this.purchaseRequestProvider.GetPurchaseRequestDetailByPurchaseRequestIds(purIds, detailImportStatus);
        }

        public List<IPurchaseRequestStatus> GetStatusHistoryByPurchaseRequestIds(HashSet<int> purIds)
        {
            return this.purchaseRequestProvider.GetStatusHistoryByPurchaseRequestIds(purIds);
        }
    }
}
