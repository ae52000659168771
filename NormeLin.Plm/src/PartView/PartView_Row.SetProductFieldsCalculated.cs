/*
 * Keeps the links between a part row and its tools for four kinds of correspondence tooling, sums
 * product quantities, and raises change notices for bound columns. AddPartToolSubAssembly(Usi)
 * finds a tooling id and passes it to the int overload. That overload puts a new row in the shared
 * part-tool table and records it in _updatedPartTools. DeletePartToolSubAssembly removes the same
 * kinds of rows and records them too, and ClearPartToolList empties that list. GetPartTool fills
 * the _partToolRows cache from the table, and GetParttoolWithoutCor filters it.
 */
using Core = ValvoNia;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Enums;
using NormeLin.Base.Tooling;
using NormeLin.Base.Tools;
using NormeLin.Plm.Enums;
using NormeLin.Plm.PartTool;
using Usi = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.PartView {

    public partial class PartView_Row : INotifyPropertyChanged , IDataErrorInfo,IExpandChildObject,IExpandObject,IExpandParentObject<PartView_Row>,IExpandParentObject,IReadOnlyPropertyObject,IDisposable, IMandatoryPropertyObject,SOLVEVAN_MasterPartRow,SOLVEVAN_ProgressMonitorRow,SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Adds the given row into this row's totals: with init true the sum, _prdMajoGrouped and
        /// the id list are reset first. For example, rows with KEYR_QTY 3 (init true) then 2 (init
        /// false) leave _productQtySum at 5 and two PCE_IDs in the list.
        /// </summary>
        internal void SetProductFieldsCalculated(PartView_Row row, bool init)
        {
            if (init) {
                _productQtySum = 0;
                _prdMajoGrouped = 0;
                _productGroupPceIds.Clear();
            }
            _productQtySum += row.KEYR_QTY.ToInt32(0);
            _productGroupPceIds.Add(row.PCE_ID.ToInt32(0));
        }

        /// <summary>
        /// Returns false for any usinage outside the four accepted kinds. It returns true whenever
        /// a tooling id is found, even if the overload adds nothing because the link already
        /// exists.
        /// </summary>
        internal bool AddPartToolSubAssembly(Usi usiCor, int comNbRev)
        {
            if (usiCor == Usi.ManualOperation || usiCor == Usi.Mas_ChampFrt || usiCor == Usi.Product_Marking || usiCor == Usi.Normal)
            {
                // find corr
                int toolingId = -1;
                // ManualOperation skips the first lookup, so it goes straight to the fallback
                // below.
                if (usiCor != Usi.ManualOperation)
                    toolingId = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, usiCor, null);
                // If no tooling matches the requested kind, the manual-operation tooling is used
                // instead.
                if (toolingId <= 0)
                    toolingId = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usi.ManualOperation, null);
                if (toolingId > 0) {
                    // Links the tooling with quantity 1 and zero for the four extra quantities.
                    AddPartToolSubAssembly(toolingId, 1, 0, 0, 0, 0,comNbRev);
                    // GetPartRow is called again at each use; the id is added only when the part
                    // row and its BradavanUsi list both exist.
                    if(GetPartRow() != null && GetPartRow().BradavanUsi != null) {
                        GetPartRow().BradavanUsi.Add(toolingId);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a link only if the part-tool table has none for this PCE_ID and tolId, so calling
        /// it twice with the same tool adds one row.
        /// </summary>
        internal void AddPartToolSubAssembly(int tolId, int qty, int qt1, int qt2, int qt3, int qt4, int comNbRev)
        {
            PartTool_Table table = _partViewTable.GetParttoolTable();
            if (table.SelectDataRows(@"PCE_ID="+PCE_ID +@" AND TOL_ID="+ tolId).Length == 0)
            {
                // The new row is built on the underlying table of the part-tool table, filled in,
                // and then added to that table.
                PartTool_Row ptrow = new PartTool_Row(_partViewTable.GetParttoolTable().GetTable());
                ptrow.PCE_ID = PCE_ID;
                ptrow.TOL_ID = tolId;
                ptrow.PTO_QTY = qty;
                ptrow.PTO_QT1 = qt1;
                ptrow.PTO_QT2 = qt2;
                ptrow.PTO_QT3 = qt3;
                ptrow.PTO_QT4 = qt4;
                ptrow.PTO_REV = comNbRev;
                // Every link created here gets PTO_STD 4.
                ptrow.PTO_STD = 4;
                // add to partitool
                _partViewTable.GetParttoolTable().NewRow(ptrow);
                // we will update part tools
                _updatedPartTools.Add(ptrow);
            }
        }

        internal bool DeletePartToolSubAssembly()
        {
            bool toolingFound = false;
            // The matching rows are copied into an array first, so removing them from the table
            // does not upset this loop.
            PartTool_Row[] ptrows = _partViewTable.GetParttoolTable().Select("PCE_ID=" + PCE_ID);
            for (int j = 0; j < ptrows.Length; j++) {
                PartTool_Row ptrow = ptrows[j];
                if (!ptrow.TOL_ID.IsNullOrDbNull())
                {
                    // Each tool is sorted by its correspondence usinage, and the check below uses
                    // the same four kinds as AddPartToolSubAssembly.
                    Usi usiCor = Tooling_Factory.GetCorrUsinage(ptrow.TOL_ID.ToInt32(-1));
                    if (usiCor == Usi.ManualOperation || usiCor == Usi.Mas_ChampFrt || usiCor == Usi.Product_Marking || usiCor == Usi.Normal)
                    {
                        ((System.Collections.ObjectModel.Collection<PartTool_Row>)_partViewTable.GetParttoolTable()).Remove(ptrow);
                        // The Contains check keeps a row that is already pending from going into
                        // the list twice.
                        if (!_updatedPartTools.Contains(ptrow))
                            _updatedPartTools.Add(ptrow);
                        toolingFound = true;
                    }
                }
            }
            // Returns true if at least one row was removed.
            return toolingFound;
        }

        internal void SetItemQuantityError()
        {
            // amx makes the error get logged and notified only once for this row.
            if (!amx)
            {
                amx = true;
                if (_parentRow == null)
                    Log.WriteLog(LogEventType.Error, "Impossible de Lire PCE_QTE .. pour :" + PCE_ID, "4653C0C6-C3C5-480F-BA26-42B15E0B6373", "");
                else
                    Log.WriteLog(LogEventType.Error, "Impossible de Lire PCE_QTE .. pour(parent) :" + _parentRow.PCE_ID + "fils: " + PCE_ID, "4653C0C6-C3C5-480F-BA26-42B15E0B6373", "");
                // Tells bindings to read the ERR_ALMQTE column again.
                this.OnPropertyChanged("ERR_ALMQTE");
            }
        }

        internal void ClearPartToolList() {
            _updatedPartTools.Clear();
        }

        
        /// <summary>
        /// Returns the live list itself, so any change the caller makes also changes this row.
        /// </summary>
        internal List<PartItemRow> GetItemCollection()
        {
            return _partItemRows;
        }
        internal List<SubAssemblyItemRow> GetSubassemblyItemCollection()
        {
            return _subAssemblyItemRows;
        }

        System.ComponentModel.IBindingList ValvoNia.Base.Collections.IExpandParentObject.ChildRowBindingList
        {
            get { return _subAssemblyRowCollection; }
        }
        IExpandParentObject<IExpandChildObject> IExpandChildObject.ParentRow
        {
            get { return (IExpandParentObject<IExpandChildObject>)_parentRow; }
        }

        /// <summary>
        /// Uses reflection to raise a change notice for each public property of the runtime type.
        /// </summary>
        protected virtual void OnPropertyChanged()
        {
            PropertyInfo[] myPropertyInfo;
            myPropertyInfo = this.GetType().GetProperties();

            for (int j = 0; j < myPropertyInfo.Length; j++)
            {
                this.OnPropertyChanged(myPropertyInfo[j].Name);
            }
        }
        protected internal virtual void OnPropertyChanged(string PropertyName)
        {
            // The null check stops the event from being raised when nothing has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        /// <summary>
        /// A new list is built each time it is read, and the name of the first column depends on
        /// the company's weight-type setting.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos => 
            new List<LateLoadingInfo>
            {
                new LateLoadingInfo { ColumnName = NormeLin.Base.Tools.PartWeight.GetFieldName(Core.Base.Param.CpyWeightType) },
                new LateLoadingInfo { ColumnName = @"SPRS_PRS" },
                new LateLoadingInfo { ColumnName = @"SPRS_SUB" },
                new LateLoadingInfo { ColumnName = @"ERR_DECITM" },
                new LateLoadingInfo { ColumnName = @"ERR_DISPALM" },
                new LateLoadingInfo { ColumnName = @"ERR_ALMQTE" },
                new LateLoadingInfo { ColumnName = @"ERR_ALMSTD" },
                new LateLoadingInfo { ColumnName = @"ERR_INST" },
                new LateLoadingInfo { ColumnName = @"ERR_LSTDAD" }
            };
        /// <summary>
        /// Raises a change notice for each late-loading column, so bound views read those values
        /// again.
        /// </summary>
        public void UpdateLateLoading()
        {
            foreach(var latelodInf in LateLoadingInfos)
                OnPropertyChanged(latelodInf.ColumnName);

        }
        public string LateLoadingJoinExpression => this.JoinExpression;

        internal void GetPartTool()
        {
            // The cache is made when first needed and then rebuilt from scratch, so rows already
            // removed from the table do not remain.
            if (_partToolRows == null)
                _partToolRows = new List<PartTool_Row>();
            _partToolRows.Clear();

            var tab = _partViewTable.GetParttoolTable();
            var snt = tab.Select(@"PCE_ID=" + PCE_ID);
            for (int j = 0; j < snt.Length; j++)
            {
                PartTool_Row tool = (PartTool_Row)snt[j];
                _partToolRows.Add(tool);
            }
        }

        public NormeLin.Plm.PartTool.PartTool_Row[] GetParttoolWithoutCor()
        {
            
            List < PartTool_Row > ptlist = new List<PartTool_Row>();

            var tab = _partViewTable.GetToolingTable();
            // UpdateParttool(true) runs before the loop, which then reads _partToolRows.
            UpdateParttool(true);

            foreach (var ptnonprod in _partToolRows)
            {
                var tooling = tab.FindPrimaryKey(ptnonprod.TOL_ID);
                // Tools whose tooling is not in the tooling table are left out.
                if (tooling == null)
                    continue;

                // Only tools whose tooling has TOL_COR 0 are returned.
                if (tooling.TOL_COR.ToInt32(0) == 0)
                    ptlist.Add(ptnonprod);
            }
            return ptlist.ToArray();
        }

        public PartsOfPRS PRE_PLANE { get => _partsOfPRS; internal set => _partsOfPRS = value; }
        public int PRE_ORD { get => _preOrd; internal set => _preOrd = value; }
    }
}
