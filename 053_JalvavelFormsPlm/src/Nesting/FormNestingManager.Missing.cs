// FormNestingManager: fields that the manager's pieces of another version set and read but that no piece declares; written from
// those pieces (each is only a holder; its work is in the callers named below).
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T>
    {
        // _Abstract_1: the "not totally nested" clause added to and taken back from the part table's filter.
        private string notTotallyNestedFilter;
        // _Abstract_1: the ids of the laser workstations, read once.
        private List<int> bradavanLaserWsId;
        // .16: the workstation log's errors, collected on the worker and shown on the UI thread.
        private List<Exception> exLis;
        // .5: the ids the provisional part copy fills (Nestdet_Factory.GetByNestDestProvisoire).
        private Dictionary<Guid, int> matIdDic;
        // .5: the lock taken on the copied parts.
        private NormeLin.Base.Lock.LockRequete lockPceIdCopie;
        // .5: the id of the nesting the provisional parts came from.
        private int iBeginningNestID;
        // .5: the rights kept while the screen is set read-only by the nesting's status.
        private ValvoNia.Base.Function lFunctionSave;
        // .3: one slot per stock line deleted in the save (two ids and the stock type; null for a virtual or untyped line).
        private Tuple<int, ValvoNia.Base.Enums.StockType, int>[] deletedStocks;
        // .3: the re-entry guard of the save's delete prompt when no part line is left.
        private bool empytNestDet;
        // .3: the order-acceptance commands queued after the last table of a save.
        private DbCommand cmdForAcceptOrderModification;
        private DbCommand cmdForAcceptOrderModificationForNesting;
        // .8: set when the screen closes.
        private bool isClosing;
        // .16: set before the cutting view is rebuilt after an export, so the rebuild also reapplies the colours.
        private bool updateAfterColorChange;
        // .3: whether the save changed the stock (read right after it is set).
        private bool stockChanged;
        // .6: the change marks of the cutting and stock views, cleared when the views are rebuilt.
        private bool optimizeCuttingModified;
        private bool stockModified;
        // .6/.32: the user's rights on the workstation screen and on the export screen.
        private ValvoNia.Base.Function workstationFunction;
        private ValvoNia.Base.Function exportParameters;
        // .6/.8: flags that only are read (nothing in the pieces sets them, so they stay false).
        private bool isCam3DFullUpdate;
        private bool skipStockCleanup;
        private bool mustnotyfiWebview;
        private bool stockImportDone;
    }
}
