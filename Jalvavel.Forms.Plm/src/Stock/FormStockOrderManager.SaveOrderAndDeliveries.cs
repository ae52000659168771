/*
 * Saves a stock order with its new delivery documents and delivery cancellations through the API
 * callers, then uploads the new documents' files. SaveOrderAndDeliveries sends changed new
 * deliveries first. It copies the server-assigned ids and numbers onto the local documents and
 * queues them in _documentsAddedToDelivery. It then saves the order and sends any cancellations.
 * SendDocumentsToMysql reads that queue to upload each file with progress reports, so it only has
 * work after a save has filled the queue. It completes transCancel only when every upload
 * succeeded.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ElnoRa.Data.Documents;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using ZalneBex.Documents;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Exceptions;
using ZalneBex.Stock;


namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOrderManager : FormStandardForApiManager<FormStockOrder>, IOrderTotalsUpdate
    {
        /// <summary>
        /// Returns null after showing a message when the cancellation fails or the API rejects a
        /// change made after approval. Other ApiException errors are rethrown, and any other
        /// exception propagates unchanged.
        /// </summary>
        private SaveResult SaveOrderAndDeliveries()
        {
            IOrderDto savedOrderDto;
            // A status entry is sent only when the status changed. Otherwise an empty status list
            // is attached, so no status history is posted.
            if (viewModelForStatus.IsStatusChanged)
            {
                viewModel.Status = viewModelForStatus.Status;
                viewModel.OrderStatuses = new OrderStatusViewModelList(false) { viewModelForStatus, };
            }
            else
            {
                viewModel.OrderStatuses = new OrderStatusViewModelList(false);
            }

            try
            {
                var contextId = Context.CompanyId;
                // The queue is reset on every save, so documents queued by an earlier save are not
                // uploaded again.
                _documentsAddedToDelivery = new List<IDocumentDto>();
                List<DeliveryDto> deliveriesToSave = null;
                if (_newDeliveryViewModelList != null)
                {
                    // Only new deliveries whose documents were changed and not loaded from the
                    // server are sent.
                    deliveriesToSave = _newDeliveryViewModelList
                        .Where(dlv => dlv.AreDocumentsLoaded == false && dlv.AreDocumentsChanged == true)
                        .Select(dlv => dlv.ModelObject as DeliveryDto).ToList();
                }

                if (deliveriesToSave != null)
                {
                    if (deliveriesToSave.Any())
                    {
                        IEnumerable<IDeliveryDto> deliveriesSaved =
                            Context.StockMgrApiCaller.SaveDeliveriesDocuments(contextId, deliveriesToSave, _bytes);
                        if (deliveriesSaved != null)
                        {
                            if (deliveriesSaved.Any())
                            {
                                foreach (IDeliveryDto deliverySaved in deliveriesSaved)
                                {
                                    // Each delivery the server returns is matched back to the
                                    // local instance by Id, so the ids are written onto the
                                    // objects kept in deliveriesToSave.
                                    DeliveryDto newDelivery = (from dlv in deliveriesToSave
                                                               where dlv.Id == deliverySaved.Id
                                                               select dlv).FirstOrDefault();
                                    if (newDelivery != null)
                                    {
                                        // A document Id of zero or less marks a document that is
                                        // not stored yet. Because it has no real id, its saved
                                        // copy can only be found by Guid. For example, a local
                                        // document with Id 0 and Guid G, returned with Id 57,
                                        // takes Id 57 and that number and is queued for upload.
                                        if (newDelivery.Documents != null && newDelivery.Documents.Any(doc => doc.Id <= 0))
                                        {
                                            foreach (DocumentDto documentToCreate in newDelivery.Documents.Where(doc => doc.Id <= 0))
                                            {
                                                var docSaved = deliverySaved.Documents?.FirstOrDefault(doc => doc.Guid == documentToCreate.Guid);
                                                // A null Documents list or no document with the
                                                // same Guid leaves this document unqueued.
                                                if (docSaved == null)
                                                {
                                                    continue;
                                                }
                                                documentToCreate.Id = docSaved.Id;
                                                documentToCreate.Number = docSaved.Number;
                                                _documentsAddedToDelivery.Add(documentToCreate);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Set once the deliveries call is made, even when the server returns null
                        // or an empty list.
                        _isAnythingSentToDb = true;
                    }
                }

                // The result may be replaced below by the order returned from the cancellation
                // call.
                savedOrderDto = apiDorrevik.SaveOrder(viewModel.ModelObject as OrderDto, _bytes);

                if (HasCanceledDeliveries)
                {
                    List<CancelDeliveriesDto> dataToSend = new List<CancelDeliveriesDto>();

                    // If a row's delivery was selected for full cancellation, its whole delivered
                    // tracking quantity is cancelled. Otherwise only a positive partial
                    // QuantityToCancel is sent. With 5 delivered and 2 to cancel, a selected
                    // delivery sends 5, an unselected one sends 2, and an unselected row with 0
                    // sends nothing.
                    foreach (DeliveryDetailTrackingViewModel dld in deliveryDetailTrackingViewModelList)
                    {
                        DeliveryViewModel dlv = selectedCanceledDeliveries.FirstOrDefault(de => de.Id == dld.DeliveryId);
                        if (dlv != null)
                        {
                            dataToSend.Add(new CancelDeliveriesDto()
                            {
                                DeliveryId = dld.DeliveryId,
                                DeliveryDetailId = dld.Id,
                                TrackingId = dld.TrackingId,
                                QuantityToCancel = dld.DeliveredTrackingQuantity.ToDouble()
                            });
                        }
                        else if (dld.QuantityToCancel > 0)
                        {
                            dataToSend.Add(new CancelDeliveriesDto()
                            {
                                DeliveryId = dld.DeliveryId,
                                DeliveryDetailId = dld.Id,
                                TrackingId = dld.TrackingId,
                                QuantityToCancel = dld.QuantityToCancel
                            });
                        }
                    }

                    CancelDeliveriesResultDto result = apiDorrevik.CancelDeliveries(contextId, dataToSend, _bytes);
                    if (result.IsSuccess)
                    {
                        if (result.UpdatedOrders?.Any() == true)
                        {
                            // The first updated order replaces the SaveOrder result, so the
                            // returned SaveResult reflects the cancellations.
                            savedOrderDto = result.UpdatedOrders.First();
                        }
                        _isAnythingSentToDb = true;
                    }
                    else
                    {
                        // Also set on failure because the order was already saved before the
                        // cancellation call.
                        _isAnythingSentToDb = true;
                        ElnoRa.MessageBox.Show(Traduction.TradWord("Delivery cancellation failed"), Traduction.TradWord("save result"));
                        return null;
                    }
                }

                // Grid editing is turned off only after the whole save succeeded.
                Form.dgvDeliveryDetails.EditGrid = false;

                return new SaveResult(savedOrderDto, savedOrderDto.Id);
            }
            catch (ApiException<ErrorResponse> apiException)
            {
                ErrorResponse result = apiException.Result;
                // Only CantModifyAfterApproval is turned into a message and a null result. A null
                // Result or any other error code is rethrown.
                if (result != null && result.ErrorCode == ErrorCode.CantModifyAfterApproval)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(result.Message), Traduction.TradWord("save result"));
                    return null;
                }

                throw apiException;
            }
        }

        /// <summary>
        /// Envoi les données des documents à notre base de donnée avec progress bar
        /// </summary>
        /// <returns></returns>
        private bool SendDocumentsToMysql()
        {
            bool allOk = false;
            // A null or empty queue counts as success, so an existing transaction is still
            // completed.
            if (_documentsAddedToDelivery?.Any() == true)
            {
                try
                {
                    int index = 0;
                    int nbDocs = _documentsAddedToDelivery.Count;

                    foreach (var document in _documentsAddedToDelivery)
                    {
                        // A blank path throws inside the try block. Documents uploaded before it
                        // stay uploaded, but allOk stays false and the transaction is not
                        // completed.
                        if (string.IsNullOrWhiteSpace(document.FullPath))
                        {
                            throw new ArgumentNullException($"File \"{document.FullPath}\" could not be located");
                        }

                        // Signal start of document.
                        InvokeMethod(() => Form.dlcDeliveryDocuments.ReportProgress(-1,
                            string.Format("{0} `{1}'", Traduction.TradWord("Sending document"),
                                document.Number)));

                        // The reader is opened only for its BaseStream. Leaving the using block
                        // closes the file after the upload.
                        using (var fileStream = new System.IO.StreamReader(document.FullPath))
                        {
                            FileParameter file =
                                new FileParameter(fileStream.BaseStream);

                            // After each upload, progress is reported as uploads done × 100 /
                            // total with integer division. The second of three documents reports
                            // 66.
                            Context.BaseInfoApiCaller.UploadDocument(document.Id, file, _bytes);

                            // Signal that the document has been sent 
                            // to the db.
                            InvokeMethod(() =>
                                Form.dlcDeliveryDocuments.ReportProgress(((++index) * 100) / nbDocs, null));
                        }
                    }
                    // Reached only when every queued document uploaded without an exception.
                    allOk = true;
                }
                catch (Exception ex)
                {
                    //Signal an error occurred.
                    InvokeMethod(() => ElnoRa.MessageBox.Show(ex));
                }
            }
            else
            {
                allOk = true;
            }

            // Close out the transaction scope.
            // allOk will only be true if ALL the documents were sent successfully.
            InvokeMethod(() =>
            {
                //Complete/Close the Transaction Scope if allOk is true else it automatically Rollbacks.
                if (transCancel != null)
                {
                    // The scope is disposed in both cases. Under TransactionScope rules, disposing
                    // it without Complete rolls the transaction back.
                    using (transCancel)
                    {
                        if (allOk == true)
                        {
                            transCancel.Complete();
                        }
                    }
                }
            });

            // Return status to notify caller whether all data was sent to the db.
            return allOk;
        }

        private bool IsLoggedUser(EmployeeViewModel employeeViewModel)
        {
            // True when the employee's user id equals the context's logged-in user id.
            return employeeViewModel.ModelObject.UserId == Context.UserId;
        }

    }
}
