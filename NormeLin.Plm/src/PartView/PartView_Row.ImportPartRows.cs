/*
 * Loads, links and reloads the data rows behind one part-view row. Each row has a part row plus
 * either a key-assembly link row or a sub-assembly link row with its item rows. LoadVirtualRow is
 * the entry point for a row still flagged by amv. It looks the part up by name and project, then
 * creates fresh rows, reuses an in-memory part, or imports the stored part and its children
 * through ImportPartRows, and finally creates the matching link row. CopyToPartDataRow and
 * NewSubAssemblyDataRow build detached rows shaped for the view's tables, and the two Attach
 * methods store a link row and subscribe to its changes. The remaining helpers pick the later of
 * two dates, refresh link rows from the factories and resolve a markup value through a fallback
 * chain.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Array;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.Part;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Item;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using Jalvavel.Logic.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.PartView
{
    public partial class PartView_Row : System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo, ValvoNia.Base.Collections.IExpandChildObject, ValvoNia.Base.Collections.IExpandObject, ValvoNia.Base.Collections.IExpandParentObject<PartView_Row>, ValvoNia.Base.Collections.IExpandParentObject, ValvoNia.Base.Data.IReadOnlyPropertyObject, System.IDisposable, ValvoNia.Base.Data.IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
        {
            /// <summary>
            /// Registers the stored part as an existing row and commits it, then builds one child
            /// PartView_Row per row in guidRows. For each child it reuses or creates the child part
            /// and the parent-child sub-assembly link. When guidRows is null, only the part itself
            /// is imported. When guidRows is empty, the item rows are still merged and the child
            /// collection is still reset, but no children are added.
            /// </summary>
            private void ImportPartRows(System.Data.DataRow partDataRow, System.Collections.Generic.List<System.Data.DataRow> guidRows, NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Table subAssemblyItemTable, bool option)
            {
                // Only the columns the part table shares with the source row are copied, so source
                // columns the part table lacks are dropped.
                Part_Row row2 = new Part_Row(this.CopyToPartDataRow(partDataRow));
                // Revision fields are stamped only when revision management is on; otherwise they
                // keep whatever the source row held.
                if (Param.GestionRevision)
                {
                    row2.PCE_REV = this._partViewTable.ComNbRev;
                    row2.ComNbRev = this._partViewTable.ComNbRev;
                }
                // When no project matches the view's project id, GetFirst gives null and the name
                // and standard copied from the source row are kept.
                NormeLin.Base.Project.Project_Row row3 = Project_Factory.GetById(this._partViewTable.GetComId(), null, false, false).GetFirst();
                if ((row3 != null))
                {
                    row2.COM_NAM = row3.COM_NAM;
                    row2.COM_STD = row3.COM_STD;
                }
                // The row is added through NewRowExistant and then AcceptChanges is called, so its
                // state is Unchanged and it stands for stored data rather than a pending insert.
                this._partViewTable.GetPartTable().NewRowExistant(row2);
                row2.DataRow.AcceptChanges();
                this.CommitPartRow(row2, option);
                if ((guidRows == null))
                {
                    return;
                }
                // The flag is read before being cleared so the caller's DataSet setting is put
                // back once the loop ends, even if a row in between throws.
                bool enforceConstraints = ((System.Data.DataTable)this._partViewTable.GetSubAssemblyItemTable().GetTable()).DataSet.EnforceConstraints;
                ((System.Data.DataTable)this._partViewTable.GetSubAssemblyItemTable().GetTable()).DataSet.EnforceConstraints = false;
                try
                {
                // The given item rows are merged while constraints are off. This happens before
                // the loop below adds any missing sub-assembly link rows.
                this._partViewTable.GetSubAssemblyItemTable().AddRowFromTable(subAssemblyItemTable, false, null);
                // The child collection is replaced, so children gathered by an earlier import are
                // no longer listed in it.
                this.SubAssemblyRowCollection = new SubAssemblyRowCollection(this);
                for (int num = 0; num < guidRows.Count; num++)
                {
                    // The child part is looked up by a key read from the guid row; Convert.ToInt32
                    // throws if that cell is DBNull.
                    NormeLin.Plm.Part.Part_Row row = this._partViewTable.GetPartTable().FindPrimaryKey(new object[] { Convert.ToInt32(guidRows[num][GetOtherDecodeString(151065)]) });
                    if ((row == null))
                    {
                        // A child part not yet in memory is added the same way as the main part:
                        // as an existing row with changes accepted.
                        row = new Part_Row(this.CopyToPartDataRow(guidRows[num]));
                        row.ComNbRev = this._partViewTable.ComNbRev;
                        this._partViewTable.GetPartTable().NewRowExistant(row);
                        row.DataRow.AcceptChanges();
                    }
                    // The link is matched on parent and child part ids; an id that cannot be
                    // converted becomes -1, which matches nothing stored.
                    NormeLin.Plm.SubAssembly.SubAssembly_Row row5 = this._partViewTable.GetSubAssemblyTable().Find(this._partRow.PCE_ID.ToInt32(-1), row.PCE_ID.ToInt32(-1));
                    if ((row5 == null))
                    {
                        // A missing link row is built from the parent id, the child id and two
                        // further integers taken from the guid row.
                        row5 = new SubAssembly_Row(this.NewSubAssemblyDataRow(Convert.ToInt32(this._partRow.PCE_ID), Convert.ToInt32(row.PCE_ID), Convert.ToInt32(guidRows[num][GetOtherDecodeString(151063)]), Convert.ToInt32(guidRows[num][GetOtherDecodeString(152034)])));
                        row5.ComNbRev = this._partViewTable.ComNbRev;
                        this._partViewTable.GetSubAssemblyTable().NewRowExistant(row5);
                        row5.DataRow.AcceptChanges();
                    }
                    // The item rows merged above are reached here as child rows of the link row
                    // through the named relation.
                    NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Row[] rowArray2 = row5.GetChildRows<NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Row>(GetOtherDecodeString(152060));
                    List<SubAssemblyItemRow> list = new List<SubAssemblyItemRow>();
                    foreach (SubAssembly_Item_Row row6 in rowArray2)
                    {
                        SubAssemblyItemRow item = new SubAssemblyItemRow(row6);
                        list.Add(item);
                    }
                    // The child view row gets this row as its parent, its part, its link row and
                    // the wrapped item rows.
                    this.SubAssemblyRowCollection.Add(new PartView_Row(this._partViewTable, this, row, row5, list, false));
                }
                }
                finally
                {
                    ((System.Data.DataTable)this._partViewTable.GetSubAssemblyItemTable().GetTable()).DataSet.EnforceConstraints = enforceConstraints;
                }
            }
            
            /// <summary>
            /// Does nothing once the view has an assembly guid; otherwise it links this part under
            /// its parent with quantity 1.
            /// </summary>
            private void CreateSubAssemblyRow()
            {
                if ((this.PartViewTable.GetAssGuId() == ValvoNia.Base.ProjectGuid.Null))
                {
                    NormeLin.Plm.SubAssembly.SubAssembly_Row row = new NormeLin.Plm.SubAssembly.SubAssembly_Row(this.PartViewTable.GetSubAssemblyTable().GetTable());
                    row.PRE_PLANE = this.PRE_PLANE;
                    row.PCE_ID = this._partRow.PCE_ID;
                    row.PRE_ID = this._parentRow.PCE_ID;
                    if (Param.GestionRevision)
                    {
                        row.PREASS_REV = this.PartViewTable.ComNbRev;
                        row.ComNbRev = this.PartViewTable.ComNbRev;
                    }
                    row.PRE_ORD = this.PRE_ORD;
                    row.PREASS_QTE = 1;
                    // Unlike the rows in ImportPartRows, this row goes in through NewRow, so it is
                    // treated as new data rather than stored data.
                    this.PartViewTable.GetSubAssemblyTable().NewRow(row);
                    this.AttachSubAssemblyRow(row);
                    // The item list is replaced with an empty one before AddOrInsertItemInSubAssemblyGuid runs, so items always
                    // follow the new row's quantity.
                    this._subAssemblyItemRows = new System.Collections.Generic.List<SubAssemblyItemRow>();
                    // The new row's quantity is always 1 here, so AddOrInsertItemInSubAssemblyGuid
                    // is called with 1.
                    this.AddOrInsertItemInSubAssemblyGuid(row.PREASS_QTE.ToInt32(0));
                }
            }
            
            /// <summary>
            /// Makes the given row the current sub-assembly link and routes its property changes to
            /// OnRelatedRowPropertyChanged.
            /// </summary>
            private void AttachSubAssemblyRow(NormeLin.Plm.SubAssembly.SubAssembly_Row subAssemblyRow)
            {
                this._subAssemblyRow = subAssemblyRow;
                // The handler is added on each attach and never removed here, so attaching the
                // same row twice makes OnRelatedRowPropertyChanged run twice for each change.
                this._subAssemblyRow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnRelatedRowPropertyChanged);
            }
            
            /// <summary>
            /// Links this part to the view's assembly with a new key-assembly row, then rebuilds
            /// the part's item rows from that row's quantity.
            /// </summary>
            private void CreateKeyAssRow()
            {
                NormeLin.Plm.KeyAss.KeyAss_Row row = new NormeLin.Plm.KeyAss.KeyAss_Row(this._partViewTable.GetKeyAssTable().GetTable());
                row[GetOtherDecodeString(151932)] = this._partRow[GetOtherDecodeString(151932)];
                row.PCE_ID = this._partRow.PCE_ID;
                row.ASS_ID = this._partViewTable.GetAssId();
                if (Param.GestionRevision)
                {
                    row.KEYR_REV = this._partViewTable.ComNbRev;
                    row.ComNbRev = this._partViewTable.ComNbRev;
                }
                // The column is set only when the row exposes it, so tables without that column
                // are left unchanged.
                if (row.ContainProperty(GetOtherDecodeString(151924)))
                {
                    row[GetOtherDecodeString(151924)] = 1;
                }
                this._partViewTable.GetKeyAssTable().NewRow(row);
                this.AttachKeyAssRow(row);
                // The item list is emptied before UpdateItemCount, so the count starts from zero.
                // Product rows skip the update and keep an empty list.
                this._partItemRows = new System.Collections.Generic.List<PartItemRow>();
                if ((this.RowIsProduct == false))
                {
                    // A quantity that cannot be converted counts as 0 items.
                    this.UpdateItemCount(this._keyAssRow.KEYR_QTY.ToInt32(0));
                }
            }
            
            /// <summary>
            /// Stores the key-assembly link and subscribes OnKeyAssPropertyChanged to it. The
            /// handler is added on every call and is not removed here.
            /// </summary>
            private void AttachKeyAssRow(NormeLin.Plm.KeyAss.KeyAss_Row keyAssRow)
            {
                this._keyAssRow = keyAssRow;
                this._keyAssRow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnKeyAssPropertyChanged);
            }
            
            /// <summary>
            /// Builds a detached row of the part table and copies each column whose name also
            /// exists in the source. For example, with a source holding A and B and a table holding
            /// A and C, only A is copied and C keeps its default. The row is not added to the
            /// table; callers do that.
            /// </summary>
            private System.Data.DataRow CopyToPartDataRow(System.Data.DataRow source)
            {
                string columnName = "";
                int i = 0;
                DataRow row = ((DataTable)this._partViewTable.GetPartTable().GetTable()).NewRow();
                for (i = 0; (i < ((DataTable)this._partViewTable.GetPartTable().GetTable()).Columns.Count); i = (i + 1))
                {
                    columnName = ((DataTable)this._partViewTable.GetPartTable().GetTable()).Columns[i].ColumnName;
                    if (source.Table.Columns.Contains(columnName))
                    {
                        row[columnName] = source[columnName];
                    }
                }
                return row;
            }
            
            /// <summary>
            /// Returns a detached sub-assembly row filled with both part ids, the two extra values
            /// and the view's revision. The revision is written here whether or not revision
            /// management is on.
            /// </summary>
            private System.Data.DataRow NewSubAssemblyDataRow(int parentPartId, int childPartId, int firstExtraValue, int secondExtraValue)
            {
                System.Data.DataRow row = ((System.Data.DataTable)this._partViewTable.GetSubAssemblyTable().GetTable()).NewRow();
                row[GetOtherDecodeString(151792)] = parentPartId;
                row[GetOtherDecodeString(151764)] = childPartId;
                row[GetOtherDecodeString(151723)] = firstExtraValue;
                row[GetOtherDecodeString(151742)] = this._partViewTable.ComNbRev;
                row[GetOtherDecodeString(151689)] = secondExtraValue;
                return row;
            }
            
            /// <summary>
            /// Returns the part's date on its own for GUID rows and when the view has no assembly
            /// (id -1). Otherwise it returns the later of the part date and the link row's date,
            /// using the sub-assembly link for sub-assembly parts and the key-assembly link for the
            /// rest. On a tie the link date is returned, which is the same value.
            /// </summary>
            private object GetLatestDate(GetDateType dateType)
            {
                System.DateTime time = this.GetPartRow().GetDate(dateType);
                if (this.RowHaveGUID)
                {
                    return time;
                }
                if ((this.PartViewTable.GetAssId() == -1))
                {
                    return time;
                }
                System.DateTime time2 = ((this.RowIsPartOfSubAssembly == false)
                            ? this.GetKeyAssRow().GetDate(dateType)
                            : this.GetSubAssemblyRow().GetDate(dateType));
                if ((time <= time2))
                {
                    return time2;
                }
                return time;
            }
            
            /// <summary>
            /// Refreshes the key-assembly row from storage, using the part id and the link's
            /// assembly id. Virtual and GUID rows are left as they are.
            /// </summary>
            private void ReloadKeyAssRow()
            {
                if (((this.RowIsVirtuelle == false) 
                            && (this.RowHaveGUID == false)))
                {
                    int pCE_ID = Convert.ToInt32(this.PCE_ID);
                    int aSS_ID = Convert.ToInt32(this.GetKeyAssRow().ASS_ID);
                    System.Data.DataRow dataRowByPceIdAndAssId = KeyAss_Factory.GetDataRowByPceIdAndAssId(pCE_ID, aSS_ID);
                    this.GetKeyAssRow().UpdateWithDataRow(dataRowByPceIdAndAssId, true, null);
                }
            }
            
            /// <summary>
            /// Refreshes the sub-assembly row from storage, using its child and parent part ids.
            /// Virtual and GUID rows are left as they are.
            /// </summary>
            private void ReloadSubAssemblyRow()
            {
                if (((this.RowIsVirtuelle == false) 
                            && (this.RowHaveGUID == false)))
                {
                    int pCE_ID = Convert.ToInt32(this.GetSubAssemblyRow().PCE_ID);
                    int pRE_ID = Convert.ToInt32(this.GetSubAssemblyRow().PRE_ID);
                    System.Data.DataRow dataRowByPceIdAndPreId = SubAssembly_Factory.GetDataRowByPceIdAndPreId(pCE_ID, pRE_ID);
                    this.GetSubAssemblyRow().UpdateWithDataRow(dataRowByPceIdAndPreId, true, null);
                }
            }
            
            /// <summary>
            /// Runs only while amv is set. A top-level row always ends with amv cleared and the
            /// master part set. A sub-assembly row does nothing at all when it has no parent.
            /// </summary>
            private void LoadVirtualRow()
            {
                if (this.amv)
                    {
                        NormeLin.Plm.Part.Part_Row partPceNamAndComId = default(NormeLin.Plm.Part.Part_Row);
                        System.Data.DataRow byPceNamAndComIdForPartView = default(System.Data.DataRow);
                        System.Collections.Generic.List<System.Data.DataRow> guidWithPceNamList = null;
                        // The stored lookup also returns, through the out list, the guid rows
                        // passed on to ImportPartRows. The next line checks the in-memory part
                        // table separately.
                        byPceNamAndComIdForPartView = NormeLin.Plm.Part.Part_Factory.GetByPceNamAndComIdForPartView(((string)(this._change_pce_nam_value)), this.PartViewTable.GetComId(), out guidWithPceNamList, true);
                        partPceNamAndComId = this._partViewTable.GetPartTable().FindName(this.PartViewTable.GetComId(), ((string)(this._change_pce_nam_value)));
                        if ((this.RowIsPartOfSubAssembly == false))
                            {
                                // If the part is no longer in the database, any stale in-memory
                                // copy is removed before CreatePartRow runs.
                                if ((byPceNamAndComIdForPartView == null))
                                    {
                                        if ((partPceNamAndComId != null))
                                        {
                                            this._partViewTable.GetPartTable().Remove(partPceNamAndComId);
                                        }
                                        this.CreatePartRow(false);
                                    }
                                else
                                    if ((partPceNamAndComId != null))
                                {
                                    // The part is stored and already in memory, so the in-memory
                                    // row is committed instead of importing a second copy.
                                    this.CommitPartRow(partPceNamAndComId, false);
                                }
                                else
                                {
                                    // The part is stored but not yet in memory, so its item rows
                                    // are loaded by the stored part's id and imported together
                                    // with its children.
                                    NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Table subAssemblyItemTable = NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Factory.GetByPreId(byPceNamAndComIdForPartView[GetOtherDecodeString(151683)].ToInt32(-1));
                                    this.ImportPartRows(byPceNamAndComIdForPartView, guidWithPceNamList, subAssemblyItemTable, false);
                                }
                                // A key-assembly row is created on all three paths above.
                                this.CreateKeyAssRow();
                                if (Param.GestionGuid)
                                {
                                    if (this.HaveGuid)
                                        {
                                            // Guids are built for the assembly first. Then each
                                            // item row without guids receives them; with
                                            // pre-assembly on, this extends to the sub-assembly
                                            // items of each child row.
                                            this._partViewTable.BuildGuidForAssembly(this.HaveInternalGuid);
                                            foreach (PartItemRow partItemRow in this._partItemRows)
                                            {
                                                if ((partItemRow.GuidList.Count == 0))
                                                {
                                                    this.AddGuidRows(partItemRow, true);
                                                }
                                                }
                                            if (Param.bPreAssemblage)
                                                {
                                                    foreach (PartView_Row partViewRow in this.ChildRows)
                                                    {
                                                        foreach (SubAssemblyItemRow subAssemblyItemRow in partViewRow._subAssemblyItemRows)
                                                        {
                                                            if ((subAssemblyItemRow.GuidList.Count == 0))
                                                                {
                                                                    partViewRow.AddGuid(subAssemblyItemRow);
                                                                }
                                                        }
                                                    }
                                                }
                                        }
                                }
                                this.amv = false;
                                this.OnPropertyChanged();
                                // The master part is chosen only after amv is cleared and change
                                // listeners are notified.
                                this.PartViewTable.SetMasterPartAuto(this);
                                return;
                            }
                        if (this.ParentRow != null)
                        {
                            // Neither in memory nor stored: a new part and a new link under the
                            // parent are created.
                            if (((partPceNamAndComId == null) 
                                        && (byPceNamAndComIdForPartView == null)))
                            {
                                this.CreatePartRow(false);
                                this.CreateSubAssemblyRow();
                            }
                            else
                                if ((partPceNamAndComId != null))
                            {
                                // An in-memory part is committed and linked only when FindPreID
                                // finds no sub-assembly row for its id; otherwise nothing is
                                // created.
                                if ((this.PartViewTable.GetSubAssemblyTable().FindPreID(Convert.ToInt32(partPceNamAndComId.PCE_ID)) == null))
                                {
                                    this.CommitPartRow(partPceNamAndComId, false);
                                    this.CreateSubAssemblyRow();
                                }
                            }
                            else
                                if ((byPceNamAndComIdForPartView != null))
                            {
                                // A stored part is imported and linked only when it came back
                                // without guid rows; with guid rows, nothing is created on this
                                // path.
                                if (((guidWithPceNamList == null) 
                                            || (guidWithPceNamList.Count == 0)))
                                    {
                                        NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Table subAssemblyItemTable = NormeLin.Plm.SubAssembly_Item.SubAssembly_Item_Factory.GetByPreId(byPceNamAndComIdForPartView[GetOtherDecodeString(151683)].ToInt32(-1));
                                        this.ImportPartRows(byPceNamAndComIdForPartView, guidWithPceNamList, subAssemblyItemTable, false);
                                        this.CreateSubAssemblyRow();
                                    }
                            }
                            // The child collection is reset on every sub-assembly path, including
                            // those that created nothing.
                            this.ResetSubAssemblyRowCollection();
                            this.amv = false;
                            if ((this.ParentRow != null))
                            {
                                if ((this.ParentRow.SubAssemblyRowCollection != null))
                                {
                                    if ((this.ParentRow.SubAssemblyRowCollection.GetDefaultToolings() != null))
                                    {
                                        // When the parent's collection has default toolings, the
                                        // part's tooling is refreshed first, then each default
                                        // tooling is added at the view's revision.
                                        this.UpdateParttool(false);
                                        foreach (Usinage usinage in this.ParentRow.SubAssemblyRowCollection.GetDefaultToolings())
                                        {
                                            this.AddPartToolSubAssembly(usinage, this.PartViewTable.ComNbRev);
                                        }
                                    }
                                }
                            }
                            this.OnPropertyChanged();
                        }
                    }
            }
            
            /// <summary>
            /// Gives this row a new child collection bound to itself, dropping the previous one.
            /// </summary>
            private void ResetSubAssemblyRowCollection()
            {
                this.SetSubAssemblyRowCollection(new SubAssemblyRowCollection(this));
            }
            
            private void SetSubAssemblyRowCollection(SubAssemblyRowCollection collection)
            {
                this._subAssemblyRowCollection = collection;
            }
            
            /// <summary>
            /// Resolves the markup by falling back through assembly, drawing, project and product
            /// values, then the family value. Each level is tried only when its id is positive and
            /// nothing non-null has been found yet. The family value also replaces a result that
            /// converts to 0. For example, if the assembly returns 0, the drawing, project and
            /// product levels are skipped because 0 is not null, and the family value is returned.
            /// </summary>
            private object GetMajoration(int projectId, int drawingId, int assemblyId)
            {
                object obj2 = null;
                if ((assemblyId > 0))
                {
                    obj2 = Assembly_Factory.GetAssemblyMajoration(assemblyId);
                }
                if ((obj2.IsNullOrDbNull() && (drawingId > 0)))
                {
                    obj2 = Drawing_Factory.GetDrawingMajoration(drawingId);
                }
                if ((obj2.IsNullOrDbNull() && (projectId > 0)))
                {
                    obj2 = Project_Factory.GetProjectMajoration(projectId);
                }
                if (obj2.IsNullOrDbNull())
                {
                    obj2 = this._partRow.PRD_MAJO;
                }
                if ((obj2.IsNullOrDbNull() 
                        || (obj2.ToInt32(0) == 0)))
                {
                    obj2 = this._partRow.FAM_MAJO;
                }
                return obj2;
            }
            
            /// <summary>
            /// Post-multiplies every item matrix by the given matrix; items without a matrix are
            /// left alone.
            /// </summary>
            public void UpdateItemMatrix(ValvoNia.Cad.Geometry.Array.Matrix matrix)
            {
                // Items are built on first use by creating the key-assembly row, which fills
                // _partItemRows.
                if ((this._partItemRows == null))
                {
                    this.CreateKeyAssRow();
                }
                foreach (PartItemRow partItemRow in this._partItemRows)
                {
                    if (partItemRow.Item.HaveMatrix)
                    {
                        partItemRow.Item.Matrix = partItemRow.Item.Matrix * matrix;
                    }
                }
            }
            
            /// <summary>
            /// Forwards the check state only when a part row is attached; otherwise the call does
            /// nothing.
            /// </summary>
            public void SetPartCheckState(ValvoNia.Base.Enums.PartCheckState state, bool errorImport)
            {
                if ((this._partRow == null == false))
                {
                    this._partRow.SetPartCheckState(state, errorImport);
                }
            }
            
            /// <summary>
            /// Raises a change notification for a single named property so that bound progress
            /// displays refresh.
            /// </summary>
            public void UpdateProgressMonitor()
            {
                this.OnPropertyChanged(GetOtherDecodeString(153054));
            }
        }
}
