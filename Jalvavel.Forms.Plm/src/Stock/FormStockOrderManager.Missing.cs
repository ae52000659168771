// FormStockOrderManager: the fields and routines its pieces use and no piece declares, written from their callers.
using System;
using System.Collections.Generic;
using ZalneBex.Documents;
using ZalneBex.Stock;
using Jalvavel.Forms.Plm.Stock.ViewModels;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOrderManager
    {
        /// <summary>The save's transaction propagation token (BeforeSave takes it; the order, delivery and cancel calls send it).</summary>
        private byte[] _bytes;

        /// <summary>The documents the save created on deliveries, to upload after it.</summary>
        private List<IDocumentDto> _documentsAddedToDelivery;

        /// <summary>Set when the save sent deliveries or cancellations, so the deliveries are reloaded after it.</summary>
        private bool _isAnythingSentToDb;

        /// <summary>New deliveries whose documents the save sends.</summary>
        private List<DeliveryViewModel> _newDeliveryViewModelList;

        private List<DeliveryViewModel> undeletedDeliveryViewModelList;

        private bool restoreStatusSelectedDeliveryTab;

        private bool wantClose;

        private void CloseAfterSaveOrWithoutSaveProcess()
        {
            throw new NotImplementedException("CloseAfterSaveOrWithoutSaveProcess: no piece shows what it does after an approval");
        }

        private void ApplyProFormaValueOnDeliveryDetails(IDeliveryDto delivery)
        {
            throw new NotImplementedException("ApplyProFormaValueOnDeliveryDetails: no piece shows which pro forma values it applies");
        }

        private void UpdateDeliveryAddressFromContract()
        {
            throw new NotImplementedException("UpdateDeliveryAddressFromContract: no piece shows how the contract gives the delivery address");
        }

        private void StartProgressBar(bool enabled)
        {
            throw new NotImplementedException("StartProgressBar: no piece shows what the waiting state does to the progress bar");
        }
    }
}
