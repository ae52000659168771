/*
 * Drives the quantity buttons of a nesting preview for one selected cutting item. A private
 * mediator hooks click handlers onto four buttons, changes the item's BAR_QTY when they are
 * clicked, and works out which buttons are enabled. SetItem swaps the watched item and moves the
 * event subscriptions from the old rows to the new ones. Update runs again when the item or its
 * rows report a BAR_QTY or BAR_CHU change, or when the read-only flag is set. SetOptimizeCutting
 * supplies the cutting that the max and explode buttons use, and the remaining classes are event
 * argument carriers.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model;
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Control associated to an optimize cutting operation, that allows to configuration certains details.
    /// </summary>
    public partial class CurrentNestingPreview : ValvoNia.UI.SpUserControl, SOLVEVANReadOnly
    {

        /// <summary>
        /// Links one cutting item to the buttons that edit its quantity; only one item is watched
        /// at a time.
        /// </summary>
        private class ControlAppearanceMediator : IDisposable, SOLVEVANReadOnly
        {
            /// <summary>
            /// Starts false, so the buttons stay editable until SetReadOnly is called through the
            /// SOLVEVANReadOnly interface.
            /// </summary>
            private bool ReadOnly;
            private ButtonItem btnIncrease;
            private ButtonItem btnDecrease;
            private ButtonItem btnIncreaseMax;
            private ButtonItem btnExplodeQuantity;
            private NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting;
            /// <summary>
            /// When null, no row is watched and Update disables the increase, decrease and explode
            /// buttons.
            /// </summary>
            private NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem item;
            /// <summary>
            /// Every button is checked before it is stored, because Update dereferences them. The
            /// final Update runs with no item, so increase, decrease and explode start disabled.
            /// </summary>
            public ControlAppearanceMediator(ButtonItem btnIncrease, ButtonItem btnDecrease, ButtonItem btnIncreaseMax, ButtonItem btnExplodeQuantity)
            {
                if (btnIncrease == null)
                {
                    throw new ArgumentNullException("btnIncrease");
                }

                if (btnDecrease == null)
                {
                    throw new ArgumentNullException("btnDecrease");
                }

                if (btnIncreaseMax == null)
                {
                    throw new ArgumentNullException("btnIncreaseMax");
                }

                if (btnExplodeQuantity == null)
                {
                    throw new ArgumentNullException("btnExplodeQuantity");
                }

                this.btnIncrease = btnIncrease;
                this.btnDecrease = btnDecrease;
                this.btnIncreaseMax = btnIncreaseMax;
                this.btnExplodeQuantity = btnExplodeQuantity;

                this.btnIncrease.Click += BtnIncrease_Click;
                this.btnDecrease.Click += BtnDecrease_Click;
                this.btnIncreaseMax.Click += BtnIncreaseMax_Click;
                this.btnExplodeQuantity.Click += BtnExplodeQuantg_Click;
                this.Update();
            }

            /// <summary>
            /// Detaches from the previous item and its NestDetRow and ParentRow before attaching to
            /// the new one, so old rows stop driving these buttons. A null, disposing or disposed
            /// row leaves no item watched, and Update always runs afterwards.
            /// </summary>
            public void SetItem(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem nestingItemRow)
            {
                if (this.item != null)
                {
                    this.item.PropertyChanged -= Item_PropertyChanged;
                    this.item.Disposing -= Item_Disposing;
                    this.item.NestDetRow.PropertyChanged -= NestingItemRow_PropertyChanged;
                    this.item.ParentRow.PropertyChanged -= NestBarRow_PropertyChanged;
                    this.item = null;
                }

                if (nestingItemRow != null && !nestingItemRow.IsDisposing && !nestingItemRow.IsDisposed)
                {
                    this.item = nestingItemRow;
                    this.item.Disposing += Item_Disposing;
                    this.item.PropertyChanged += Item_PropertyChanged;
                    this.item.NestDetRow.PropertyChanged += NestingItemRow_PropertyChanged;
                    this.item.ParentRow.PropertyChanged += NestBarRow_PropertyChanged;
                }

                this.Update();
            }

            public void SetOptimizeCutting(NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting)
            {
                this.optimizeCutting = optimizeCutting;
            }

            /// <summary>
            /// SetItem(null) runs before btnIncrease is cleared because SetItem calls Update, which
            /// reads btnIncrease. Each button is nulled after it is detached, so a second Dispose
            /// does nothing.
            /// </summary>
            public void Dispose()
            {
                if (btnIncrease != null)
                {
                    this.SetItem(null);
                    btnIncrease.Click -= BtnIncrease_Click;
                    btnIncrease = null;
                }

                if (btnDecrease != null)
                {
                    btnDecrease.Click -= BtnDecrease_Click;
                    btnDecrease = null;
                }

                if (btnIncreaseMax != null)
                {
                    btnIncreaseMax.Click -= BtnIncreaseMax_Click;
                    btnIncreaseMax = null;
                }

                if (btnExplodeQuantity != null)
                {
                    btnExplodeQuantity.Click -= BtnExplodeQuantg_Click;
                    btnExplodeQuantity = null;
                }

            }

            /// <summary>
            /// The &amp;&amp; chains test item != null before they read its members. For example,
            /// with BAR_QTY 1 and a maximum of 4, increase is enabled while decrease and explode
            /// are disabled, since those two need more than one part. All three are disabled while
            /// ParentRow.IsInHandling is set or IsPackageElements returns true.
            /// </summary>
            private void Update()
            {
                this.btnIncrease.Enabled = (!this.ReadOnly && item != null && !IsPackageElements(this.item) && item.BAR_QTY.ToInt32(0) < item.GetMaxNestingElementQuantity() && !this.item.ParentRow.IsInHandling);
                this.btnDecrease.Enabled = (!this.ReadOnly && item != null && !IsPackageElements(this.item) && item.BAR_QTY.ToInt32(0) > 1 && !this.item.ParentRow.IsInHandling);
                this.btnExplodeQuantity.Enabled = (!this.ReadOnly && item != null && !IsPackageElements(this.item) && item.BAR_QTY.ToInt32(0) > 1 && !this.item.ParentRow.IsInHandling);
            }

            private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName == nameof(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem.BAR_QTY))
                {
                    this.Update();
                }
            }

            /// <summary>
            /// Clears the watched item when its row starts disposing, which also removes every
            /// subscription on it and refreshes the buttons.
            /// </summary>
            private void Item_Disposing(object sender, EventArgs e)
            {
                this.SetItem(null);
            }

            /// <summary>
            /// Watches the BAR_CHU field on the item's NestDetRow, because the enabled state is
            /// recomputed from the row's data.
            /// </summary>
            private void NestingItemRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName == NormeLin.Plm.NestBar.NestBar_Table.Description.Fields.BAR_CHU)
                {
                    this.Update();
                }
            }

            private void NestBarRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName == nameof(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem.BAR_QTY))
                {
                    this.Update();
                }
            }

            /// <summary>
            /// The guard repeats the increase limit of Update, so a click never pushes BAR_QTY past
            /// GetMaxNestingElementQuantity.
            /// </summary>
            private void BtnIncrease_Click(object sender, EventArgs e)
            {
                if (!this.ReadOnly && item != null && item.BAR_QTY.ToInt32(0) < this.item.GetMaxNestingElementQuantity())
                {
                    this.item.BAR_QTY = this.item.BAR_QTY.ToInt32(0) + 1;
                }
            }

            /// <summary>
            /// Keeps at least one part, matching the decrease rule in Update.
            /// </summary>
            private void BtnDecrease_Click(object sender, EventArgs e)
            {
                if (!this.ReadOnly && item != null && item.BAR_QTY.ToInt32(0) > 1)
                {
                    this.item.BAR_QTY = this.item.BAR_QTY.ToInt32(0) - 1;
                }
            }

            /// <summary>
            /// Adds parts one at a time and calls IsValidRemain after each one. It needs
            /// SetOptimizeCutting to have been called first.
            /// </summary>
            private void BtnIncreaseMax_Click(object sender, EventArgs e)
            {
                if (!this.ReadOnly && item != null)
                {
                    // The maximum is read once, before the loop starts.
                    var maxQuantity = item.GetMaxNestingElementQuantity();
                    // The top check makes the do-while exit at once if the item is already at the
                    // maximum.
                    do
                    {
                        if (this.item.BAR_QTY.ToInt32(0) >= maxQuantity)
                        {
                            break;
                        }

                        this.item.BAR_QTY = this.item.BAR_QTY.ToInt32(0) + 1;
                        bool validAdd = this.optimizeCutting.LinearNestingManager.IsValidRemain();
                        // Undoes the last addition when the remainder becomes invalid. For
                        // example, with a maximum of 5 and BAR_QTY at 2, a rejection at 4 leaves
                        // the quantity at 3.
                        if (!validAdd)
                        {
                            this.item.BAR_QTY = this.item.BAR_QTY.ToInt32(0) - 1;
                            break;
                        }
                    } while (this.item.BAR_QTY.ToInt32(0) < maxQuantity && item.Length <= this.item.ParentRow.NestBarRow.BAR_CHU.ToDouble(0));
                }
            }

            /// <summary>
            /// Splits a grouped line into single parts.
            /// </summary>
            private void BtnExplodeQuantg_Click(object sender, EventArgs e)
            {
                if (!this.ReadOnly && this.optimizeCutting != null && this.item != null)
                {
                    // Every copy is inserted at itemIndex + 1, so all copies sit right after the
                    // item. Each copy keeps the item's ITM_RET.
                    int itemIndex = this.optimizeCutting.ChildRows.IndexOf(this.item);
                    int bar_QTY = this.item.BAR_QTY.ToInt32(0);
                    // The loop adds BAR_QTY - 1 copies, so a quantity of 1 or less adds none.
                    for (int i = 1; i < bar_QTY; i++)
                    {
                        this.optimizeCutting.AddPart(this.item.NestDetRow, itemIndex + 1, this.item.Flange, -1, false).ITM_RET = this.item.ITM_RET;
                    }

                    // Only after the copies are added is the grouped line itself set to a single
                    // part. For example, BAR_QTY 3 inserts two parts after the item, then sets
                    // the item to 1.
                    this.item.BAR_QTY = 1;
                }
            }

            /// <summary>
            /// As an explicit interface member, this can only be called through a SOLVEVANReadOnly
            /// reference. It refreshes the buttons at once.
            /// </summary>
            void SOLVEVANReadOnly.SetReadOnly(bool readOnly)
            {
                this.ReadOnly = readOnly;
                this.Update();
            }
        }
    }

    /// <summary>
    /// Carries the row about to be removed. Cancel is the only writable member, so a handler can
    /// change it while Row stays fixed.
    /// </summary>
    public class ChildRowRemovingEventArgs : System.EventArgs
    {
        private NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem row;
        private bool cancel;

        public NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem Row
        {
            get
            {
                return this.row;
            }
        }

        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }

        public ChildRowRemovingEventArgs(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem row, bool cancel)
        {
            this.row = row;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Carries the row that has been removed, and it cannot be changed after construction.
    /// </summary>
    public class ChildRowRemovedEventArgs : System.EventArgs
    {
        private NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem row;

        public NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem Row
        {
            get
            {
                return this.row;
            }
        }

        public ChildRowRemovedEventArgs(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem row)
        {
            this.row = row;
        }
    }

    public class SelectedIndexChangedEventArgs : System.EventArgs
    {
        private NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem selectedItem;

        public NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
        }

        /// <summary>
        /// The -1 initialiser is always replaced by the value passed to the only constructor.
        /// </summary>
        private int selectedIndex = -1;

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
        }

        public SelectedIndexChangedEventArgs(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem selectedItem, int selectedIndex)
        {
            this.selectedItem = selectedItem;
            this.selectedIndex = selectedIndex;
        }
    }

    /// <summary>
    /// Carries the cutting for which a stock change is requested.
    /// </summary>
    public class ChangeStockRequiredEventArgs : System.EventArgs
    {
        private NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting;

        public NormeLin.Plm.OptimizeCuttingView.OptimizeCutting OptimizeCutting
        {
            get
            {
                return optimizeCutting;
            }
        }

        public ChangeStockRequiredEventArgs(NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting)
        {
            this.optimizeCutting = optimizeCutting;
        }
    }
}
