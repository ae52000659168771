/*
 * Reads and writes deliveries for the stock service. SaveDelivery runs inside a transaction scope
 * and sends a DTO either to UpdateDelivery or to CreateDelivery. When PNI integration is on for
 * the company, it narrows the order expand modes and exports updated deliveries. The three lookup
 * methods map repository results to DTOs and then pass them to ExpandDeliveries with the caller's
 * expand modes and cpyId. The remaining methods forward straight to deliveryRepository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Analysis;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Analysis;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Analysis;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System.Dynamic;
using System.Transactions;
using ZalneBex.Enums;
using ZalneBex.Enums.Analysis;
using ZalneBex;
using DataTable = System.Data.DataTable;
using System.Data;


namespace Jalvavel.Logic.Services.Stock
{
    internal partial class DeliveryService : ServiceBase, IDeliveryService
    {
        /// <summary>
        /// The isImportProcess flag is passed on to the delivery preparation.
        /// </summary>
        public IDeliveryDto UpdateDelivery(IDeliveryDto deliveryDto, bool isImportProcess)
        {
            // The DTO is mapped to a domain object so that PrepareDelivery and the repository both
            // work on the same instance.
            IDelivery delivery = DeliveryMapper.ToPoco.DeliveryDto(deliveryDto);
            // The delivery is prepared with isImportProcess, and the repository then writes the prepared
            // object.
            PrepareDelivery(new List<IDelivery> { delivery }, isImportProcess);
            // The returned DTO is built from the object the repository hands back, not from the
            // input, so it carries whatever the repository changed on write.
            return DeliveryMapper.ToDto.Delivery(deliveryRepository.UpdateDelivery(delivery));

        }

        public List<IDeliveryDto> GetDeliveryByIds(HashSet<int> deliveryIds, DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            OrderExpandMode orderExpandMode,
            OrderDetailExpandMode orderDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            int? cpyId = null)
        {
            // The repository results are mapped as one list, and expansion fills in the related
            // data in place on these DTOs.
            var result = DeliveryMapper.ToDto.DeliveryList(deliveryRepository.GetDeliveryByIds(deliveryIds));
            // The null check keeps ExpandDeliveries from being called when the mapper yields no
            // list.
            if (result != null)
            {
                ExpandDeliveries(result, deliveryExpandMode, deliveryDetailExpandMode, trackingExpandMode, certificateExpandMode, orderExpandMode, orderDetailExpandMode, stockArticleExpandMode, cpyId);
            }
            return result;
        }

        public List<IDeliveryDto> GetDeliveryByOrderIds(HashSet<int> orderIds,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
           CertificateExpandMode certificateExpandMode,
            OrderExpandMode orderExpandMode,
            OrderDetailExpandMode orderDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            int? cpyId = null)
        {
            var result = DeliveryMapper.ToDto.DeliveryList(deliveryRepository.GetDeliveryByOrderIds(orderIds));
            ExpandDeliveries(result, deliveryExpandMode, deliveryDetailExpandMode, trackingExpandMode, certificateExpandMode, orderExpandMode, orderDetailExpandMode, stockArticleExpandMode, cpyId);
            return result;
        }

        public IDeliveryDto GetDeliveryByNumber(int ordId,
            string deliveryNumber,
            DeliveryExpandMode deliveryExpandMode,
            DeliveryDetailExpandMode deliveryDetailExpandMode,
            TrackingExpandMode trackingExpandMode,
            CertificateExpandMode certificateExpandMode,
            OrderExpandMode orderExpandMode,
            OrderDetailExpandMode orderDetailExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            int? cpyId)
        {
            // The lookup uses both the order id and the delivery number. A single match is wrapped
            // in a list so that it can reuse ExpandDeliveries, and no match returns null.
            var result = DeliveryMapper.ToDto.Delivery(deliveryRepository.GetDeliveryByNumber(ordId, deliveryNumber));
            if (result != null)
            {
                ExpandDeliveries(new List<IDeliveryDto> { result }, deliveryExpandMode, deliveryDetailExpandMode, trackingExpandMode, certificateExpandMode, orderExpandMode, orderDetailExpandMode, stockArticleExpandMode, cpyId);
            }
            return result;
        }

        public IDeliveryDto SaveDelivery(DeliveryDto delivery,
            bool isImportProcess,
            byte[] transactionToken = null, bool canCloseOrder = true)
        {
            // The null check runs before any transaction scope is opened.
            if (delivery == null) throw new ArgumentNullException("delivery");

            IDeliveryDto result = null;

            // The scope is built from transactionToken. The same token is passed on to the export
            // and to CreateDelivery.
            using (var tr = GetTransactionScope(transactionToken))
            {
                IDeliveryDto resultTemp = null;

                // These expand modes reach only CreateDelivery. By default they ask for order
                // details and invoice details, plus per-detail tracking, certificate and article
                // data.
                var orderExpandMode = OrderExpandMode.Simple | OrderExpandMode.Details | OrderExpandMode.InvoiceDetail;
                var orderDetailExpandMode = OrderDetailExpandMode.Simple | OrderDetailExpandMode.Tracking | OrderDetailExpandMode.Certificate | OrderDetailExpandMode.Article;

                var PniIntegrationEnabled = IsPniIntegrationEnabled(delivery.CompanyId);

                // With PNI integration enabled, both modes drop to Simple alone before either
                // branch runs.
                if (PniIntegrationEnabled)
                {
                    orderExpandMode = OrderExpandMode.Simple;
                    orderDetailExpandMode = OrderDetailExpandMode.Simple;
                }
                

                // A positive Id marks an existing delivery to update. An Id of zero or below goes
                // to creation.
                if (delivery.Id > 0)
                {
                    resultTemp = UpdateDelivery(delivery, isImportProcess);
                    if (PniIntegrationEnabled)
                    {
                        // Export happens only on the update path, and only when the returned
                        // delivery has a positive Id. The create branch does not export here.
                        if (resultTemp.Id > 0)
                        {
                            exportDataService.Value.ExportDelivery(GetExportParamDto(delivery.CompanyId), resultTemp, transactionToken);
                        }
                    }
                    
                }
                else
                {
                    resultTemp = CreateDelivery(delivery, isImportProcess, orderExpandMode, orderDetailExpandMode, transactionToken, canCloseOrder);
                }
                // Complete is reached only after the chosen branch returns. If any earlier step
                // throws, the scope is disposed without it.
                tr.Complete();
                result = resultTemp;
            }
            return result;
        }

        public string GetDeliveryAutoNumber(int cpyId, DateTime deliveryDate)
        {
            return deliveryRepository.GetDeliveryAutoNumber(cpyId, deliveryDate);
        }

        public List<IDeliveryDetailDto> GetDeliveryDetailByOrderId(int ordId)
        {
            var list = deliveryRepository.GetDeliveryDetailByOrderId(ordId);
            // A null list from the repository is passed on as null rather than as an empty list.
            // Otherwise each detail is mapped one to one.
            if (list == null) return null;

            return list.Select(x => DeliveryMapper.ToDto.DeliveryDetail(x)).ToList<IDeliveryDetailDto>();
        }

        public void ReleaseDeliveryDetailProject(int nestingId)
        {
            deliveryRepository.ReleaseDeliveryDetailProject(nestingId);
        }
    }
}
