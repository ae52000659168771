/*
 * Turns purchase requests, orders, stock movements, deliveries and inventory movements into
 * exchange messages and sends each one either to a file or by HTTP post. Each public Export or
 * Delete method first checks its arguments and returns true early when the matching URL setting is
 * empty. It then builds the message through a BuildStockExchangeData* helper, serializes it with
 * Object2StreamData, hands it to CallExternalEntryPoint and logs the web call with
 * CreateWebDataFeedback. The builders fill an ExportStockAuxData through the Check* helpers and
 * resolve it with one repository call per header or line. CreateWebDataFeedback reads the caller
 * service's last status, so it must directly follow the call it logs.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.ProjectManager;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Base;
using ZalneBex.Enums.LinkWebData;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Xml;
using System.Xml.Serialization;
using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;

namespace Jalvavel.Logic.Services.Base
{
    /// <summary>
    /// Builds stock exchange messages from domain DTOs and sends each one either as a file or by
    /// HTTP post, logging web calls. Collaborators are Lazy so a service is only created when an
    /// export path needs it.
    /// </summary>
    internal class ExportDataService : ServiceBase, IExportDataService
    {
        /// <summary>
        /// Turns an ExportStockAuxData, filled with ids or names by the Check* helpers, into the
        /// descriptions the builders copy into messages (project, supplier, unit, storage,
        /// warehouse, employee, country). Every builder goes through GetAuxData at least once.
        /// </summary>
        private IExportDataRepository exportDataRepository;
        /// <summary>
        /// The Lazy wrappers are read through .Value only at the point of use, so each collaborator
        /// is created on its first use. Some of them, such as userService and
        /// projectManagerService, are read only by the lookup helpers at the end of the class.
        /// </summary>
        private Lazy<IStockMovementService> stockMovementService;
        private Lazy<IOrderService> orderService;
        private Lazy<IDeliveryService> deliveryService;
        /// <summary>
        /// Used by both CallExternalEntryPointWeb and CreateWebDataFeedback. It keeps the status of
        /// its last call between them, and the base data and caller ids it hands out are released
        /// in CallExternalEntryPointWeb's finally block.
        /// </summary>
        private Lazy<IEntryPointCallerService> entryPointCallerService;
        /// <summary>
        /// Both stores the log records written by CreateWebDataFeedback and answers whether an
        /// action already ran for an id. ExportOrder uses the second role to choose between ADD and
        /// UPD.
        /// </summary>
        private Lazy<ILinkWebDataService> linkWebDataService;
        private Lazy<IBaseInfoService> baseInfoService;
        private Lazy<IStockManagementService> stockManagementService;
        private Lazy<IProjectManagerService> projectManagerService;
        private Lazy<IUserService> userService;
        private Lazy<ITrackingService> trackingService;

        /// <summary>
        /// Only stores the dependencies. No Lazy value is forced here, so creating the service does
        /// not create any collaborator.
        /// </summary>
        public ExportDataService(IExportDataRepository exportDataRepository,
              Lazy<IEntryPointCallerService> entryPointCallerService,
              Lazy<ILinkWebDataService> linkWebDataService,
              Lazy<IStockMovementService> stockMovementService,
              Lazy<IOrderService> orderService,
              Lazy<IDeliveryService> deliveryService,
              Lazy<IBaseInfoService> baseInfoService,
              Lazy<IStockManagementService> stockManagementService,
              Lazy<IProjectManagerService> projectManagerService,
              Lazy<IUserService> userService,
              Lazy<ITrackingService> trackingService)
        {
            this.exportDataRepository = exportDataRepository;
            this.entryPointCallerService = entryPointCallerService;
            this.linkWebDataService = linkWebDataService;
            this.stockMovementService = stockMovementService;
            this.orderService = orderService;
            this.deliveryService = deliveryService;
            this.baseInfoService = baseInfoService;
            this.stockManagementService = stockManagementService;
            this.projectManagerService = projectManagerService;
            this.userService = userService;
            this.trackingService = trackingService;
        }

        #region Public Method(s)

        /// <summary>
        /// Sends one purchase request with all its detail lines as ADD to UrlPurchReq. Every path
        /// that returns gives true. A web call that fails inside CallExternalEntryPointWeb still
        /// returns true, and its outcome is visible only in the log record. Other failures surface
        /// as exceptions.
        /// </summary>
        public bool ExportPurchaseRequest(IStockJsonExportParamDto exportParamDto, IPurchaseRequestDto purchaseRequestDto)
        {
            // Both arguments are checked before the URL, so a null argument throws even when this
            // export is switched off.
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (purchaseRequestDto == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequestDto));
            }
            // An empty target URL turns the export off for this record type, and the method
            // reports success without building anything.
            if (string.IsNullOrEmpty(exportParamDto.UrlPurchReq))
            {
                return true;
            }
            string streamData = null;
            string filePrefix = null;
            PurchaseMaterialEnquiry exportItem;
            try
            {
                // The purchase request builder does not set ActionType, so it is assigned here
                // after the builder returns and before serialization.
                exportItem = BuildStockExchangeData(exportParamDto, purchaseRequestDto);
                exportItem.ActionType = "ADD";
                // The prefix is the action's config string, an underscore and the request number.
                // Only the file branch of CallExternalEntryPoint uses it, as the start of the file
                // name. The web branch ignores it.
                filePrefix = string.Format("{0}_{1}", LinkWDataAction.PurReqEx.ConfigString(), purchaseRequestDto.Number);
                streamData = Object2StreamData(exportItem, exportParamDto.FormatXml);
            }
            catch
            {
                // Any exception from building or serializing is replaced by an
                // ArgumentNullException that carries the request parameter's name. The original
                // exception is not attached as an inner exception.
                throw new ArgumentNullException(nameof(purchaseRequestDto));
            }
            if (streamData != null)
            {
                // The three tuple items are passed on in order as response, status code and call
                // data. The request id becomes the log record's ActionId, with action type Update.
                var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlPurchReq, streamData, filePrefix);
                CreateWebDataFeedback(exportParamDto, streamData, result.Item1, result.Item2, result.Item3, LinkWDataAction.PurReqEx, LinkWDataActionType.Update, purchaseRequestDto.Id);
            }
            return true;
        }

        /// <summary>
        /// Sends only the purchase request header, without lines, as DEL to the same UrlPurchReq
        /// endpoint that the export uses. Its log record takes the default action type and an
        /// ActionId of 0, so the record is not tied to the request id.
        /// </summary>
        public bool DeletePurchaseRequest(IStockJsonExportParamDto exportParamDto, IPurchaseRequestDto purchaseRequestDto)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (purchaseRequestDto == null)
            {
                throw new ArgumentNullException(nameof(purchaseRequestDto));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlPurchReq))
            {
                return true;
            }
            string streamData = null;
            string filePrefix = null;
            PurchaseMaterialEnquiry exportItem;
            try
            {
                // OnlyHeader set to true skips the detail loop and the unit lookup, so no lines
                // are added to Items.
                exportItem = BuildStockExchangeData(exportParamDto, purchaseRequestDto, true);
                exportItem.ActionType = "DEL";
                filePrefix = string.Format("{0}_{1}", LinkWDataAction.PurReqEx.ConfigString(), purchaseRequestDto.Number);
                streamData = Object2StreamData(exportItem, exportParamDto.FormatXml);
            }
            catch
            {
                throw new ArgumentNullException(nameof(purchaseRequestDto));
            }
            if (streamData != null)
            {
                var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlPurchReq, streamData, filePrefix);
                CreateWebDataFeedback(exportParamDto, streamData, result.Item1, result.Item2, result.Item3, LinkWDataAction.PurReqEx);
            }
            return true;
        }

        /// <summary>
        /// Sends one order with its lines to UrlOrder. It uses the log history for this order id to
        /// pick ADD for the first export and UPD for later ones.
        /// </summary>
        public bool ExportOrder(IStockJsonExportParamDto exportParamDto, IOrderDto orderDto)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (orderDto == null)
            {
                throw new ArgumentNullException(nameof(orderDto));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlOrder))
            {
                return true;
            }
            string streamData = null;
            string filePrefix = null;
            OrderMaterialEnquiry exportItem;
            try
            {
                exportItem = BuildStockExchangeData(exportParamDto, orderDto);
                // The order is sent as "UPD" once an order export was already logged for this id,
                // and as "ADD" otherwise. This overrides the "UPD" default set by the builder.
                exportItem.ActionType = linkWebDataService.Value.ActionHasBeenExecuted(LinkWDataAction.Order, orderDto.Id) ? "UPD" : "ADD";
                streamData = Object2StreamData(exportItem, exportParamDto.FormatXml);
                filePrefix = string.Format("{0}_{1}", LinkWDataAction.Order.ConfigString(), orderDto.Number);
            }
            catch
            {
                throw new ArgumentNullException(nameof(orderDto));
            }
            if (streamData != null)
            {
                var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlOrder, streamData, filePrefix);
                // The log record carries the order id as ActionId, which is the same id passed to
                // ActionHasBeenExecuted above.
                CreateWebDataFeedback(exportParamDto, streamData, result.Item1, result.Item2, result.Item3, LinkWDataAction.Order, LinkWDataActionType.Update, orderDto.Id);
            }
            return true;
        }

        /// <summary>
        /// Sends only the order header as DEL to UrlOrder, with no detail lines. The log record
        /// uses the default action type and ActionId 0.
        /// </summary>
        public bool DeleteOrder(IStockJsonExportParamDto exportParamDto, IOrderDto orderDto)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (orderDto == null)
            {
                throw new ArgumentNullException(nameof(orderDto));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlOrder))
            {
                return true;
            }
            string streamData = null;
            string filePrefix = null;
            OrderMaterialEnquiry exportItem;
            try
            {
                // OnlyHeader skips every detail line. The header still gets its project, supplier,
                // dates and status employee.
                exportItem = BuildStockExchangeData(exportParamDto, orderDto, true);
                exportItem.ActionType = "DEL";
                filePrefix = string.Format("{0}_{1}", LinkWDataAction.Order.ConfigString(), orderDto.Number);
                streamData = Object2StreamData(exportItem, exportParamDto.FormatXml);
            }
            catch
            {
                throw new ArgumentNullException(nameof(orderDto));
            }
            if (streamData != null)
            {
                var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlOrder, streamData, filePrefix);
                CreateWebDataFeedback(exportParamDto, streamData, result.Item1, result.Item2, result.Item3, LinkWDataAction.Delivery);
            }
            return true;
        }

        /// <summary>
        /// Reloads a single movement by id, builds an input stock message as ADD and sends it to
        /// UrlReceipt. If the reload returns null, nothing is built, sent or logged, and the method
        /// still returns true. If the reload is empty, reloadedMov is null, the builder throws, and
        /// the catch turns that into an ArgumentNullException.
        /// </summary>
        public bool ExportStockInputMovement(IStockJsonExportParamDto exportParamDto, IStockMovementDto movDto)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (movDto == null)
            {
                throw new ArgumentNullException(nameof(movDto));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlReceipt))
            {
                return true;
            }
            string streamData = null;
            string filePrefix = null;
            InputStockMaterial exportItem;
            try
            {
                // The movement is reloaded by id so the export uses the stored values rather than
                // the caller's copy.
                var tmpMov = stockMovementService.Value.GetStockMovements(new HashSet<int>() { movDto.Id });
                if (tmpMov != null)
                {
                    var reloadedMov = tmpMov.FirstOrDefault();
                    exportItem = BuildStockExchangeDataInp(exportParamDto, reloadedMov);
                    exportItem.ActionType = "ADD";
                    streamData = Object2StreamData(exportItem, exportParamDto.FormatXml);
                    // The prefix uses the reloaded movement's id, which is the same id that was
                    // requested.
                    filePrefix = string.Format("{0}_{1}", LinkWDataAction.Receipt.ConfigString(), reloadedMov.Id);
                }
            }
            catch
            {
                throw new ArgumentNullException(nameof(movDto));
            }
            if (streamData != null)
            {
                var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlReceipt, streamData, filePrefix);
                // The log record uses the caller's movement id, which equals the reloaded one
                // because the reload was done by that id.
                CreateWebDataFeedback(exportParamDto, streamData, result.Item1, result.Item2, result.Item3, LinkWDataAction.Receipt, LinkWDataActionType.Update, movDto.Id);
            }
            return true;
        }

        /// <summary>
        /// Follows the same flow as the input export but builds an OutputStockMaterial and sends it
        /// to UrlIssue. A null reload again leads to no send and a result of true.
        /// </summary>
        public bool ExportStockOutputMovement(IStockJsonExportParamDto exportParamDto, IStockMovementDto movDto)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (movDto == null)
            {
                throw new ArgumentNullException(nameof(movDto));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlIssue))
            {
                return true;
            }
            string streamData = null;
            string filePrefix = null;
            OutputStockMaterial exportItem;
            try
            {
                var tmpMov = stockMovementService.Value.GetStockMovements(new HashSet<int>() { movDto.Id });
                if (tmpMov != null)
                {
                    var reloadedMov = tmpMov.FirstOrDefault();
                    // Project allocations are copied from the caller's DTO onto the reloaded
                    // movement, and BuildStockExchangeDataOut turns them into ProjectOutput lines.
                    reloadedMov.Projects = movDto.Projects;
                    exportItem = BuildStockExchangeDataOut(exportParamDto, reloadedMov);
                    exportItem.ActionType = "ADD";
                    filePrefix = string.Format("{0}_{1}", LinkWDataAction.Issue.ConfigString(), reloadedMov.Id);
                    streamData = Object2StreamData(exportItem, exportParamDto.FormatXml);
                }
            }
            catch
            {
                throw new ArgumentNullException(nameof(movDto));
            }
            if (streamData != null)
            {
                var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlIssue, streamData, filePrefix);
                CreateWebDataFeedback(exportParamDto, streamData, result.Item1, result.Item2, result.Item3, LinkWDataAction.Issue, LinkWDataActionType.Update, movDto.Id);
            }
            return true;
        }

        /// <summary>
        /// Combines an input and an output movement into one InternalMovement message for
        /// UrlInternalMov. Each side is reloaded and built in its own try block, so the
        /// ArgumentNullException names the parameter of the side that failed.
        /// </summary>
        public bool ExportStockInternalMovement(IStockJsonExportParamDto exportParamDto, IStockMovementDto movDtoInp, IStockMovementDto movDtoOut)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (movDtoInp == null)
            {
                throw new ArgumentNullException(nameof(movDtoInp));
            }
            if (movDtoOut == null)
            {
                throw new ArgumentNullException(nameof(movDtoOut));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlInternalMov))
            {
                return true;
            }
            // Created up front so both try blocks can fill it. A side whose reload returns null
            // stays unset, and that blocks the send below.
            var internalMovStockExchangeData = new InternalMovement();

            IStockMovementDto reloadedMovInp;
            try
            {
                var tmpMov = stockMovementService.Value.GetStockMovements(new HashSet<int>() { movDtoInp.Id });
                if (tmpMov != null)
                {
                    reloadedMovInp = tmpMov.FirstOrDefault();
                    internalMovStockExchangeData.InputItem = BuildStockExchangeDataInp(exportParamDto, reloadedMovInp);
                    internalMovStockExchangeData.InputItem.ActionType = "ADD";
                }
            }
            catch
            {
                throw new ArgumentNullException(nameof(movDtoInp));
            }

            IStockMovementDto reloadedMovOut;
            try
            {
                var tmpMov = stockMovementService.Value.GetStockMovements(new HashSet<int>() { movDtoOut.Id });
                if (tmpMov != null)
                {
                    reloadedMovOut = tmpMov.FirstOrDefault();
                    // Same as for single output movements: the allocations come from the caller's
                    // DTO, not from the reload.
                    reloadedMovOut.Projects = movDtoOut.Projects;
                    internalMovStockExchangeData.OutputItem = BuildStockExchangeDataOut(exportParamDto, reloadedMovOut);
                    internalMovStockExchangeData.OutputItem.ActionType = "ADD";
                }
            }
            catch
            {
                throw new ArgumentNullException(nameof(movDtoOut));
            }

            string filePrefix = null;
            // The internal movement is sent only when both the input and the output side were
            // built. The file prefix and log entry use the input movement's id.
            if (internalMovStockExchangeData.InputItem != null
                && internalMovStockExchangeData.OutputItem != null)
            {
                // Both sides are serialized together as one object. Each side keeps the ActionType
                // ADD set when it was built.
                var xData = Object2StreamData(internalMovStockExchangeData, exportParamDto.FormatXml);
                filePrefix = string.Format("{0}_{1}", LinkWDataAction.InternalMov.ConfigString(), movDtoInp.Id);
                var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlInternalMov, xData, filePrefix);
                CreateWebDataFeedback(exportParamDto, xData, result.Item1, result.Item2, result.Item3, LinkWDataAction.InternalMov, LinkWDataActionType.Update, movDtoInp.Id);
            }
            // True is returned even when a side was missing and nothing was sent or logged.
            return true;
        }

        /// <summary>
        /// Sends one delivery to UrlDelivery. Its lines are built from all of its details, with no
        /// certificate filter, and the work runs inside the transaction scope obtained from the
        /// optional token.
        /// </summary>
        public bool ExportDelivery(IStockJsonExportParamDto exportParamDto, IDeliveryDto deliveryDto, byte[] transactionToken = null)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (deliveryDto == null)
            {
                throw new ArgumentNullException(nameof(deliveryDto));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlDelivery))
            {
                return true;
            }
            // The export and its log write run inside the transaction scope from the token, so the
            // log record commits only when Complete is reached.
            using (TransactionScope ts = GetTransactionScope(transactionToken))
            {
                string streamData = null;
                string filePrefix = null;
                try
                {
                    var exportItem = BuildStockExchangeData(exportParamDto, deliveryDto);
                    // "DAS" replaces the "VFD" set by the builder on both the header and every
                    // line.
                    exportItem.ActionType = "DAS";
                    // Each line is a DeliveryStockMaterialElement whose InputItem carries its own
                    // ActionType. Changing only the header would leave the lines on VFD.
                    foreach (var eI in exportItem.Items)
                    {
                        eI.InputItem.ActionType = "DAS";
                    }
                    filePrefix = string.Format("{0}_{1}", LinkWDataAction.Delivery.ConfigString(), deliveryDto.Number);
                    // The prefix uses the delivery number, and the log record below uses the
                    // delivery id.
                    streamData = Object2StreamData(exportItem, exportParamDto.FormatXml);
                }
                catch
                {
                    throw new ArgumentNullException(nameof(deliveryDto));
                }
                if (streamData != null)
                {
                    var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlDelivery, streamData, filePrefix);
                    CreateWebDataFeedback(exportParamDto, streamData, result.Item1, result.Item2, result.Item3, LinkWDataAction.Delivery, LinkWDataActionType.Update, deliveryDto.Id);
                }
                // If an exception leaves the block before this line, the scope is disposed without
                // Complete, and TransactionScope then rolls back the work done inside it.
                ts.Complete();
            }
            return true;
        }

        /// <summary>
        /// Sends every delivery of every order linked to a certificate's trackings, one message per
        /// delivery. Each delivery's lines are limited to the details those trackings point at. A
        /// certificate whose Trackings list is null is rejected in the same way as a null
        /// certificate.
        /// </summary>
        public bool ExportDelivery(IStockJsonExportParamDto exportParamDto, ICertificateDto certDto, byte[] transactionToken = null)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (certDto == null || certDto.Trackings == null)
            {
                throw new ArgumentNullException(nameof(certDto));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlDelivery))
            {
                return true;
            }
            // Collects the certificate's tracking ids. The HashSet drops duplicates before they
            // are turned into the array for GetOrders.
            var trackindIds = new HashSet<int>();
            foreach (var trk in certDto.Trackings)
            {
                trackindIds.Add(trk.Id);
            }
            using (TransactionScope ts = GetTransactionScope(transactionToken))
            {
                // Orders are looked up from the certificate's tracking ids. Each delivery of each
                // order is built against the certificate and sent as its own message.
                var iOrder = orderService.Value.GetOrders(trackindIds.ToArray(), OrderStatusFilter.None, OrderExpandMode.None, OrderDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
                foreach (var order in iOrder)
                {
                    // Deliveries are fetched one order at a time. Each delivery is then built with
                    // the certificate so that only lines backed by its trackings remain.
                    var iDelivery = deliveryService.Value.GetDeliveryByOrderIds(new HashSet<int> { order.Id }, DeliveryExpandMode.None, DeliveryDetailExpandMode.None, TrackingExpandMode.None, CertificateExpandMode.None, OrderExpandMode.None, OrderDetailExpandMode.None, StockArticleExpandMode.None, null);
                    foreach (var delivery in iDelivery)
                    {
                        string streamData = null;
                        string filePrefix = null;
                        try
                        {
                            var exportItem = BuildStockExchangeData(exportParamDto, delivery, certDto);
                            exportItem.ActionType = "DAS";
                            // A delivery with no lines for this certificate is skipped, so no file
                            // and no log record are made for it.
                            if (exportItem.Items.Count == 0)
                            {
                                continue;
                            }
                            foreach (var eI in exportItem.Items)
                            {
                                eI.InputItem.ActionType = "DAS";
                            }
                            filePrefix = string.Format("{0}_{1}", LinkWDataAction.Delivery.ConfigString(), delivery.Number);
                            streamData = Object2StreamData(exportItem, exportParamDto.FormatXml);
                        }
                        catch
                        {
                            // Here the exception names the loop variable delivery, not a method
                            // parameter.
                            throw new ArgumentNullException(nameof(delivery));
                        }
                        if (streamData != null)
                        {
                            var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlDelivery, streamData, filePrefix);
                            CreateWebDataFeedback(exportParamDto, streamData, result.Item1, result.Item2, result.Item3, LinkWDataAction.Delivery, LinkWDataActionType.Update, delivery.Id);
                        }
                    }
                }
                // Complete runs only after every delivery of every order has been sent and logged.
                // Any exception before it leaves the whole scope uncompleted.
                ts.Complete();
            }
            return true;
        }

        /// <summary>
        /// Groups inventory movements by hour, builds one InventoryMaterial message per group and
        /// sends each group to UrlInventory. An empty list builds nothing and still returns true.
        /// </summary>
        public bool ExportInventory(IStockJsonExportParamDto exportParamDto, List<IStockMovementDto> bradavanDto)
        {
            if (exportParamDto == null)
            {
                throw new ArgumentNullException(nameof(exportParamDto));
            }
            if (bradavanDto == null)
            {
                throw new ArgumentNullException(nameof(bradavanDto));
            }
            if (string.IsNullOrEmpty(exportParamDto.UrlInventory))
            {
                return true;
            }
            // Movements are grouped per day and hour using the "ddMMyyyyHH" key. Movements at
            // 14:05 and 14:55 on the same day share one message, while 14:55 and 15:05 go into
            // two.
            var uniqueLogDates = new HashSet<string>();
            // Each tuple pairs a serialized message with the id of the first movement in its
            // group.
            var bradavanExportItems = new List<ValueTuple<string, int>>();
            foreach (var act in bradavanDto)
            {
                uniqueLogDates.Add(act.MvtDateTime.ToString("ddMMyyyyHH"));
            }
            try
            {
                foreach (string strDate in uniqueLogDates)
                {
                    // Every key was produced from this same list, so each group found here holds
                    // at least one movement. FindAll rescans the whole list for each key.
                    List<IStockMovementDto> dataByDate = bradavanDto.FindAll(o => o.MvtDateTime.ToString("ddMMyyyyHH") == strDate);
                    if (dataByDate != null && dataByDate.Count > 0)
                    {
                        // Each hour group becomes one serialized message. The id of the group's
                        // first movement is kept only to name the output file.
                        bradavanExportItems.Add(new ValueTuple<string, int>(Object2StreamData(BuildStockExchangeData(exportParamDto, dataByDate), exportParamDto.FormatXml), dataByDate.First().Id));
                    }
                }
            }
            catch
            {
                throw new ArgumentNullException(nameof(bradavanDto));
            }
            // All groups are built and serialized before any is sent, so a build failure in one
            // group means no group is sent at all.
            if (bradavanExportItems.Count > 0)
            {
                foreach (var act in bradavanExportItems)
                {
                    string filePrefix = string.Format("{0}_{1}", LinkWDataAction.Inventory.ConfigString(), act.Item2);
                    var result = CallExternalEntryPoint(exportParamDto, exportParamDto.UrlInventory, act.Item1, filePrefix);
                    // Inventory log records keep the default action type and ActionId 0, so no
                    // record is linked to a specific movement.
                    CreateWebDataFeedback(exportParamDto, act.Item1, result.Item1, result.Item2, result.Item3, LinkWDataAction.Inventory);
                }
            }
            return true;
        }
        #endregion Public Method(s)

        #region Private Method(s)
        /// <summary>
        /// Writes one log record for a web export. It holds what was sent, the response, the status
        /// code and the serialized call data, tagged with the link id, action, action type and
        /// record id. acttionId defaults to 0 for callers that pass no record id.
        /// </summary>
        private void CreateWebDataFeedback(IStockJsonExportParamDto exportParamDto,
               string dataSend, string dataResponse, int responseCode, string callParam, LinkWDataAction action, LinkWDataActionType actionType = LinkWDataActionType.Update, int acttionId = 0)
        {
            // Log records are written only for web calls.
            if (exportParamDto.UseFile)
            {
                return;
            }
            // The fields come straight from the arguments and from the tuple returned by
            // CallExternalEntryPoint. An empty web result (null, 0, null) therefore gives a record
            // with no response and status code 0.
            var linkWebData = new LinkWebDataDto();
            linkWebData.LnkId = exportParamDto.LnkId;
            linkWebData.Action = action;
            linkWebData.ActionId = acttionId;
            linkWebData.Type = actionType;
            linkWebData.Send = dataSend;
            linkWebData.ResponseStatus = responseCode;
            linkWebData.UrlData = callParam;
            // A missing call description means the web call never reached the post, and the log
            // record is marked read-only in that case.
            linkWebData.ReadOnly = string.IsNullOrEmpty(callParam);
            linkWebData.Response = dataResponse;
            // The status is read from the caller service's last call. This must happen right after
            // the call it describes, before any other request through the same service.
            linkWebData.Status = entryPointCallerService.Value.GetIfLastStatusCodeIsValid();
            linkWebDataService.Value.SaveWebData(linkWebData);
        }

        /// <summary>
        /// In XML mode the text is written through a UTF-8 XmlWriter into memory and decoded back
        /// to a string. JSON mode uses the enum converter and the custom contract resolver, with
        /// indented output.
        /// </summary>
        private string Object2StreamData(object dataInp, bool isXml = false)
        {
            if (isXml)
            {
                // XmlSerializer is built for the runtime type, so the element layout follows the
                // concrete message class and not the declared object parameter.
                Type t = dataInp.GetType();
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    Encoding = Encoding.UTF8
                };
                XmlSerializer xmlSerializer = new XmlSerializer(t);
                // The XML is written to a byte stream rather than straight to a string, so the
                // writer uses the UTF-8 encoding from the settings for the document.
                using (MemoryStream ms = new MemoryStream())
                {
                    using (XmlWriter xw = XmlWriter.Create(ms, settings))
                    {
                        xmlSerializer.Serialize(xw, dataInp);
                        return Encoding.UTF8.GetString(ms.ToArray());
                    }
                }
            }
            // The Formatting set on the settings is also passed directly to SerializeObject. Both
            // give indented output.
            var jsonSettings = new JsonSerializerSettings();
            jsonSettings.Converters.Add(new EnumTypeConverter());
            jsonSettings.ContractResolver = new ConverterContractResolver();
            jsonSettings.Formatting = Newtonsoft.Json.Formatting.Indented;
            return JsonConvert.SerializeObject(dataInp, Newtonsoft.Json.Formatting.Indented, jsonSettings);
        }

        /// <summary>
        /// Chooses between writing the message to disk and posting it, based on UseFile. File mode
        /// writes under FilePath, in a sub-folder named after the target URL, and never calls the
        /// web caller service.
        /// </summary>
        private ValueTuple<string, int, string> CallExternalEntryPoint(IStockJsonExportParamDto exportParamDto,
               string urlToCall, string streamData, string filePrefix)
        {
            if (exportParamDto.UseFile)
            {
                // Colons are replaced because they are not allowed in Windows path segments. This
                // applies to both the prefix and the URL, which is used here as a sub-folder name.
                filePrefix = filePrefix.Replace(":", "_");
                urlToCall = urlToCall.Replace(":", "_");
                // The extension follows FormatXml, the same flag Object2StreamData was called
                // with, so the file name matches the content format.
                string ext = exportParamDto.FormatXml ? ".xml" : ".json";
                // The timestamp uses "ddMMyyhhmmss". hh is the 12-hour clock, so two exports with
                // the same prefix and URL in the same second, or twelve hours apart to the second,
                // get the same file name, and the later one overwrites the earlier.
                string fileName = Path.Combine(exportParamDto.FilePath, urlToCall, filePrefix + "_" + DateTime.Now.ToString("ddMMyyhhmmss") + ext);
                // The folder is the same one that fileName was combined with above, without the
                // file part, so it can be created before the write.
                string folderPath = Path.Combine(exportParamDto.FilePath, urlToCall);
                try
                {
                    // CreateDirectory also creates any missing parent folders, so FilePath itself
                    // does not have to exist beforehand.
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }
                    // WriteAllText without an encoding argument writes UTF-8 without a byte order
                    // mark.
                    File.WriteAllText(fileName, streamData);
                }
                catch
                {
                    // File mode always returns an empty result, whether the write worked or not.
                    // CreateWebDataFeedback also returns early in file mode, so nothing is logged
                    // for files.
                    return new ValueTuple<string, int, string>(null, 0, null);
                }
                return new ValueTuple<string, int, string>(null, 0, null);
            }
            else
            {
                return CallExternalEntryPointWeb(exportParamDto, urlToCall, streamData);
            }
        }

        /// <summary>
        /// Posts one message through the entry point caller service in a fixed order. It creates
        /// base data with the address and credentials, then a caller with Basic authentication,
        /// then posts to urlToCall, and finally reads the status and call details. Base data and a
        /// caller are created fresh for each message.
        /// </summary>
        private ValueTuple<string, int, string> CallExternalEntryPointWeb(IStockJsonExportParamDto exportParamDto,
               string urlToCall, string streamData)
        {
            // The result tuple is (response body, HTTP status code, serialized call data). Any
            // failure before the post leaves (null, 0, null).
            ValueTuple<string, int, string> result = new ValueTuple<string, int, string>(null, 0, null);
            int baseId = 0;
            int callerId = 0;
            try
            {
                // A create call that returns 0 or less counts as failure. It stops the chain and
                // leaves the empty result.
                baseId = entryPointCallerService.Value.CreateBaseData("", 0, exportParamDto.HttpAddress, false,
                       exportParamDto.UserName, exportParamDto.Pwd);
                if (baseId > 0)
                {
                    callerId = entryPointCallerService.Value.CreateEntryPointCaller(baseId, false,
                           ZalneBex.Enums.EntryPointCaller.AuthMethod.Basic);
                    if (callerId > 0)
                    {
                        var response = entryPointCallerService.Value.HttpPost(callerId, urlToCall, streamData,
                                             ZalneBex.Enums.EntryPointCaller.MediaType.JSON);
                        // The status is read right after the post, before any other request on the
                        // service, so it belongs to this post.
                        var statusCode = entryPointCallerService.Value.GetLastStatusCode();
                        var callData = entryPointCallerService.Value.GetEntryPointCallerResultData(callerId);
                        // The raw request and response bodies are cleared from the call data
                        // before it is serialized. The sent text and the response are already
                        // stored separately in the log record.
                        callData.FromBodyParameter.RawData = null;
                        callData.FromBodyParameter.MediaType = ZalneBex.Enums.EntryPointCaller.MediaType.UNKNOWN;
                        callData.Response.RawData = null;
                        callData.Response.MediaType = ZalneBex.Enums.EntryPointCaller.MediaType.UNKNOWN;
                        // The call data is always serialized as JSON, because false is passed,
                        // whatever FormatXml is set to.
                        result = new ValueTuple<string, int, string>(response, statusCode, Object2StreamData(callData, false));
                    }
                    else
                    {
                        result = new ValueTuple<string, int, string>(null, 0, null);
                    }
                }
                else
                {
                    result = new ValueTuple<string, int, string>(null, 0, null);
                }
            }
            catch
            {
                // Any exception in the chain is swallowed. The caller then logs an empty result
                // instead of seeing the error.
                result = new ValueTuple<string, int, string>(null, 0, null);
            }
            finally
            {
                // The caller and base data are released in finally, so they are freed even when
                // the post throws. Ids stay 0 when creation never happened.
                if (callerId != 0)
                {
                    entryPointCallerService.Value.DisposeEntryPointCaller(callerId);
                }
                if (baseId != 0)
                {
                    entryPointCallerService.Value.DisposeBaseData(baseId);
                }
            }
            return result;
        }

        /// <summary>
        /// Each builder calls this once and applies the unit to every length and width, and to the
        /// upper-cased Unit text.
        /// </summary>
        private UOM GetCurrentUm()
        {
            // When no unit is configured, the enum's default value is used.
            return (SpConfiguration.Value?.GeneralConfiguration?.Unit).GetValueOrDefault().ToUOM();
        }

        /// <summary>
        /// Builds the purchase request message. The header comes from the export parameters and the
        /// request, the project text from one aux data lookup, and the employee from the status
        /// history. One line is added per detail unless only the header is wanted.
        /// </summary>
        private PurchaseMaterialEnquiry BuildStockExchangeData(IStockJsonExportParamDto exportParam,
               IPurchaseRequestDto purchaseRequest, bool OnlyHeader = false)
        {
            var exportItem = new PurchaseMaterialEnquiry();
            exportItem.Company = exportParam.CompanyCode;
            exportItem.Division = exportParam.DivisionCode;
            exportItem.PurchasingOrganization = exportParam.OrganizationCode;
            exportItem.Number = purchaseRequest.Number;
            ExportStockAuxData auxData = new ExportStockAuxData();
            CheckProject(purchaseRequest.ProjectId, purchaseRequest.Project, auxData);
            CheckContract(purchaseRequest.ContractId, purchaseRequest.Contract, auxData);
            // The repository call turns the project and contract set just above into the
            // description used for the header Project.
            auxData = exportDataRepository.GetAuxData(auxData) as ExportStockAuxData;
            exportItem.Project = auxData.GetComDescOrCntDesc();
            // Statuses is reversed in place so the search starts from the other end of the list.
            // The first entry with the request's current status and a non-null employee supplies
            // the name. The list is reversed back afterwards so the caller sees its original
            // order. Both reversals must stay paired.
            if (purchaseRequest.Statuses != null &&
                   ((List<ZalneBex.Stock.PurchaseRequestStatusDto>)purchaseRequest.Statuses).Count > 0)
            {
                ((List<ZalneBex.Stock.PurchaseRequestStatusDto>)purchaseRequest.Statuses).Reverse();
                foreach (var item in ((List<ZalneBex.Stock.PurchaseRequestStatusDto>)purchaseRequest.Statuses))
                {
                    if (item.Status == purchaseRequest.Status)
                    {
                        if (item.Employee != null)
                        {
                            exportItem.Employee = item.Employee.FirstName + " " + item.Employee.Name;
                            break;
                        }
                    }
                }
                ((List<ZalneBex.Stock.PurchaseRequestStatusDto>)purchaseRequest.Statuses).Reverse();
            }
            exportItem.ToProcess = true;
            exportItem.Comment = purchaseRequest.Comment1;
            if (!OnlyHeader)
            {
                UOM curUM = GetCurrentUm();
                // Statuses and Details are cast to List, so the builders need that concrete type
                // behind the interface properties, and any other type throws InvalidCastException.
                // Details is also read without a null check, so it must be present whenever lines
                // are built.
                foreach (var ele in ((List<ZalneBex.Stock.PurchaseRequestDetailDto>)purchaseRequest.Details))
                {
                    PurchaseMaterialEnquiryData data = new PurchaseMaterialEnquiryData();
                    data.LineNumber = ele.PurchaseRequestDetailNumber;
                    // A missing nesting number is sent as 0.
                    data.NestingNumber = ele.PurchaseRequestNestingNumber == null ? 0 : ele.PurchaseRequestNestingNumber.Value;
                    data.ProductItem.Name = ele.StockArticle == null ? "" : ele.StockArticle.Name;
                    // Profile and Material are read as soon as StockArticle is present, so an
                    // attached article must carry both of them.
                    data.ProductItem.Profile = ele.StockArticle == null ? "" : ele.StockArticle.Profile.Name;
                    data.ProductItem.Material = ele.StockArticle == null ? "" : ele.StockArticle.Material.Name;
                    data.ProductItem.Code = ele.StockArticle == null ? "" : ele.StockArticle.ExtKey;
                    // The article name stands in when the article has no external key, so Code is
                    // never left empty while a name exists.
                    if (string.IsNullOrEmpty(data.ProductItem.Code))
                    {
                        data.ProductItem.Code = data.ProductItem.Name;
                    }
                    data.ProductItem.Length.Value = ele.Length;
                    data.ProductItem.Width.Value = ele.Width;
                    data.ProductItem.Quantity = ele.Quantity;
                    data.ProductItem.Length.UOM = curUM;
                    data.ProductItem.Width.UOM = curUM;
                    if (ele.StockArticle != null)
                    {
                        // The weight is computed from the article's profile, material, product and
                        // pce ids together with the line's quantity, length and width.
                        data.ProductItem.Weight = stockManagementService.Value.GetStockArticleWeight(ele.Quantity, ele.StockArticle.ProfileId,
                                      ele.StockArticle.MaterialId, ele.StockArticle.ProductId, ele.StockArticle.PceId,
                                      ele.Length, ele.Width);
                        // Weights are rounded to 3 decimals, for example 1.23456 becomes 1.235.
                        data.ProductItem.Weight = Math.Round(data.ProductItem.Weight, 3);
                    }
                    else
                    {
                        data.ProductItem.Weight = 0;
                    }
                    // The Unit text is the UOM enum name in upper case, the same value set on
                    // every line.
                    data.ProductItem.Unit = curUM.ToString().ToUpper();
                    exportItem.Items.Add(data);
                }
            }
            return exportItem;
        }

        /// <summary>
        /// Builds the order message. Unlike the purchase request builder, the header project and
        /// supplier come straight from the attached DTO names, and each line resolves its own
        /// project through the aux data.
        /// </summary>
        private OrderMaterialEnquiry BuildStockExchangeData(IStockJsonExportParamDto exportParam,
               IOrderDto orderRequest, bool OnlyHeader = false)
        {
            var exportItem = new OrderMaterialEnquiry();
            exportItem.Company = exportParam.CompanyCode;
            exportItem.PurchasingOrganization = exportParam.OrganizationCode;
            exportItem.Number = orderRequest.Number;
            exportItem.Division = exportParam.DivisionCode;
            exportItem.Project = orderRequest.Project == null ? "" : orderRequest.Project.Name;
            exportItem.Supplier = orderRequest.Supplier == null ? "" : orderRequest.Supplier.Name;
            // With Supplier?.Code, SupplierCode is empty both when there is no supplier and when
            // the supplier has no code.
            exportItem.SupplierCode = orderRequest.Supplier?.Code == null ? "" : orderRequest.Supplier.Code;
            exportItem.ActionType = "UPD";
            // In a custom format the '/' character is the culture's date separator, so these date
            // strings follow the current culture's separator.
            exportItem.OrderDate = orderRequest.CreationDateTime.ToString("dd/MM/yyyy HH:mm:ss");
            if (orderRequest.DeliveryDateTime != null)
            {
                exportItem.DeliveryDate = orderRequest.DeliveryDateTime.Value.ToString("dd/MM/yyyy HH:mm:ss");
            }
            else
            {
                exportItem.DeliveryDate = "";
            }
            // Same in-place reverse, search and restore as for purchase requests. The break only
            // happens once an employee is found, so matching entries without an employee are
            // skipped.
            if (orderRequest.Statuses != null &&
                   ((List<ZalneBex.Stock.OrderStatusDto>)orderRequest.Statuses).Count > 0)
            {
                ((List<ZalneBex.Stock.OrderStatusDto>)orderRequest.Statuses).Reverse();
                foreach (var item in ((List<ZalneBex.Stock.OrderStatusDto>)orderRequest.Statuses))
                {
                    if (item.Status == orderRequest.Status)
                    {
                        if (item.Employee != null)
                        {
                            exportItem.Employee = item.Employee.FirstName + " " + item.Employee.Name;
                            break;
                        }
                    }
                }
                ((List<ZalneBex.Stock.OrderStatusDto>)orderRequest.Statuses).Reverse();
            }
            exportItem.Comment = orderRequest.Comment1;
            if (!OnlyHeader)
            {
                UOM curUM = GetCurrentUm();
                // One aux object serves every line without Reset. A line whose project and
                // contract are both null, on id and DTO, therefore keeps the previous line's
                // values.
                ExportStockAuxData auxData = new ExportStockAuxData();
                foreach (var ele in ((List<ZalneBex.Stock.OrderDetailDto>)orderRequest.Details))
                {
                    OrderMaterialEnquiryData data = new OrderMaterialEnquiryData();
                    data.OrderLine = ele.OrderDetailNumber;
                    CheckProject(ele.ProjectId, ele.Project, auxData);
                    CheckContract(ele.ContractId, ele.Contract, auxData);
                    // A lookup runs once per line, so an order with n detail lines makes n
                    // repository calls.
                    auxData = exportDataRepository.GetAuxData(auxData) as ExportStockAuxData;
                    data.Project = auxData.GetComDescOrCntDesc();
                    // EnquiryNumber and EnquiryLine are set only when both the purchase request
                    // and its detail are attached. Otherwise they keep their defaults.
                    if (ele.PurchaseRequestDetail != null && ele.PurchaseRequest != null)
                    {
                        data.EnquiryNumber = ele.PurchaseRequest.Number;
                        data.EnquiryLine = ele.PurchaseRequestDetail.PurchaseRequestDetailNumber;
                    }
                    data.ValuationUnit = ele.UnitName;
                    data.ProductItem.Name = ele.StockArticle == null ? "" : ele.StockArticle.Name;
                    data.ProductItem.Profile = ele.StockArticle == null ? "" : (ele.StockArticle.Profile == null ? "" : ele.StockArticle.Profile.Name);
                    data.ProductItem.Material = ele.StockArticle == null ? "" : (ele.StockArticle.Material == null ? "" : ele.StockArticle.Material.Name);
                    data.ProductItem.Code = ele.StockArticle == null ? "" : ele.StockArticle.ExtKey;
                    if (string.IsNullOrEmpty(data.ProductItem.Code))
                    {
                        data.ProductItem.Code = data.ProductItem.Name;
                    }
                    data.ProductItem.Length.Value = ele.Length;
                    data.ProductItem.Width.Value = ele.Width;
                    data.ProductItem.Quantity = ele.Quantity;
                    data.ProductItem.Length.UOM = curUM;
                    data.ProductItem.Width.UOM = curUM;
                    // Price, amount and weight are rounded to 3 decimals, and a null becomes 0.
                    // For example, a price of 12.3456 is sent as 12.346.
                    data.UnitaryPrice = ele.Price == null ? 0 : Math.Round(ele.Price.Value, 3);
                    data.TotalPrice = ele.Amount == null ? 0 : Math.Round(ele.Amount.Value, 3);
                    data.ProductItem.Unit = curUM.ToString().ToUpper();
                    data.ProductItem.Weight = ele.Weight == null ? 0 : Math.Round(ele.Weight.Value, 3);
                    exportItem.Items.Add(data);
                }
            }
            return exportItem;
        }

        /// <summary>
        /// Builds one input stock message from a reloaded movement. The traceability fields are set
        /// only when the movement has a tracking.
        /// </summary>
        private InputStockMaterial BuildStockExchangeDataInp(IStockJsonExportParamDto exportParam, IStockMovementDto movData)
        {
            var exportItem = new InputStockMaterial();
            exportItem.PurchasingOrganization = exportParam.OrganizationCode;
            exportItem.ActionType = "ADD";
            if (movData.Tracking != null)
            {
                exportItem.IDTraceability = movData.Tracking.Id.ToString();
                exportItem.Certificate = movData.Tracking.Certificate == null ? "" : movData.Tracking.Certificate.Number;
                // Only an empty string is mapped here, and to the same value. A null HeatNumbers
                // therefore passes through as null.
                exportItem.HeatNumber = movData.Tracking.HeatNumbers == string.Empty ? "" : movData.Tracking.HeatNumbers;
            }
            exportItem.Employee = movData.UserName == null ? "" : movData.UserName;
            exportItem.Company = exportParam.CompanyCode;
            // InputDate keeps only the day, while InputDateTime keeps the time as well.
            exportItem.InputDate = movData.MvtDateTime.ToString("dd/MM/yyyy");
            exportItem.InputDateTime = movData.MvtDateTime.ToString("dd/MM/yyyy HH:mm:ss");
            exportItem.Division = exportParam.DivisionCode;
            ExportStockAuxData auxData = new ExportStockAuxData();
            CheckProject(movData.ProjectId, movData.Project, auxData);
            CheckContract(movData.ContractId, movData.Contract, auxData);
            CheckLocation(movData.Location?.Id, movData.Location, auxData);
            CheckStorage(movData.Storage?.Id, movData.Storage, auxData);
            // StockArticle is read here without a check, so the movement must carry its article,
            // even though later lines test it for null.
            CheckUnit(movData.StockArticle.ValuationUnitId, movData.StockArticle.ValuationUnit, auxData);
            auxData = exportDataRepository.GetAuxData(auxData) as ExportStockAuxData;
            UOM curUM = GetCurrentUm();
            exportItem.Project = auxData.GetComDescOrCntDesc();
            exportItem.UnitaryPrice = movData.Price == null ? 0 : Math.Round(movData.Price.Value, 3);
            exportItem.TotalPrice = movData.Amount == null ? 0 : Math.Round(movData.Amount, 3);
            exportItem.ValuationUnit = auxData.UntDesc;
            // A movement with an origin is sent as a remnant.
            exportItem.Remnant = movData.OriginId == null ? false : true;
            exportItem.ProductItem.Name = movData.StockArticle == null ? "" : movData.StockArticle.Name;
            exportItem.ProductItem.Profile = movData.StockArticle == null ? "" : movData.StockArticle.Profile.Name;
            exportItem.ProductItem.Material = movData.StockArticle == null ? "" : movData.StockArticle.Material.Name;
            // Unlike the purchase and order builders, an empty ExtKey is not replaced by the
            // article name here.
            exportItem.ProductItem.Code = movData.StockArticle == null ? "" : movData.StockArticle.ExtKey;
            exportItem.ProductItem.Unit = curUM.ToString().ToUpper();
            exportItem.ProductItem.Length.Value = movData.Length;
            exportItem.ProductItem.Width.Value = movData.Width;
            exportItem.ProductItem.Quantity = movData.Quantity;
            exportItem.ProductItem.Storage = auxData.Storage;
            exportItem.ProductItem.Warehouse = auxData.Warehouse;
            exportItem.ProductItem.Length.UOM = curUM;
            exportItem.ProductItem.Width.UOM = curUM;
            exportItem.ProductItem.Weight = movData.Weight == null ? 0 : Math.Round(movData.Weight.Value, 3);
            return exportItem;
        }

        /// <summary>
        /// Builds one output stock message. It matches the input builder but also carries the
        /// movement id, a nesting value and one ProjectOutput entry per project allocation.
        /// </summary>
        private OutputStockMaterial BuildStockExchangeDataOut(IStockJsonExportParamDto exportParam, IStockMovementDto movData)
        {
            var exportItem = new OutputStockMaterial();
            exportItem.PurchasingOrganization = exportParam.OrganizationCode;
            exportItem.ActionType = "ADD";
            exportItem.Company = exportParam.CompanyCode;
            exportItem.Division = exportParam.DivisionCode;
            // The header Project uses the attached project's name directly, not the aux data
            // lookup that runs below.
            exportItem.Project = movData.Project == null ? "" : movData.Project.Name;
            exportItem.OutputDate = movData.MvtDateTime.ToString("dd/MM/yyyy");
            exportItem.OutputDateTime = movData.MvtDateTime.ToString("dd/MM/yyyy HH:mm:ss");
            if (movData.Tracking != null)
            {
                exportItem.IDTraceability = movData.Tracking.Id.ToString();
                exportItem.Certificate = movData.Tracking.Certificate == null ? "" : movData.Tracking.Certificate.Number;
                exportItem.HeatNumber = movData.Tracking.HeatNumbers == string.Empty ? "" : movData.Tracking.HeatNumbers;
            }
            exportItem.Employee = movData.UserName == null ? "" : movData.UserName;
            exportItem.UnitaryPrice = movData.Price == null ? 0 : Math.Round(movData.Price.Value, 3);
            exportItem.TotalPrice = movData.Amount == null ? 0 : Math.Round(movData.Amount, 3);
            ExportStockAuxData auxData = new ExportStockAuxData();
            // Each Check call fills only its own slot, so checking the contract before the project
            // gives the same result as the reverse order used by the input builder.
            CheckContract(movData.ContractId, movData.Contract, auxData);
            CheckProject(movData.ProjectId, movData.Project, auxData);
            CheckLocation(movData.Location?.Id, movData.Location, auxData);
            CheckStorage(movData.Storage?.Id, movData.Storage, auxData);
            CheckUnit(movData.StockArticle.ValuationUnitId, movData.StockArticle.ValuationUnit, auxData);
            auxData = exportDataRepository.GetAuxData(auxData) as ExportStockAuxData;
            exportItem.ValuationUnit = auxData.UntDesc;
            UOM curUM = GetCurrentUm();
            exportItem.ProductItem.Name = movData.StockArticle == null ? "" : movData.StockArticle.Name;
            exportItem.ProductItem.Profile = movData.StockArticle == null ? "" : movData.StockArticle.Profile.Name;
            exportItem.ProductItem.Material = movData.StockArticle == null ? "" : movData.StockArticle.Material.Name;
            exportItem.ProductItem.Code = movData.StockArticle == null ? "" : movData.StockArticle.ExtKey;
            exportItem.ProductItem.Unit = curUM.ToString().ToUpper();
            exportItem.ProductItem.Length.Value = movData.Length;
            exportItem.ProductItem.Width.Value = movData.Width;
            exportItem.ProductItem.Quantity = movData.Quantity;
            exportItem.ProductItem.Storage = auxData.Storage;
            exportItem.ProductItem.Warehouse = auxData.Warehouse;
            exportItem.ProductItem.Length.UOM = curUM;
            exportItem.ProductItem.Width.UOM = curUM;
            exportItem.ProductItem.Weight = movData.Weight == null ? 0 : Math.Round(movData.Weight.Value, 3);
            // The movement id goes out as InternalKey, and the nesting defaults to 0 when
            // OriginDataInt1 is null.
            exportItem.InternalKey = movData.Id.ToString();
            exportItem.Nesting = movData.OriginDataInt1 == null ? 0 : movData.OriginDataInt1.Value;
            if (movData.Projects != null)
            {
                foreach (var item in movData.Projects)
                {
                    // Reset clears the values used for the movement header before each project
                    // allocation. This way each ProjectOutput line resolves only its own project.
                    auxData.Reset();
                    CheckProject(item.ProjectId, item.Project, auxData);
                    // Each allocation makes its own repository call, with only the project slot
                    // filled after the Reset.
                    auxData = exportDataRepository.GetAuxData(auxData) as ExportStockAuxData;
                    ProjectOutputItem prjOutItem = new ProjectOutputItem();
                    prjOutItem.Project = auxData.GetComDescOrCntDesc();
                    // A null allocation weight is sent as 0, and unlike the line weights this
                    // value is not rounded.
                    prjOutItem.Weight = item.Weight == null ? 0 : item.Weight.Value;
                    // Only Manual and Automatic allocations get a type letter. Any other value
                    // leaves Type unset.
                    switch (item.AllocationType)
                    {
                        case StockMovementProjectAllocationType.Manual:
                            prjOutItem.Type = "M";
                            break;

                        case StockMovementProjectAllocationType.Automatic:
                            prjOutItem.Type = "A";
                            break;
                    }
                    exportItem.ProjectOutput.Add(prjOutItem);
                }
            }
            return exportItem;
        }

        /// <summary>
        /// Builds a delivery message from a delivery and its order. Without a certificate, each
        /// detail becomes one line, or one line per tracking. With a certificate, only details
        /// pointed at by its trackings are kept, and the split follows those trackings.
        /// </summary>
        private DeliveryStockMaterial BuildStockExchangeData(IStockJsonExportParamDto exportParam,
               IDeliveryDto deliveryDto, ICertificateDto certDto = null)
        {
            var exportData = new DeliveryStockMaterial() { };
            ExportStockAuxData auxData = new ExportStockAuxData();
            UOM curUM = GetCurrentUm();
            // The header's contract, project and supplier are taken from the order only when an
            // order is attached.
            if (deliveryDto.Order != null)
            {
                CheckContract(deliveryDto.Order.ContractId, deliveryDto.Order.Contract, auxData);
                CheckProject(deliveryDto.Order.ProjectId, deliveryDto.Order.Project, auxData);
                CheckSupplier(deliveryDto.Order.SupplierId, deliveryDto.Order.Supplier, auxData);
            }
            // The employee is checked once for the header. EmpDesc from this lookup is later
            // copied onto every line.
            CheckEmployee(deliveryDto.EmployeeId, deliveryDto.Employee, auxData);
            auxData = exportDataRepository.GetAuxData(auxData) as ExportStockAuxData;
            exportData.Company = exportParam.CompanyCode;
            exportData.Division = exportParam.DivisionCode;
            exportData.PurchasingOrganization = exportParam.OrganizationCode;
            exportData.ActionType = "VFD";
            if (deliveryDto.Order != null)
            {
                exportData.OrderNumber = deliveryDto.Order.Number;
            }
            exportData.Supplier = auxData.SupDesc;
            exportData.Project = auxData.GetComDescOrCntDesc();
            exportData.DeliveryNumber = deliveryDto.Number;
            // DeliveryDate uses "dd/MM/yyyyHH", with the hour appended straight after the year and
            // no separator, while DeliveryDateTime carries the full time.
            exportData.DeliveryDate = deliveryDto.DeliveryDateTime.ToString("dd/MM/yyyyHH");
            exportData.DeliveryDateTime = deliveryDto.DeliveryDateTime.ToString("dd/MM/yyyy HH:mm:ss");
            exportData.Clear = false;
            int ordCompleted = 0;
            // Order.Details is read here without the null check on Order used above, so a delivery
            // must have its order attached.
            if (deliveryDto.Order.Details != null && ((List<ZalneBex.Stock.OrderDetailDto>)deliveryDto.Order.Details).Count > 0)
            {
                foreach (var ele in ((List<ZalneBex.Stock.OrderDetailDto>)deliveryDto.Order.Details))
                {
                    if (ele.Status == OrderDetailStatus.Completed)
                    {
                        ordCompleted++;
                    }
                }
                // The header's Clear flag is true only when every order detail is Completed. An
                // empty detail list leaves it false. Each line also gets its own Clear flag from
                // its order detail below.
                if (ordCompleted == ((List<ZalneBex.Stock.OrderDetailDto>)deliveryDto.Order.Details).Count)
                {
                    exportData.Clear = true;
                }
            }
            if (deliveryDto.Details != null && ((List<ZalneBex.Stock.DeliveryDetailDto>)deliveryDto.Details).Count > 0)
            {
                // orderDetail and traking are declared outside the loop, so they keep their values
                // from one detail to the next unless they are reassigned.
                ZalneBex.Stock.OrderDetailDto orderDetail = null;
                List<ZalneBex.Stock.TrackingDto> traking = null;
                foreach (var item in ((List<ZalneBex.Stock.DeliveryDetailDto>)deliveryDto.Details))
                {
                    // Location, storage and unit are checked again for every detail. A detail with
                    // neither id nor DTO for one of them keeps the previous detail's value in the
                    // shared aux data.
                    CheckLocation(item.Location?.Id, item.Location, auxData);
                    CheckStorage(item.Storage?.Id, item.Storage, auxData);
                    CheckUnit(item.UnitId, item.Unit, auxData);
                    string sCountry = string.Empty;
                    string sCertType = string.Empty;
                    if (certDto != null)
                    {
                        // Only trackings of this certificate that point at this delivery detail
                        // count. A detail with none is left out of the export entirely, so a
                        // certificate export can end up with no lines.
                        traking = certDto.Trackings.FindAll(o => o.DeliveryDetailId != null && o.DeliveryDetailId.Value == item.Id);
                        // FindAll returns an empty list rather than null when nothing matches, so
                        // the count check below is the one that skips the detail.
                        if (traking == null)
                        {
                            continue;
                        }
                        if (traking.Count == 0)
                        {
                            continue;
                        }
                        // Certificate, company, country and certificate type are all taken from
                        // the first matching tracking only. Further trackings on the same detail
                        // only differ by id, certificate number and heat numbers in the split
                        // below.
                        var certId = traking[0].CertificateId;
                        var compId = traking[0].CompanyId;
                        // certId.Value requires the first matching tracking to have a
                        // CertificateId.
                        var resCert = trackingService.Value.GetCertificate(certId.Value, CertificateExpandMode.CertificateType, TrackingExpandMode.None,
                               DeliveryExpandMode.None, DeliveryDetailExpandMode.None, compId);
                        if (resCert != null)
                        {
                            CheckCountry(resCert.CountryId, resCert.Country, auxData);
                            if (resCert.CertificateType != null && resCert.CertificateType.Id > 0 &&
                                 resCert.CertificateType.Index >= 0)
                            {
                                var lEnVal = baseInfoService.Value.GetEnumValuesByEnumIds(new HashSet<int> { resCert.CertificateType.Id });
                                if (lEnVal != null && lEnVal.Count > 0)
                                {
                                    // The certificate type's text is found by matching its Index
                                    // within the enum values loaded for its Id. If nothing
                                    // matches, CertType stays empty.
                                    var resCertType = lEnVal.Find(o => o.Index == resCert.CertificateType.Index);
                                    if (resCertType != null)
                                    {
                                        sCertType = resCertType.Text;
                                    }
                                }
                            }
                        }
                    }
                    // The order detail is matched by OrderDetailId. Its project and contract
                    // replace the header values in the shared aux data before the repository call,
                    // so each line's Project reflects its own order detail.
                    orderDetail = ((List<ZalneBex.Stock.OrderDetailDto>)deliveryDto.Order.Details).Find(o => o.Id == item.OrderDetailId);
                    // Find returns null when no order detail has this id, and the project check
                    // reads orderDetail before the null test below. Every delivery detail must
                    // therefore match an order detail.
                    CheckProject(orderDetail.ProjectId, orderDetail.Project, auxData);
                    CheckContract(orderDetail.ContractId, orderDetail.Contract, auxData);
                    // The aux data object is reused across lines. Location, storage and unit set
                    // just above, and the country from the certificate, carry into this lookup
                    // together with the order detail's project and contract.
                    auxData = exportDataRepository.GetAuxData(auxData) as ExportStockAuxData;
                    // The country slot is filled only by the certificate path in this builder, so
                    // without a certificate CtyDesc comes from whatever the aux data holds.
                    sCountry = auxData.CtyDesc;
                    if (orderDetail != null)
                    {
                        if (orderDetail.StockArticle == null)
                        {
                            // Loads the stock article by id only when it was not already attached.
                            // The article is written back onto the order detail so the name,
                            // profile and material fields below can use it.
                            if (orderDetail.StockArticleId != null && orderDetail.StockArticleId > 0)
                            {
                                var bradavanSAD = stockManagementService.Value.GetStockArticlesByIds(new HashSet<int>() { orderDetail.StockArticleId.Value }, StockArticleExpandMode.None, ZalneBex.Enums.Base.ProductExpandMode.None);
                                if (bradavanSAD != null && bradavanSAD.Count > 0)
                                {
                                    orderDetail.StockArticle = bradavanSAD[0] as ZalneBex.Stock.StockArticleDto;
                                }
                                else
                                {
                                    orderDetail.StockArticle = null;
                                }
                            }
                        }
                        // One line element is prepared per detail. It is either added as it is or
                        // used as the template for the per-tracking clones below.
                        var eleExp = new DeliveryStockMaterialElement();
                        eleExp.OrderLine = orderDetail.OrderDetailNumber;
                        eleExp.OrderQuantity = orderDetail.Quantity;
                        if (orderDetail.Status == OrderDetailStatus.Completed)
                        {
                            eleExp.Clear = true;
                        }
                        else
                        {
                            eleExp.Clear = false;
                        }
                        eleExp.InputItem.Company = exportParam.CompanyCode;
                        eleExp.InputItem.ActionType = "VFD";
                        eleExp.InputItem.Project = auxData.GetComDescOrCntDesc();
                        // InputDate uses the same hour-appended format as the header DeliveryDate.
                        eleExp.InputItem.InputDate = deliveryDto.DeliveryDateTime.ToString("dd/MM/yyyyHH");
                        eleExp.InputItem.InputDateTime = deliveryDto.DeliveryDateTime.ToString("dd/MM/yyyy HH:mm:ss");
                        eleExp.InputItem.PurchasingOrganization = exportParam.OrganizationCode;
                        if (certDto != null)
                        {
                            if (traking != null)
                            {
                                eleExp.InputItem.IDTraceability = traking[0].Id.ToString();
                                eleExp.InputItem.Certificate = traking[0].Certificate == null ? "" : traking[0].Certificate.Number;
                                eleExp.InputItem.HeatNumber = traking[0].HeatNumbers == string.Empty ? "" : traking[0].HeatNumbers;
                                eleExp.InputItem.Country = sCountry;
                                eleExp.InputItem.CertType = sCertType;
                            }
                        }
                        else
                        {
                            // Without a certificate, the detail's first tracking supplies
                            // IDTraceability. When the detail has several trackings, the split
                            // below overrides it line by line.
                            if (item.Trackings?.Count > 0)
                            {
                                eleExp.InputItem.IDTraceability = item.Trackings[0].Id.ToString();
                            }
                        }
                        eleExp.InputItem.Division = exportParam.DivisionCode;
                        eleExp.InputItem.Employee = auxData.EmpDesc;
                        eleExp.InputItem.ProductItem.Name = orderDetail.StockArticle == null ? "" : orderDetail.StockArticle.Name;
                        // Profile and Material read StockArticle without the null test used for
                        // Name and Code, so the article must be attached or loaded above.
                        eleExp.InputItem.ProductItem.Profile = orderDetail.StockArticle.Profile == null ? "" : orderDetail.StockArticle.Profile.Name;
                        eleExp.InputItem.ProductItem.Material = orderDetail.StockArticle.Material == null ? "" : orderDetail.StockArticle.Material.Name;
                        eleExp.InputItem.ProductItem.Code = orderDetail.StockArticle == null ? "" : orderDetail.StockArticle.ExtKey;
                        // Length and width fall back to the first tracking's values only when the
                        // delivery detail has no positive value. Without a certificate, `traking`
                        // keeps whatever the last certificate pass left, so it stays null here.
                        if (item.Length > 0)
                        {
                            eleExp.InputItem.ProductItem.Length.Value = item.Length;
                            eleExp.InputItem.ProductItem.Length.UOM = curUM;
                        }
                        else
                        {
                            if (traking != null)
                            {
                                if (traking.Count >= 1)
                                {
                                    eleExp.InputItem.ProductItem.Length.Value = traking[0].Length;
                                    eleExp.InputItem.ProductItem.Length.UOM = curUM;
                                }
                            }
                        }
                        if (item.Width > 0)
                        {
                            eleExp.InputItem.ProductItem.Width.Value = item.Width;
                            eleExp.InputItem.ProductItem.Width.UOM = curUM;
                        }
                        else
                        {
                            if (traking != null)
                            {
                                if (traking.Count >= 1)
                                {
                                    eleExp.InputItem.ProductItem.Width.Value = traking[0].Width;
                                    eleExp.InputItem.ProductItem.Width.UOM = curUM;
                                }
                            }
                        }
                        eleExp.InputItem.ProductItem.Quantity = item.Quantity;
                        eleExp.InputItem.UnitaryPrice = item.Price == null ? 0 : Math.Round(item.Price.Value, 3);
                        eleExp.InputItem.TotalPrice = item.Amount == null ? 0 : Math.Round(item.Amount.Value, 3);
                        eleExp.InputItem.ValuationUnit = auxData.UntDesc;
                        eleExp.InputItem.ProductItem.Unit = curUM.ToString().ToUpper();
                        eleExp.InputItem.ProductItem.Weight = item.Weight == null ? 0 : Math.Round(item.Weight.Value, 3);
                        eleExp.InputItem.ProductItem.Storage = auxData.Storage;
                        eleExp.InputItem.ProductItem.Warehouse = auxData.Warehouse;
                        if (certDto == null)
                        {
                            // With no certificate, a detail that has no trackings or exactly one
                            // tracking goes out as a single line with the quantity and prices from
                            // the delivery detail.
                            if (item.Trackings == null || item.Trackings.Count == 1)
                            {
                                exportData.Items.Add(eleExp);
                                continue;
                            }
                            foreach (var ele in item.Trackings)
                            {
                                // Each tracking becomes its own line with quantity 1, and its
                                // total price is set to the unit price. For example, a detail with
                                // quantity 3, unit price 10 and three trackings gives three lines,
                                // each with quantity 1 and total 10. The other fields come from
                                // the clone of the line built above.
                                var newItem = eleExp.Clone() as DeliveryStockMaterialElement;
                                newItem.InputItem.IDTraceability = ele.Id.ToString();
                                newItem.InputItem.TotalPrice = eleExp.InputItem.UnitaryPrice;
                                newItem.InputItem.ProductItem.Quantity = 1.0;
                                exportData.Items.Add(newItem);
                            }
                        }
                        else
                        {
                            // The certificate path only gets here when the filtered list holds at
                            // least one tracking, because empty lists were skipped earlier. A
                            // count of 1 means the single prepared line is enough.
                            if (traking.Count == 1)
                            {
                                exportData.Items.Add(eleExp);
                                continue;
                            }
                            // With a certificate, the split follows the trackings filtered for
                            // this delivery detail. Each split line also takes that tracking's own
                            // certificate number and heat numbers instead of the first tracking's.
                            foreach (var ele in traking)
                            {
                                var newItem = eleExp.Clone() as DeliveryStockMaterialElement;
                                newItem.InputItem.IDTraceability = ele.Id.ToString();
                                newItem.InputItem.Certificate = ele.Certificate == null ? "" : ele.Certificate.Number;
                                newItem.InputItem.HeatNumber = ele.HeatNumbers == string.Empty ? "" : ele.HeatNumbers;
                                newItem.InputItem.TotalPrice = eleExp.InputItem.UnitaryPrice;
                                newItem.InputItem.ProductItem.Quantity = 1.0;
                                exportData.Items.Add(newItem);
                            }
                        }
                        continue;
                    }
                }
            }
            return exportData;
        }

        /// <summary>
        /// Builds one inventory message from one hour group. Only manual movements with type None
        /// become lines.
        /// </summary>
        private InventoryMaterial BuildStockExchangeData(IStockJsonExportParamDto exportParam, List<IStockMovementDto> bradavanDto)
        {
            var exportData = new InventoryMaterial();
            exportData.Company = exportParam.CompanyCode;
            exportData.PurchasingOrganization = exportParam.OrganizationCode;
            exportData.Division = exportParam.DivisionCode;
            UOM curUM = GetCurrentUm();
            ExportStockAuxData auxData = new ExportStockAuxData();
            // setVars2Header makes the header dates come from the first qualifying movement. A
            // group with no qualifying movement leaves Date and Date_Time unset and Items empty,
            // and the caller still sends it.
            bool setVars2Header = true;
            foreach (var itm in bradavanDto)
            {
                // Only manual movements with type None count as inventory lines. Other movements
                // in the group are ignored, but they still form their own hour group in the
                // caller.
                if (itm.MvtType == StockMovementType.None && itm.MvtOrigin == StockMovementOrigin.Manual)
                {
                    InventoryMaterialItem itemExp = new InventoryMaterialItem();
                    // Reset keeps one inventory line's project, contract, location and storage
                    // from leaking into the next, because the same aux object is reused.
                    auxData.Reset();
                    CheckProject(itm.ProjectId, itm.Project, auxData);
                    CheckContract(itm.ContractId, itm.Contract, auxData);
                    CheckLocation(itm.Location?.Id, itm.Location, auxData);
                    CheckStorage(itm.Storage?.Id, itm.Storage, auxData);
                    auxData = exportDataRepository.GetAuxData(auxData) as ExportStockAuxData;
                    // The header date comes from the first inventory line of the group. All lines
                    // share the same hour, so any of them would give the same "dd/MM/yyyyHH"
                    // value.
                    if (setVars2Header == true)
                    {
                        exportData.Date = itm.MvtDateTime.ToString("dd/MM/yyyyHH");
                        exportData.Date_Time = itm.MvtDateTime.ToString("dd/MM/yyyy HH:mm:ss");
                        setVars2Header = false;
                    }
                    if (itm.Tracking != null)
                    {
                        itemExp.IDTraceability = itm.Tracking.Id.ToString();
                        itemExp.Certificate = itm.Tracking.Certificate == null ? "" : itm.Tracking.Certificate.Number;
                        itemExp.HeatNumber = itm.Tracking.HeatNumbers == string.Empty ? "" : itm.Tracking.HeatNumbers;
                    }
                    itemExp.ProductItem.Name = itm.StockArticle == null ? "" : itm.StockArticle.Name;
                    itemExp.ProductItem.Profile = itm.StockArticle == null ? "" : itm.StockArticle.Profile.Name;
                    itemExp.ProductItem.Material = itm.StockArticle == null ? "" : itm.StockArticle.Material.Name;
                    itemExp.ProductItem.Code = itm.StockArticle == null ? "" : itm.StockArticle.ExtKey;
                    // Outline is set only from a plate offcut with a non-empty name. Otherwise it
                    // keeps its default.
                    if (itm.PlateOffcut != null)
                    {
                        if (!string.IsNullOrEmpty(itm.PlateOffcut.Name))
                        {
                            itemExp.ProductItem.Outline = itm.PlateOffcut.Name;
                        }
                    }
                    itemExp.ProductItem.Length.Value = itm.Length;
                    itemExp.ProductItem.Width.Value = itm.Width;
                    itemExp.ProductItem.Quantity = itm.Quantity;
                    itemExp.ProductItem.Unit = curUM.ToString().ToUpper();
                    itemExp.ProductItem.Storage = auxData.Storage;
                    itemExp.ProductItem.Warehouse = auxData.Warehouse;
                    itemExp.ProductItem.Length.UOM = curUM;
                    itemExp.ProductItem.Width.UOM = curUM;
                    // Inventory prices are sent unrounded, unlike the other record types.
                    itemExp.UnitaryPrice = itm.Price == null ? 0 : itm.Price.Value;
                    itemExp.TotalPrice = itm.Amount == null ? 0 : itm.Amount;
                    itemExp.Project = auxData.GetComDescOrCntDesc();
                    if (itm.Tracking != null)
                    {
                        itemExp.ProductItem.Weight = itm.Tracking.Weight == null ? 0 : Math.Round(itm.Tracking.Weight.Value, 3);
                    }
                    // When the tracking has no positive weight, or there is no tracking, the
                    // weight is computed from the article and the line's length and width. It is
                    // rounded to 3 decimals, for example 12.34567 becomes 12.346.
                    if (itemExp.ProductItem.Weight <= 0)
                    {
                        if (itm.StockArticle != null)
                        {
                            // The length and width passed here are the values copied from the
                            // movement into the product item just above.
                            itemExp.ProductItem.Weight = stockManagementService.Value.GetStockArticleWeight(itm.Quantity, itm.StockArticle.ProfileId,
                                     itm.StockArticle.MaterialId, itm.StockArticle.ProductId, itm.StockArticle.PceId,
                                     (double)itemExp.ProductItem.Length, (double)itemExp.ProductItem.Width);
                            itemExp.ProductItem.Weight = Math.Round(itemExp.ProductItem.Weight, 3);
                        }
                    }
                    exportData.Items.Add(itemExp);
                }
            }
            return exportData;
        }

        /// <summary>
        /// Every Check* helper fills one slot of the aux data. A non-null id wins and clears the
        /// description. A DTO with no id sets the id to -1 and carries the name instead. When both
        /// are null the slot is left untouched, so values from an earlier call stay in place unless
        /// Reset is called.
        /// </summary>
        private void CheckContract(int? dataId, IContractDto dataDto, ExportStockAuxData dataAux)
        {
            if (dataId == null && dataDto == null)
            {
                return;
            }
            // Example: a null id with a contract DTO named Beam gives CntId -1 and CntDesc Beam.
            // Id 12 with the same DTO gives CntId 12 and an empty CntDesc.
            if (dataDto != null)
            {
                dataAux.CntId = -1;
                dataAux.CntDesc = dataDto.Name;
            }
            if (dataId != null)
            {
                dataAux.CntId = dataId.Value;
                dataAux.CntDesc = "";
            }
        }

        /// <summary>
        /// Fills the country slot that the delivery builder reads back as CtyDesc. Only the
        /// certificate path of that builder calls it.
        /// </summary>
        private void CheckCountry(int? dataId, ICountryDto dataDto, ExportStockAuxData dataAux)
        {
            if (dataId == null && dataDto == null)
            {
                return;
            }
            if (dataDto != null)
            {
                dataAux.CtyId = -1;
                dataAux.CtyDesc = dataDto.Name;
            }
            if (dataId != null)
            {
                dataAux.CtyId = dataId.Value;
                dataAux.CtyDesc = "";
            }
        }

        /// <summary>
        /// Fills the project slot that every builder reads through GetComDescOrCntDesc. The output
        /// builder's header does not use it.
        /// </summary>
        private void CheckProject(int? dataId, IProjectDto dataDto, ExportStockAuxData dataAux)
        {
            if (dataId == null && dataDto == null)
            {
                return;
            }
            if (dataDto != null)
            {
                dataAux.ComId = -1;
                dataAux.ComDesc = dataDto.Name;
            }
            if (dataId != null)
            {
                dataAux.ComId = dataId.Value;
                dataAux.ComDesc = "";
            }
        }

        /// <summary>
        /// Fills the supplier slot that becomes the delivery header's Supplier text. Only the
        /// delivery builder calls it.
        /// </summary>
        private void CheckSupplier(int? dataId, ISupplierDto dataDto, ExportStockAuxData dataAux)
        {
            if (dataId == null && dataDto == null)
            {
                return;
            }
            if (dataDto != null)
            {
                dataAux.SupId = -1;
                dataAux.SupDesc = dataDto.Name;
            }
            if (dataId != null)
            {
                dataAux.SupId = dataId.Value;
                dataAux.ComDesc = "";
            }
        }

        /// <summary>
        /// Fills the unit slot that becomes ValuationUnit in the movement and delivery messages.
        /// </summary>
        private void CheckUnit(int? dataId, IUnitDto dataDto, ExportStockAuxData dataAux)
        {
            if (dataId == null && dataDto == null)
            {
                return;
            }
            if (dataDto != null)
            {
                dataAux.UntId = -1;
                dataAux.UntDesc = dataDto.Name;
            }
            if (dataId != null)
            {
                dataAux.UntId = dataId.Value;
                dataAux.UntDesc = "";
            }
        }

        /// <summary>
        /// The fallback description puts the name first and then the first name. This is the
        /// reverse of the status-history employee text in the purchase and order builders.
        /// </summary>
        private void CheckEmployee(int? dataId, IEmployeeDto dataDto, ExportStockAuxData dataAux)
        {
            if (dataId == null && dataDto == null)
            {
                return;
            }
            if (dataDto != null)
            {
                dataAux.EmpId = -1;
                dataAux.EmpDesc = dataDto.Name + " " + dataDto.FirstName;
            }
            if (dataId != null)
            {
                dataAux.EmpId = dataId.Value;
                dataAux.EmpDesc = "";
            }
        }

        /// <summary>
        /// Fills the location slot used by the movement, delivery and inventory builders before
        /// their repository lookup.
        /// </summary>
        private void CheckLocation(int? dataId, ILocationDto dataDto, ExportStockAuxData dataAux)
        {
            if (dataId == null && dataDto == null)
            {
                return;
            }
            if (dataDto != null)
            {
                dataAux.LocId = -1;
                dataAux.LocDesc = dataDto.Name;
            }
            if (dataId != null)
            {
                dataAux.LocId = dataId.Value;
                dataAux.LocDesc = "";
            }
        }

        /// <summary>
        /// Fills the storage slot. Together with location, it feeds the Storage and Warehouse
        /// values that the repository returns.
        /// </summary>
        private void CheckStorage(int? dataId, IStorageDto dataDto, ExportStockAuxData dataAux)
        {
            if (dataId == null && dataDto == null)
            {
                return;
            }
            if (dataDto != null)
            {
                dataAux.StrId = -1;
                dataAux.StrDesc = dataDto.Name;
            }
            if (dataId != null)
            {
                dataAux.StrId = dataId.Value;
                dataAux.StrDesc = "";
            }
        }

        /// <summary>
        /// Matches the company by name, ignoring case, among the current user's companies. Returns
        /// null when the user has none or there is no match.
        /// </summary>
        private ICompanyDto GetCompanyId(string companyName)
        {
            var idUser = userService.Value.GetCurrentConnectedUserId();
            var uCmp = baseInfoService.Value.GetUserCompanies(idUser);
            if (uCmp != null)
            {
                // Both names are upper-cased in the current culture before they are compared.
                return uCmp.Find(o => o.Name.ToUpper() == companyName.ToUpper());
            }
            return null;
        }

        /// <summary>
        /// Loads all suppliers for the company from the order service and returns the one with the
        /// given id. The result is null when the list is null or has no match.
        /// </summary>
        private ISupplierDto GetSupplierId(int cpyId, int suppId)
        {
            var iSupp = orderService.Value.GetOrderSuppliers(cpyId);
            if (iSupp != null)
            {
                return iSupp.Find(o => o.Id == suppId);
            }
            return null;
        }

        /// <summary>
        /// Loads the company's projects with status filter None, so projects of any status are
        /// searched. The result is null when nothing matches.
        /// </summary>
        private IProjectDto GetProjectId(int cpyId, int prjId)
        {
            var iPrj = projectManagerService.Value.GetProjects(cpyId, ZalneBex.Enums.ProjectManager.ProjectStatusFilter.None);
            if (iPrj != null)
            {
                return iPrj.Find(o => o.Id == prjId);
            }
            return null;
        }

        /// <summary>
        /// Loads the company's employees with both optional filters null and EmployeeFilter.None,
        /// then picks the employee by id. The result is null when nothing matches.
        /// </summary>
        private IEmployeeDto GetEmployeId(int cpyId, int empId)
        {
            var iEmp = projectManagerService.Value.GetEmployees(cpyId, null, null, ZalneBex.Enums.ProjectManager.EmployeeFilter.None);
            if (iEmp != null)
            {
                return iEmp.Find(o => o.Id == empId);
            }
            return null;
        }

        #endregion Private Method(s)
    }
}
