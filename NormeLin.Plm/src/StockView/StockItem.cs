/*
 * Keeps a stock row whose length and profile, material and treatment values come from a list of
 * child rows. The constructor subscribes to that list's ListChanged event. Each add, delete, move
 * or change then updates this row: one child passes on its PRF_ID, MAT_ID and TRT_ID, no children
 * clears them, and the length is recomputed. InsertSubItem links a source row as a new child and
 * takes one unit from that row's quantity. Once the quantity reaches zero, the source row's view
 * entry is removed. Dispose unsubscribes and empties the list.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;

using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;

using System;
using System.Linq;
using System.ComponentModel;

using Jalvavel.Processes.Base;

namespace NormeLin.Plm.StockView {
        /// <summary>
        /// The same child list is exposed through NestDorrevikRabViewRowList, ChildRows and the
        /// IExpandParentObject binding list.
        /// </summary>
        public class StockItem:StockViewRow,IExpandParentObject<StockItemRab> {
                /// <summary>
                /// Stays null when the constructor receives no list. Dispose also sets it back to
                /// null.
                /// </summary>
                private StockRabViewTable nestDorrevikRabViewRowList;
                /// <summary>
                /// Changed only by the Expand setter, so it follows what the view table was last
                /// told.
                /// </summary>
                private bool expandOn;

                public bool IsCutToLength {
                        // True only when NST_CTL converts to exactly 1. Any other value, or the 0
                        // fallback passed to ToInt32, gives false.
                        get { return NestDorrevikRow.NST_CTL.ToInt32(0)==1; }
                }

                public override object Expand {
                        // Returns "" when there are no children, "-" while expanded and "+" while
                        // collapsed.
                        get { return nestDorrevikRabViewRowList!=null && nestDorrevikRabViewRowList.Count>0 ? (expandOn ? "-" : "+") : ""; }
                        set {
                                if(nestDorrevikRabViewRowList!=null && nestDorrevikRabViewRowList.Count>0) {
                                        // Acts only when the requested symbol differs from the
                                        // current state. "-" while collapsed expands and "+" while
                                        // expanded collapses. The same symbol again, or any other
                                        // text, does nothing.
                                        if((value.ToString().Trim()=="-" && !expandOn)||(expandOn && value.ToString().Trim()=="+")) {
                                                this.expandOn=!expandOn;
                                                // Receives the negation of the new state, for
                                                // example false right after the row expands.
                                                this.NestDorrevikViewTable.ExpandRow(this,!expandOn);
                                                this.OnPropertyChanged("Expand");
                                        }
                                }
                        }
                }

                public StockRabViewTable NestDorrevikRabViewRowList {
                        get { return nestDorrevikRabViewRowList; }
                }

                public SortableBindingList<StockItemRab> ChildRows {
                        get { return this.nestDorrevikRabViewRowList; }
                }

                System.ComponentModel.IBindingList IExpandParentObject.ChildRowBindingList {
                        get { return this.nestDorrevikRabViewRowList; }
                }

                /// <summary>
                /// The row is passed to the base constructor before this null check runs. The
                /// handler is attached before the field is assigned.
                /// </summary>
                public StockItem(NormeLin.Plm.Neststk.Neststk_Row nestDorrevikRow,StockViewTable nestDorrevikViewTable, StockRabViewTable nestDorrevikRabViewRowList) : base(nestDorrevikViewTable,nestDorrevikRow) {
                        if(nestDorrevikRow==null) {
                                throw new ArgumentNullException();
                        }
                        if(nestDorrevikRabViewRowList!=null) {
                                nestDorrevikRabViewRowList.ListChanged+=ChildRowList_ListChanged;
                                this.nestDorrevikRabViewRowList=nestDorrevikRabViewRowList;
                        }
                }

                protected override void NestDorrevikViewRowPropertyChanged(object sender, PropertyChangedEventArgs e) {
                        // A length change on the underlying row is raised again as a change of
                        // this item.
                        if(e.PropertyName=="NST_LEN") {
                                this.OnPropertyChanged(e.PropertyName);
                        }
                        // Edits to NST_TRM, MAT_ID or TRT_ID make the row run UpdateManager before
                        // the base handling.
                        if(e.PropertyName=="NST_TRM"||e.PropertyName=="MAT_ID"||e.PropertyName=="TRT_ID") {
                                this.NestDorrevikRow.UpdateManager();
                        }
                        base.NestDorrevikViewRowPropertyChanged(sender,e);
                }

                protected override void OnPropertyChanged(string propertyName) {
                        // A change of NST_CTL recomputes the length first, so listeners notified
                        // afterwards see the new NST_LEN.
                        if(propertyName=="NST_CTL") {
                                this.CalculateNestDorrevikLength();
                        }
                        base.OnPropertyChanged(propertyName);
                }

                public override void Dispose() {
                        base.Dispose();
                        if(nestDorrevikRabViewRowList!=null) {
                                // The handler is detached before Clear, so clearing the list does
                                // not run ChildRowList_ListChanged on a disposed item.
                                nestDorrevikRabViewRowList.ListChanged-=ChildRowList_ListChanged;
                                nestDorrevikRabViewRowList.Clear();
                                nestDorrevikRabViewRowList=null;
                        }
                }

                public override bool IsReadOnlyProperty(string PropertyName) {
                        bool isReadOnlyProperty=base.IsReadOnlyProperty(PropertyName);
                        // For Raboutage rows the base does not already lock, every property except
                        // NST_QTY and NST_CTL becomes read-only.
                        if(!isReadOnlyProperty && this.Type==StockViewRowType.Raboutage) {
                                return (PropertyName!="NST_QTY" && PropertyName!="NST_CTL");
                        }
                        return isReadOnlyProperty;
                }

                public override bool CanDeleteObject() {
                        // Deletion is allowed only while NST_USED_QTY converts to 0.
                        return this.NST_USED_QTY.ToInt32(0)==0;
                }

                public StockItemRab InsertSubItem(NormeLin.Plm.Neststk.Neststk_Row nestDorrevikRow) {
                        StockItemRab nestRabRow = null;
                        // The guard applies only when the source row has the same NST_ID as this
                        // parent. It throws if that row is missing from the table while its
                        // quantity is still positive.
                        if(nestDorrevikRow.NST_ID.ToInt32(0)==this.NestDorrevikRow.NST_ID.ToInt32(0)) {
                                if(!this.NestDorrevikViewTable.NestDorrevikTable.Contains(nestDorrevikRow) && nestDorrevikRow.NST_QTY.ToInt32(0)>0) {
                                        throw new InvalidOperationException();
                                }
                        }
                        // The link row is built against the schema of the table behind
                        // NestDorrevikRabTable.
                        NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Row nestDorrevikRabRow=new NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Row(this.NestDorrevikViewTable.NestDorrevikRabTable.GetTable());
                        nestRabRow=new StockItemRab(nestDorrevikRow,nestDorrevikRabRow,this.NestDorrevikViewTable,this);
                        // The order number is 1-based and appended: with two children already
                        // present, the new link gets RAB_ORD 3.
                        nestDorrevikRabRow.RAB_ORD=this.nestDorrevikRabViewRowList.Count+1;
                        // RAB_ID points to this parent and NST_ID to the source row, which ties
                        // parent and child together.
                        nestDorrevikRabRow.RAB_ID=this.NestDorrevikRow.NST_ID;
                        nestDorrevikRabRow.NST_ID=nestDorrevikRow.NST_ID;
                        this.NestDorrevikViewTable.NestDorrevikRabTable.NewRow(nestDorrevikRabRow);
                        // Adding raises ListChanged, which runs ChildRowList_ListChanged and
                        // recomputes this row's length outside InitMode.
                        this.nestDorrevikRabViewRowList.Add(nestRabRow);
                        // One unit of the source row is consumed for each insertion. A quantity of
                        // 3 becomes 2.
                        nestDorrevikRow.NST_QTY=(Convert.ToInt32(nestDorrevikRow.NST_QTY)-1);
                        // When the last unit is used, every view row that wraps the source row is
                        // disposed and removed with BaseRemoveItem.
                        if(Convert.ToInt32(nestDorrevikRow.NST_QTY)==0) {
                                for(int n=0;n<this.NestDorrevikViewTable.Count;n++) {
                                        if(this.NestDorrevikViewTable[n].NestDorrevikRow==nestDorrevikRow) {
                                                StockViewRow nestDorrevikViewRow=this.NestDorrevikViewTable[n];
                                                nestDorrevikViewRow.Dispose();
                                                this.NestDorrevikViewTable.BaseRemoveItem(this.NestDorrevikViewTable.IndexOf(nestDorrevikViewRow));
                                        }
                                }
                        }
                        return nestRabRow;
                }

                public StockItem AddNewCopyRow() {
                        // The copy is made by the view table, which receives this item as the
                        // template.
                        return this.NestDorrevikViewTable.AddNewCopyRow(this);
                }

                private void ChildRowList_ListChanged(object sender,ListChangedEventArgs e) {
                        bool isChildCntChanged=false;
                        // Nothing is updated while the view table is in InitMode.
                        if(!this.NestDorrevikViewTable.InitMode) {
                                if((e.ListChangedType==ListChangedType.ItemAdded || e.ListChangedType==ListChangedType.ItemDeleted || e.ListChangedType==ListChangedType.ItemMoved)) {
                                        if(e.ListChangedType==ListChangedType.ItemAdded || e.ListChangedType==ListChangedType.ItemDeleted) {
                                                // With exactly one child the parent takes that
                                                // child's PRF_ID, MAT_ID and TRT_ID. With none they
                                                // are reset to DBNull.
                                                if(this.nestDorrevikRabViewRowList.Count==1) {
                                                        this.NestDorrevikRow.PRF_ID=this.nestDorrevikRabViewRowList[0].PRF_ID;
                                                        this.NestDorrevikRow.MAT_ID=this.nestDorrevikRabViewRowList[0].MAT_ID;
                                                        this.NestDorrevikRow.TRT_ID=this.nestDorrevikRabViewRowList[0].TRT_ID;
                                                }
                                                else if(this.nestDorrevikRabViewRowList.Count==0) {
                                                        this.NestDorrevikRow.PRF_ID=DBNull.Value;
                                                        this.NestDorrevikRow.MAT_ID=DBNull.Value;
                                                        this.NestDorrevikRow.TRT_ID=DBNull.Value;
                                                        // When the table is set to delete empty items, this
                                                        // item removes itself. The flag then skips the
                                                        // ChildCnt notification and the length update.
                                                        if(this.NestDorrevikViewTable.DeleteEmptyButtWelding) {
                                                                this.NestDorrevikViewTable.Remove(this);
                                                                isChildCntChanged=true;
                                                        }
                                                }
                                        }
                                        if(!isChildCntChanged) {
                                                this.OnPropertyChanged("ChildCnt");
                                        }
                                }
                                // Also runs for change types other than add, delete and move, such
                                // as a child's length being edited. The length therefore stays
                                // current.
                                if(!isChildCntChanged) {
                                        this.CalculateNestDorrevikLength();
                                }
                        }
                }

                /// <summary>
                /// The length is the sum of the child lengths minus one NST_TOL for each joint
                /// between children. Lengths 1000, 2000 and 1500 with tolerance 5 give 4500 − 2×5 =
                /// 4490. With no children the length is 0.
                /// </summary>
                private void CalculateNestDorrevikLength() {
                        if(this.nestDorrevikRabViewRowList.Count>0) {
                                double rabLen=0;
                                for(int n=0;n<this.nestDorrevikRabViewRowList.Count;n++) {
                                        rabLen+=this.nestDorrevikRabViewRowList[n].NST_LEN.ToDouble(0);
                                }
                                double tols=0;
                                if(this.nestDorrevikRabViewRowList.Count>0) {
                                        tols=(this.nestDorrevikRabViewRowList.Count-1)*this.NestDorrevikRow.NST_TOL.ToDouble(0);
                                }
                                this.NestDorrevikRow.NST_LEN=(rabLen-(tols));
                        }
                        else {
                                this.NestDorrevikRow.NST_LEN=0;
                        }
                }
        }
}
