/*
 * Forwards stock imports of orders, deliveries and stock inputs to the backend, each in a
 * single-item form and a list form. Every method passes a lambda to the base class's Get, which
 * supplies the HttpClient. The lambda builds an ImportDataApiClient on that client and returns its
 * result, and any exception is rethrown to the caller. List variants copy the returned collection
 * into a List of the DTO interface, and a null response stays null. Delivery imports also take a
 * canCloseOrder flag that defaults to true.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Jalvavel.Processes.Base.BackendApi
{
    class BackendApiCallerImportData : BackendApiCaller
    {
        public BackendApiCallerImportData(IContext context, ContributorRole contributorRole = ContributorRole.Employee) : base(context, contributorRole) { }

        public List<IOrderDto> ImportStockOrders(List<OrderMaterialEnquiry> orderMaterialEnquiryList)
        {
            return Get(httpClient =>
            {
                try
                {
                    var orderDtoList = new ImportDataApiClient(httpClient).ImportStockOrders(orderMaterialEnquiryList);
                    // ToList<IOrderDto> upcasts each returned order to the interface type. A null
                    // response passes through as null instead of becoming an empty list, so
                    // callers must check for null.
                    return orderDtoList != null ? orderDtoList.ToList<IOrderDto>() : null;
                }
                catch (Exception e)
                {
                    throw e;
                }
            });
        }

        public IOrderDto ImportStockOrder(OrderMaterialEnquiry orderMaterialEnquiry)
        {
            return Get(httpClient =>
            {
                try
                {
                    return new ImportDataApiClient(httpClient).ImportStockOrder(orderMaterialEnquiry);
                }
                catch (Exception e)
                {
                    throw e;
                }
            });
        }

        /// <summary>
        /// canCloseOrder defaults to true when the caller omits it and is forwarded unchanged with
        /// every delivery in the list.
        /// </summary>
        public List<IDeliveryDto> ImportStockDeliveries(List<DeliveryStockMaterial> deliveryStockMaterialList
            , bool canCloseOrder = true
            )
        {
            return Get(httpClient =>
            {
                try
                {
                    // The API client takes the flag first and the data second, the reverse of this
                    // method's parameter order.
                    var deliveryList = new ImportDataApiClient(httpClient).ImportStockDeliveries(canCloseOrder, deliveryStockMaterialList);
                    return deliveryList != null ? deliveryList.ToList<IDeliveryDto>() : null;
                }
                catch (Exception e)
                {
                    throw e;
                }
            });
        }

        public IDeliveryDto ImportStockDelivery(DeliveryStockMaterial deliveryStockMaterial
            , bool canCloseOrder = true
            )
        {
            return Get(httpClient =>
            {
                try
                {
                    // The single delivery is returned as the client gives it, with no conversion
                    // or null handling.
                    var delivery = new ImportDataApiClient(httpClient).ImportStockDelivery(canCloseOrder, deliveryStockMaterial);
                    return delivery;
                }
                catch (Exception e)
                {
                    throw e;
                }
            });
        }

        public List<IStockMovementDto> ImportStockInputs(List<InputStockMaterial> dataMovInp)
		{
            return Get(httpClient =>
            {
                try
                {
                    var stockMovementDtoList = new ImportDataApiClient(httpClient).ImportStockInputs(dataMovInp);
                    // As with orders, a null response stays null, and otherwise each movement is
                    // exposed as IStockMovementDto.
                    return stockMovementDtoList != null ? stockMovementDtoList.ToList<IStockMovementDto>() : null;
                }
                catch (Exception e)
                {
                    throw e;
                }
            });
		}

        public IStockMovementDto ImportStockInput(InputStockMaterial dataMovInp)
        {
            return Get(httpClient =>
            {
                try
                {
                    // The single stock input is returned directly as IStockMovementDto, null
                    // included.
                    var dto = new ImportDataApiClient(httpClient).ImportStockInput(dataMovInp);
                    return dto != null ? dto : null;
                }
                catch (Exception e)
                {
                    throw e;
                }
            });
        }
    }
}
