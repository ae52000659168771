/*
 * Reads, updates and deletes delivery details, delivery detail projects and deliveries, mostly by
 * passing straight through to deliveryRepository and converting between repository objects and
 * DTOs with DeliveryMapper. Methods that return DTOs load the objects, map them, and then fill in
 * related data through the expansion helpers according to the expand modes. Deleting deliveries
 * first asks the document service to remove documents that belong to them. Saving delivery
 * documents runs inside a transaction scope built from a token, then hangs each saved document
 * back on its delivery.
 */
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Documents;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Documents;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using IDocument = Jalvavel.Logic.Objects.Documents.IDocument;
using IDocumentOrigin = Jalvavel.Logic.Objects.Documents.IDocumentOrigin;
using IStockMovement = Jalvavel.Logic.Objects.Stock.IStockMovement;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class DeliveryService : ServiceBase, IDeliveryService
    {
        #region Methods

        #region DeliveryDetail
        public List<IDeliveryDetailDto> GetDeliveryDetailsByDeliveryIds(HashSet<int> deliveryIds, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode, StockArticleExpandMode stockArticleExpandMode)
        {
            var deliveryDetails = GetDeliveryDetailsByDeliveryIdsPOCO(deliveryIds);
            // If the repository returns null, the list stays null and is handed on as is to the
            // expansion step and to the caller.
            var deliveryDetailDtos = deliveryDetails?.Select(dld => DeliveryMapper.ToDto.DeliveryDetail(dld))?.ToList<IDeliveryDetailDto>();
            // Expansion works on the mapped DTOs in place, so the list returned below is the same
            // one it filled.
            ExpandDeliveryDetails(deliveryDetailDtos, deliveryDetailExpandMode, trackingExpandMode, certificateExpandMode, deliveryExpandMode, stockArticleExpandMode);
            return deliveryDetailDtos;
        }

        public List<IDeliveryDetail> GetDeliveryDetailsByDeliveryIdsPOCO(HashSet<int> deliveryIds)
        {
            return deliveryRepository.GetDeliveryDetailsByDeliveryIds(deliveryIds);
        }

        public void UpdateDeliveryDetailsPOCO(List<IDeliveryDetail> deliveryDetails)
        {
            deliveryRepository.UpdateDeliveryDetails(deliveryDetails);
        }

        public int DeleteDeliveryDetailByIds(HashSet<int> deliveryDetailIds)
        {
            return deliveryRepository.DeleteDeliveryDetailByIds(deliveryDetailIds);
        }

        public List<IDeliveryDetailProjectDto> GetDeliveryDetailProjectsByDldIds(HashSet<int> dldIds)
        {
            DeliveryDetailProjectDtoList deliveryDetailProjectDtos = DeliveryMapper.ToDto.DeliveryDetailProjectList(GetDeliveryDetailProjectsByDldIdsPOCO(dldIds));
            // A null from the mapper is passed on as null rather than turned into an empty list.
            if (deliveryDetailProjectDtos == null)
            {
                return null;
            }
            return deliveryDetailProjectDtos.ToList<IDeliveryDetailProjectDto>();
        }

        public List<IDeliveryDetailProject> GetDeliveryDetailProjectsByDldIdsPOCO(HashSet<int> dldIds)
        {
            return deliveryRepository.GetDeliveryDetailProjectsByDldIds(dldIds);
        }

        public int DeleteDeliveryDetailProjectByIds(HashSet<int> dlpIds)
        {
            return deliveryRepository.DeleteDeliveryDetailProjectByIds(dlpIds);
        }

        public void UpdateDeliveryDetailProjectsQuantityPOCO(List<IDeliveryDetailProject> deliveryDetailProjects)
        {
            deliveryRepository.UpdateDeliveryDetailProjectsQuantity(deliveryDetailProjects);
        }
        #endregion DeliveryDetail

        #region DELIVERY
        /// <summary>
        /// Delete les BL &amp; Documents associés
        /// </summary>
        /// <param name="deliveryIds"></param>
        /// <returns></returns>
        public int DeleteDeliveryByIds(int companyId, HashSet<int> deliveryIds)
        {
            // Each delivery id becomes one document delete request with Delivery as origin and the
            // id as first key, limited to the company. For example, ids {5, 8} give two requests
            // with OriginKey1 5 and 8, and the HashSet keeps duplicates out.
            List<IDeleteDocumentInfoDto> docsToDelete = deliveryIds.Select(id => new DeleteDocumentInfoDto
            {
                Origin = DocumentOrigins.Delivery,
                OriginKey1 = id,
                CompanyId = companyId
            }).ToList<IDeleteDocumentInfoDto>();

            // Documents are removed before the deliveries they point to. The count returned below
            // comes only from the delivery delete.
            documentService.Value.DeleteDocuments(docsToDelete, null);

            return deliveryRepository.DeleteDeliveryByIds(deliveryIds);
        }

        public List<IDeliveryDto> SaveDeliveriesDocuments(int companyId, List<IDeliveryDto> deliveries, byte[] transactionToken)
        {
            // A null input gives null here, the save below then does nothing, and null is
            // returned.
            var deliveriesPOCOs = deliveries?.Select(dlv => DeliveryMapper.ToPoco.DeliveryDto(dlv)).ToList();
            SaveDeliveriesDocumentsPOCO(companyId, deliveriesPOCOs, transactionToken);

            // Maps the POCOs back instead of returning the input DTOs, so changes made to them
            // during the save appear in the result as far as the mapper copies them.
            return deliveriesPOCOs?.Select(dlv => DeliveryMapper.ToDto.Delivery(dlv)).ToList();
        }

        public void SaveDeliveriesDocumentsPOCO(int companyId, List<IDelivery> deliveries, byte[] transactionToken)
        {
            // A null or empty list skips the work entirely, so no transaction scope is opened.
            if (deliveries?.Any() == true)
            {
                TransactionScope transactionScope = GetTransactionScope(transactionToken);
                using (transactionScope)
                {
                    // The deliveries are passed as document origins, and the same token goes to
                    // the document save.
                    List<IDocument> docs = documentService.Value.SaveDocumentsPOCO(companyId, deliveries?.ToList<IDocumentOrigin>(), transactionToken);
                    foreach (IDelivery delivery in deliveries)
                    {
                        // Each delivery gets only the documents whose origin is Delivery and whose
                        // first key equals its Id. For example, delivery 12 gets the documents
                        // keyed 12. If docs is null, Documents is set to null, and any earlier
                        // value is replaced either way.
                        delivery.Documents = docs?.Where(doc => (doc.Origin == DocumentOrigins.Delivery) && (doc.OriginKey1 == delivery.Id))?.ToList();
                    }
                    // Complete runs only when nothing above threw. Leaving the using block without
                    // it rolls the scope back.
                    transactionScope.Complete();
                }
            }
        }
        #endregion

        public List<IDeliveryDto> GetDeliveriesByDeliveryDetailIds(HashSet<int> dldIds, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, int? cpyId)
        {
            // The cpyId may be null and is passed only to the expansion step.
            var deliveryDtos = DeliveryMapper.ToDto.DeliveryList(deliveryRepository.GetDeliveriesByDeliveryDetailIds(dldIds));
            ExpandDeliveries(deliveryDtos, deliveryExpandMode, deliveryDetailExpandMode, trackingExpandMode, certificateExpandMode, orderExpandMode, orderDetailExpandMode, stockArticleExpandMode, cpyId);
            return deliveryDtos;
        }
        public List<IDeliveryDetail> GetDeliveryDetailByIdsPOCO(HashSet<int> dldIds)
        {
            return deliveryRepository.GetDeliveryDetailByIds(dldIds);
        }
        #endregion

        #region Export

        protected IStockJsonExportParamDto GetExportParamDto(int cpyId)
        {
            // Export settings are read per company from the base info service.
            return baseInfoService.Value.GetStockJsonExportParam(cpyId);
        }

        #endregion
    }
}
