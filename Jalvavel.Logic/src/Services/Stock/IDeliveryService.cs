/*
 * Declares delivery, delivery-detail and delivery-detail-project operations in DTO and POCO forms.
 * The four delivery queries, by order ids, delivery ids, delivery number and detail ids, end with
 * the same seven expand modes and a nullable company id. Each caller therefore sets the expand
 * level for every related type. Several writes carry a byte[] transaction token, which is optional
 * on some and required on CancelDeliveries and both SaveDeliveriesDocuments variants.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Stock
{
    public interface IDeliveryService
    {
        List<IDeliveryDto> GetDeliveryByOrderIds(HashSet<int> orderIds, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, int? cpyId);

        List<IDeliveryDto> GetDeliveryByIds(HashSet<int> deliveryIds, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, int? cpyId);

        /// <summary>
        /// Returns one delivery, found by order id and a string delivery number rather than by a
        /// delivery id.
        /// </summary>
        IDeliveryDto GetDeliveryByNumber(int ordId, string deliveryNumber, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, int? cpyId);

        /// <summary>
        /// Creates a new delivery.
        /// </summary>
        /// <param name="deliveryDto">The delivery DTO to be created.</param>
        /// <returns>The created delivery DTO.</returns>
        IDeliveryDto CreateDelivery(IDeliveryDto deliveryDto, bool isImportProcess, OrderExpandMode? orderExpandMode = null, OrderDetailExpandMode? orderDetailExpandMode = null, byte[] transactionToken = null, bool canCloseOrder = true);

        /// <summary>
        /// Takes only the import-process flag, with no transaction token, canCloseOrder flag or
        /// expand modes, unlike CreateDelivery.
        /// </summary>
        IDeliveryDto UpdateDelivery(IDeliveryDto delivery, bool isImportProcess);

        /// <summary>
        /// Takes the concrete DeliveryDto class, not IDeliveryDto; the token defaults to null and
        /// canCloseOrder to true.
        /// </summary>
        IDeliveryDto SaveDelivery(DeliveryDto delivery, bool isImportProcess, byte[] transactionToken = null, bool canCloseOrder = true);

        string GetDeliveryAutoNumber(int companyId, System.DateTime deliveryDate);

        /// <summary>
        /// Retrieves delivery details by order ID.
        /// </summary>
        /// <param name="ordId">The order ID.</param>
        /// <returns>A list of delivery details.</returns>
        List<IDeliveryDetailDto> GetDeliveryDetailByOrderId(int ordId);

        /// <summary>
        /// Releases the project associated with a list of deliveries given a nesting id
        /// </summary>
        /// <param name="nestingId">The nesting id</param>
        void ReleaseDeliveryDetailProject(int nestingId);

        /// <summary>
        /// The token is required here, and fromDeleteStockMovement defaults to false. The outcome
        /// comes back as a CancelDeliveriesResultDto rather than a bool.
        /// </summary>
        CancelDeliveriesResultDto CancelDeliveries(int companyId, List<CancelDeliveriesDto> deliveriesToCancelDto, byte[] transactionToken, bool fromDeleteStockMovement = false);

        /// <summary>
        /// Its expand modes come in a different order from the delivery queries, with no order
        /// modes and no company id, so argument lists cannot be copied across positionally.
        /// </summary>
        List<IDeliveryDetailDto> GetDeliveryDetailsByDeliveryIds(HashSet<int> deliveryIds, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, DeliveryExpandMode deliveryExpandMode, StockArticleExpandMode stockArticleExpandMode);

        List<IDeliveryDetail> GetDeliveryDetailsByDeliveryIdsPOCO(HashSet<int> deliveryIds);

        void UpdateDeliveryDetailsPOCO(List<IDeliveryDetail> deliveryDetails);

        /// <summary>
        /// Returns an int, as do DeleteDeliveryDetailProjectByIds and DeleteDeliveryByIds; only
        /// DeleteDeliveryByIds also takes a company id.
        /// </summary>
        int DeleteDeliveryDetailByIds(HashSet<int> deliveryDetailIds);

        List<IDeliveryDetailProjectDto> GetDeliveryDetailProjectsByDldIds(HashSet<int> dldIds);

        List<IDeliveryDetailProject> GetDeliveryDetailProjectsByDldIdsPOCO(HashSet<int> dldIds);

        int DeleteDeliveryDetailProjectByIds(HashSet<int> dlpIds);

        void UpdateDeliveryDetailProjectsQuantityPOCO(List<IDeliveryDetailProject> deliveryDetailProjects);

        int DeleteDeliveryByIds(int companyId, HashSet<int> deliveryIds);

        /// <summary>
        /// The DTO variant returns a delivery list, while SaveDeliveriesDocumentsPOCO returns
        /// nothing.
        /// </summary>
        List<IDeliveryDto> SaveDeliveriesDocuments(int companyId, List<IDeliveryDto> deliveries, byte[] transactionToken);

        void SaveDeliveriesDocumentsPOCO(int companyId, List<IDelivery> deliveries, byte[] transactionToken);

        List<IDeliveryDto> GetDeliveriesByDeliveryDetailIds(HashSet<int> dldIds, DeliveryExpandMode deliveryExpandMode, DeliveryDetailExpandMode deliveryDetailExpandMode, TrackingExpandMode trackingExpandMode, CertificateExpandMode certificateExpandMode, OrderExpandMode orderExpandMode, OrderDetailExpandMode orderDetailExpandMode, StockArticleExpandMode stockArticleExpandMode, int? cpyId);

        /// <summary>
        /// Keyed by detail ids, whereas GetDeliveryDetailsByDeliveryIdsPOCO is keyed by delivery
        /// ids.
        /// </summary>
        List<IDeliveryDetail> GetDeliveryDetailByIdsPOCO(HashSet<int> dldIds);
    }
}
