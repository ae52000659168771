/*
 * Tears down a cutting row and its links to the shared view table and the 3D manager. OnDisposing
 * gives back quantities that the row's bar used, removes its sub-bar and bar rows from
 * NestBarTable, and renumbers or flags bar identifiers. It then releases the nesting manager, the
 * monitor view and the 3D manager. The 3D manager is created on first use by GetManager and
 * rebuilt if used after disposal. SuspendManager and SuspendToken keep a stack of nested suspend
 * states that must be released in reverse order, and the Check methods each return an error flag
 * with an optional message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using ValvoNia.Base.Collections;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.OptimizeCuttingView.GroupMacro;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Feedback.Processing_Monitor;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad;
using NormeLin.Plm.Cam3D;
using NestingType = ValvoNia.Base.Enums.NestingType;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>,
                                       ILinearNestingBar, ILinearNestingProfile, SOLVEVAN_Cam3DRowItem
    {
        #region Method disposed
        protected override void OnDisposing()
        {
            // The trim-cut sub-bar link is undone first, while the linked row and the trim cuts it
            // refers to are still in place for ClearTrimCut below.
            if (linkedOptimizeCutting != null)
                AvoidOptimizeCuttingTrimCutSubBar();

            // Check state is cleared only outside consumption nesting, and a MacroCheck state is
            // left as it is.
            if (GetNestingType() != NestingType.Consumption)
            {
                if (CheckState != NestBarCheckState.MacroCheck)
                    ClearCheckState();
            }

            ClearTrimCut(null);

            // A blank Expand is set to "-1" while child rows still exist, before the row leaves
            // the table and the base dispose runs.
            if (childRows != null)
            {
                if (Expand.ToString().Trim() == "")
                    Expand = "-1";
            }

            optimizeCuttingViewTable.Remove(this);

            base.OnDisposing();

            if (childRows != null)
            {
                // Children are removed from the end so the indices still to visit do not shift.
                // The handler is then detached so clearing and disposing the list raises nothing
                // back into this object.
                for (int i = childRows.Count - 1; i >= 0; i--)
                    childRows.Remove(childRows[i]);
                childRows.ListChanged -= OnListChanged;

                childRows.Clear();
                childRows.Dispose();
                childRows = null;
            }

            // Quantities are given back only when flag21 is false and the row deletes its base
            // rows.
            if (!flag21)
            {
                if (NestDorrevikRow != null)
                {
                    if (DeleteBaseRowOnDispose)
                    {
                        // The bar's quantity is returned to the source row, e.g. NST_USED_QTY 5
                        // and BAR_QTY 2 leave 3.
                        NestDorrevikRow.NST_USED_QTY = NestDorrevikRow.NST_USED_QTY.ToInt32() - nestBarRow.BAR_QTY.ToInt32();

                        if (NestDorrevikRow.PLO_ID != DBNull.Value && optimizeCuttingViewTable.PlateOffcutTable != null)
                        {
                            PlateOffcut_Row plateoffcut_row = optimizeCuttingViewTable.PlateOffcutTable.
                                                              FindPrimaryKey(NestDorrevikRow.PLO_ID.ToInt32(0));

                            if (plateoffcut_row != null)
                            {
                                plateoffcut_row.PLO_USED_QTY = plateoffcut_row.PLO_USED_QTY.ToInt32() - nestBarRow.BAR_QTY.ToInt32();
                                // Availability is clamped at zero, e.g. PLO_QTY 4 with
                                // PLO_USED_QTY 6 gives Math.Max(0, -2) = 0.
                                plateoffcut_row.AVAILABLE_QTY = Math.Max(0, plateoffcut_row.PLO_QTY.ToInt32() - plateoffcut_row.PLO_USED_QTY.ToInt32());
                            }
                        }

                        // When NST_IMP is 2 and the supplies module and company stock management
                        // are both on, the stock quantity follows the used quantity just reduced.
                        if (NestDorrevikRow.NST_IMP.ToInt32() == 2)
                        {
                            if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement)
                                NestDorrevikRow.NST_QTY = NestDorrevikRow.NST_USED_QTY;
                        }
                    }
                }
            }

            // Each sub-bar item is looked up by BAR_IDS, and ids not found are skipped. A found
            // row is removed only when base rows are deleted, and its BAR_ID is recorded in
            // BradavanSousBarreDelete first.
            if (sousBarreItems != null && sousBarreItems.Count > 0)
            {
                for (int i = 0; i < sousBarreItems.Count; i++)
                {
                    NestBar_Row row = optimizeCuttingViewTable.NestBarTable.FindPrimaryKey(sousBarreItems[i].BAR_IDS);
                    if (row != null)
                    {
                        if (DeleteBaseRowOnDispose)
                        {
                            optimizeCuttingViewTable.BradavanSousBarreDelete.Add(row.BAR_ID.ToInt32(0));

                            optimizeCuttingViewTable.NestBarTable.Remove(row);
                        }
                    }
                }
            }

            if (sousBarreObjects != null && sousBarreObjects.Count > 0)
            {
                if (DeleteBaseRowOnDispose)
                {
                    for (int i = 0; i < sousBarreObjects.Count; i++)
                    {
                        NestBar_Row row = sousBarreObjects[i].NestBarRow;
                        // Rows already deleted or detached are skipped, so each is removed only
                        // once.
                        if (row != null && row.State != DataRowState.Deleted && row.State != DataRowState.Detached)
                            optimizeCuttingViewTable.NestBarTable.Remove(row);
                    }
                }
            }

            if (nestBarRow != null)
            {
                // Unsubscribed before removal so later changes to the bar row no longer reach this
                // object.
                nestBarRow.PropertyChanged -= NestBarRow_PropertyChanged;

                if (DeleteBaseRowOnDispose)
                {
                    // Membership is read before Remove, because afterwards it can no longer be
                    // told whether the row was there. Identifiers are renumbered only when a row
                    // really left the table.
                    bool isExist = optimizeCuttingViewTable.NestBarTable.IndexOf(nestBarRow) >= 0;
                    optimizeCuttingViewTable.NestBarTable.Remove(nestBarRow);

                    if (isExist)
                    {
                        if (!flag21)
                        {
                            // With no filter the identifiers are renumbered at once; with a filter
                            // the renumbering is deferred by setting NeedTestBarIdt.
                            if (optimizeCuttingViewTable.Filter == string.Empty)
                                optimizeCuttingViewTable.NewBarIdtNumber();
                            else
                                optimizeCuttingViewTable.NeedTestBarIdt = true;
                        }
                    }

                }
                nestBarRow = null;
            }

            if (NestDorrevikRow != null)
            {
                NestDorrevikRow.PropertyChanged -= NestDorrevikRow_PropertyChanged;

                if (DeleteBaseRowOnDispose)
                {
                    // The delete event is raised when NST_CTL is 1 or 3, or when NST_IMP is 2 and
                    // the used quantity has fallen to 0 after the decrement above.
                    if (NestDorrevikRow.NST_CTL.ToInt32() == 1 ||
                        NestDorrevikRow.NST_CTL.ToInt32() == 3 ||
                        (NestDorrevikRow.NST_IMP.ToInt32() == 2 && (NestDorrevikRow.NST_USED_QTY.ToInt32() == 0)))
                        optimizeCuttingViewTable.OnDeleteCutToLengthDorrevikRow(new DeleteNestDorrevikRowEventArgs(NestDorrevikRow));
                }
                // The source row reference is kept when this row has a parent OptimizeCutting.
                if (ParentOptimizeCutting == null)
                    NestDorrevikRow = null;
            }

            flag01 = false;

            if (linearNestingManager != null)
            {
                linearNestingManager.Dispose();
                linearNestingManager = null;
            }

            if (linearNestingParameters != null)
            {
                linearNestingParameters.PropertyChanged -= LinearNestingParameters_PropertyChanged;
                linearNestingParameters = null;
            }

            if (processingMonitorView != null)
            {
                processingMonitorView.Dispose();
                processingMonitorView = null;
            }

            // The 3D manager is released last; any later GetManager call builds a new one.
            DisposeManager();
        }
        #endregion

        #region Override
        public override string ToString()
        {
            string TSooRet = Traduction.TradWord("");
            TSooRet = TSooRet + "" + BAR_IDT.ToString().Trim() + "";
            if (GetNestingType() == NestingType.Consumption)
                TSooRet = TSooRet + "" + BAR_IDX.ToStringValue(null);
            return TSooRet;
        }

        public override bool CanDeleteObject()
        {
            // Deletion is refused while monitor rows exist or flag31 is set; otherwise the base
            // class decides.
            if ((NestBarMonitorRows.Count == 0)
                && !flag31)
            {
                return base.CanDeleteObject();
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Property
        public bool SuspendManagerUpdating
        {
            // Reading or writing this goes through GetManager, so it creates the manager if none
            // exists.
            get { return GetManager().Context.SuspendUpdating; }
            set { GetManager().Context.SuspendUpdating = value; }
        }

        public ValvoNia.Cad.Cam3D.Cam3D Cam3D { get { return GetManager().GetCam3D(Cam3DUpdateLevel.CalculCut); } }

        public Jalvavel.Graphics.GraphicsObject Graphics { get { return GetManager().Graphics; } }

        public SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
        {
            return GetManager();
        }

        public Cam3DNestBarRowManager GetManager()
        {
            // Created lazily with update level CalculCut, the same level the Cam3D property
            // requests.
            if (manager == null)
            {
                manager = new Cam3DNestBarRowManager(this);
                manager.Context.Level = Cam3DUpdateLevel.CalculCut;
            }

            return manager;
        }

        public void UpdateManager()
        {
            GetManager().Update();
        }

        public void DisposeManager()
        {
            if (manager != null)
            {
                manager.Dispose();
                manager = null;
            }
        }

        public Cam3DItemType Type { get { return Cam3DItemType.NestBar; } }
        public Row Row { get { return nestBarRow; } }
        public SOLVEVAN_Table Table { get { return nestBarRow == null ? null : nestBarRow.Table; } }
        public SOLVEVAN_Cam3DTableItem ItemTable { get { return optimizeCuttingViewTable; } }
        /// <summary>
        /// True only when doubleValue07 is greater than zero.
        /// </summary>
        public bool GroupMillingParts { get { return doubleValue07 > 0; } }

        public void NotifyCam3DPropertyChanged()
        {
            if (nestBarRow != null)
                nestBarRow.NotifyCam3DPropertyChanged();
        }

        public void NotifyCam3DManagerUpdated()
        {
        }

        /// <summary>
        /// Returns the error flag from cncMillingMacroChecking alone, whatever the message holds.
        /// The message stays null unless sameZTopBottom or sameZLeftRight is set, and then lists
        /// one line per condition.
        /// </summary>
        private (bool, string) CheckMillingMacroChecking()
        {
            string message = null;
            if (sameZTopBottom || sameZLeftRight)
            {
                message = "Error - " + Traduction.TradWord("Macro non valide");
                if (sameZTopBottom)
                {
                    if (message != null)
                        message += Environment.NewLine;
                    message += "Alert - " + Traduction.TradWord("Pas toutes les macros sont activés");
                }
                if (sameZLeftRight)
                {
                    if (message != null)
                        message += Environment.NewLine;
                    message += "Alert - " + Traduction.TradWord("adapté en quantité fournie");
                }
            }
            return (cncMillingMacroChecking == MillingMacoChecking.Error, message);
        }

        private (bool, string) CheckAgregateOperationForBarRollViaRegroupItemVM()
        {
            string message = null;
            // Never reports an error; it only carries a notification when flag30 is set.
            if (flag30)
            {
                message = "Notification - " + Traduction.TradWord("Vous devez sauvegarder et recalculer les vues de production. Le regroupement de barres est à présent activé.");
            }
            return (false, message);
        }

        private (bool, string) CheckOptimizeCuttingTrimCutSubBar()
        {
            string message = null;

            // Notifies when BAR_IMP_STATE holds a value, and never reports an error.
            if (!nestBarRow.BAR_IMP_STATE.IsNullOrDbNull())
            {
                message = "Notification - " + Traduction.TradWord("Attention, il n'y a plus de barre de réglages possible");
            }

            return (false, message);
        }
        #endregion

        #region Nested classes
        /// <summary>
        /// Keeps a stack of tokens, each paired with the suspend state that was current before it
        /// was pushed.
        /// </summary>
        private class SuspendManager
        {
            private bool _IsSuspend;
            private List<Tuple<SuspendToken, bool>> _BradavanToken = new List<Tuple<SuspendToken, bool>>();

            public bool IsSuspend
            {
                get { return _IsSuspend; }
                set
                {
                    // The state cannot be set directly while any token is outstanding, because
                    // releasing that token would overwrite it.
                    if (_BradavanToken.Count != 0)
                        throw new InvalidOperationException();
                    _IsSuspend = value;
                }
            }

            /// <summary>
            /// Saves the current state and forces suspension on; disposing the returned token
            /// restores the saved state.
            /// </summary>
            public SuspendToken StartSuspend()
            {
                SuspendToken token = new SuspendToken(this);
                _BradavanToken.Add(new Tuple<SuspendToken, bool>(token, _IsSuspend));
                _IsSuspend = true;
                return token;
            }

            /// <summary>
            /// Same as StartSuspend but forces suspension off, e.g. to run a step unsuspended
            /// inside an outer suspension.
            /// </summary>
            public SuspendToken TempResetSuspend()
            {
                SuspendToken token = new SuspendToken(this);
                _BradavanToken.Add(new Tuple<SuspendToken, bool>(token, _IsSuspend));
                _IsSuspend = false;
                return token;
            }

            /// <summary>
            /// Only the most recent token is accepted, so releases must be strictly nested.
            /// Example: false, StartSuspend(A) gives true, TempResetSuspend(B) gives false,
            /// releasing B gives true, releasing A gives false.
            /// </summary>
            public void ResetSuspend(SuspendToken token)
            {
                if (token == null)
                    throw new ArgumentNullException(nameof(token));
                if (_BradavanToken.Count == 0)
                    throw new InvalidOperationException();

                Tuple<SuspendToken, bool> last = _BradavanToken[_BradavanToken.Count - 1];
                if (!ReferenceEquals(last.Item1, token))
                    throw new ArgumentException();

                _IsSuspend = last.Item2;
                _BradavanToken.Remove(last);
            }

            /// <summary>
            /// Lets the manager be tested directly as a bool; a null manager throws rather than
            /// counting as false.
            /// </summary>
            public static implicit operator bool(SuspendManager suspendManager)
            {
                if (suspendManager == null)
                    throw new ArgumentNullException(nameof(suspendManager));
                return suspendManager.IsSuspend;
            }
        }

        private class SuspendToken : IDisposable
        {
            private SuspendManager _Manager;

            public SuspendToken(SuspendManager manager)
            {
                if (manager == null)
                    throw new ArgumentNullException(nameof(manager));
                _Manager = manager;
            }

            /// <summary>
            /// Disposing twice is harmless because the manager reference is cleared after the first
            /// reset.
            /// </summary>
            public void Dispose()
            {
                if (_Manager != null)
                {
                    _Manager.ResetSuspend(this);
                    _Manager = null;
                }
            }
        }

        /// <summary>
        /// Holds trim-cut settings that can only be set through the constructor; Ondemand defaults
        /// to true.
        /// </summary>
        private class TrimCutSettings
        {
            public int? WsIdTrimCut { get; private set; }
            public int? WsIdSec { get; private set; }
            public bool Ondemand { get; private set; } = true;
            public double? MinErrorLength { get; private set; }

            public TrimCutSettings(int? wsIdTrimCut, int? wsIdSec, double? minErrorLength, bool ondemand = true)
            {
                WsIdTrimCut = wsIdTrimCut;
                WsIdSec = wsIdSec;
                Ondemand = ondemand;
                MinErrorLength = minErrorLength;
            }
        }
        #endregion
    }
}
