/*
 * Gathers one batch of purchase request header updates and status rows to create.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequestManager : ILogicObject
    {
        IPurchaseRequestSaveKeyList PurchaseRequestToUpdateList { get; set; }
        List<IPurchaseRequestStatusSave> PurchaseRequestStatusToCreateList { get; set; }
    }
}
