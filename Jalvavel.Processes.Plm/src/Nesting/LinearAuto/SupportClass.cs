/*
 * Supports the automatic linear nesting search with a working snapshot and a timer. BestBar clones
 * a profile's parts and stock, then replays a candidate bar and each of its parent bars against
 * those clones. This raises the used quantities and records which part IDs and hole tools are in
 * progress, and it prunes the part list against that record. AlgoTimer measures the seconds
 * elapsed since Start against an allowed budget.
 */
namespace Jalvavel.Processes.Plm.Nesting.LinearAuto
{
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.LinearAuto;
    using NormeLin.Plm.Nestdet;
    using System;
    using System.Collections.Generic;

    internal class BestBar
    {
        private LinearNestingBarAuto lnbaField;
        private NestDorrevikAutoCollection nstAutoList;
        private ProfilePartAutoCollection ppartAutoList;
        internal BestBar()
        {
        }

        /// <summary>
        /// Every call starts from fresh clones, so only the profile's own collections and the bar
        /// chain decide the counts. The stock is cloned with the profile's PriorityMaxStock.
        /// </summary>
        public void GetStockAndPart(ProfileAuto profileAuto)
        {
            this.ppartAutoList = (ProfilePartAutoCollection) profileAuto.ProfilePartAutoCollection.Clone();
            this.nstAutoList = (NestDorrevikAutoCollection) profileAuto.NestDorrevikAutoCollection.Clone(profileAuto.PriorityMaxStock);
            // With no bar set, the snapshot is just the two clones, with no quantities consumed
            // and nothing pruned.
            if (this.lnbaField != null)
            {
                // Ancestors are replayed with actualise false, so their items keep their original
                // PartAuto references while their quantities are still counted in the clones.
                for (LinearNestingBarAuto auto = this.lnbaField.Parent; auto != null; auto = auto.Parent)
                {
                    this.RemoveStock(auto, this.ppartAutoList, this.nstAutoList, false);
                }
                // The only difference between the branches is when pruning runs for the bar's
                // workstation. For an unfinished bar, it runs before the bar's own items are
                // counted; for a completed bar, it runs after them.
                if (!this.lnbaField.Completed)
                {
                    this.ppartAutoList.EpurePartAutoCollection(this.BradavanPartInProgress, this.BradavanToolInProgress, new int?(this.lnbaField.WsAuto.WsID));
                    this.RemoveStock(this.lnbaField, this.ppartAutoList, this.nstAutoList, true);
                }
                else
                {
                    this.RemoveStock(this.lnbaField, this.ppartAutoList, this.nstAutoList, true);
                    this.ppartAutoList.EpurePartAutoCollection(this.BradavanPartInProgress, this.BradavanToolInProgress, new int?(this.lnbaField.WsAuto.WsID));
                }
            }
        }

        /// <summary>
        /// Entries added by RemoveStock accumulate across calls to GetStockAndPart, because nothing
        /// in this class clears this set or the tool list.
        /// </summary>
        internal HashSet<int> BradavanPartInProgress { get; set; } = new HashSet<int>();

        internal NormeLin.Plm.LinearAuto.LinearNestingBarAuto Bar
        {
            get
            {
                return this.lnbaField;
            }
            set
            {
                this.lnbaField = value;
            }
        }

        internal NormeLin.Plm.LinearAuto.NestDorrevikAutoCollection Stock
        {
            get
            {
                return this.nstAutoList;
            }
            set
            {
                this.nstAutoList = value;
            }
        }

        internal NormeLin.Plm.Nestdet.HoleToolList BradavanToolInProgress { get; set; } = new NormeLin.Plm.Nestdet.HoleToolList();

        internal NormeLin.Plm.LinearAuto.ProfilePartAutoCollection Part
        {
            get
            {
                return this.ppartAutoList;
            }
            set
            {
                this.ppartAutoList = value;
            }
        }

        /// <summary>
        /// Prunes with no workstation ID, unlike GetStockAndPart, which passes the bar's
        /// workstation.
        /// </summary>
        public void EpurePartCollection()
        {
            this.ppartAutoList.EpurePartAutoCollection(this.BradavanPartInProgress, this.BradavanToolInProgress, null);
        }

        private void RemoveStock(LinearNestingBarAuto bar, ProfilePartAutoCollection part, NestDorrevikAutoCollection nestStock, bool actualise)
        {
            int num = 0;
            // The fallback search runs only when the bar has no stock row. It takes the first
            // stock entry with the same type, optimisation view row and profile row. A manual bar
            // (Barre_Manuelle) must also have the same length.
            NestDorrevikAuto auto = nestStock.FindNestDorrevikAutoByNestDorrevikRow(bar.NestDorrevikAuto.NeststkRow);
            if ((auto == null) && (bar.NestDorrevikAuto.NeststkRow == null))
            {
                foreach (NestDorrevikAuto auto2 in nestStock)
                {
                    if (((auto2.Type == bar.NestDorrevikAuto.Type) && (auto2.OptimizecuttingViewRow == bar.NestDorrevikAuto.OptimizecuttingViewRow)) && ((auto2.ProfileRow == bar.NestDorrevikAuto.ProfileRow) && ((auto2.Type != NestDorrevikAuto_Type.Barre_Manuelle) || (auto2.Length == bar.NestDorrevikAuto.Length))))
                    {
                        auto = auto2;
                        break;
                    }
                }
            }
            bar.NestDorrevikAuto = auto;
            // For a manual bar, the first items, up to the number already on the stock entry's own
            // nesting bar, are skipped, so only items added beyond those are counted.
            if (auto.Type == NestDorrevikAuto_Type.Barre_Manuelle)
            {
                num = auto.LinearNestingBar.Items.Count;
            }
            auto.QtyUse += bar.BAR_QTY;
            for (int i = num; i < bar.Items.Count; i++)
            {
                PartAuto auto3 = part.FindPartAuto(bar.Items[i].PartAuto.NestdetRow);
                if (auto3 != null)
                {
                    if (actualise)
                    {
                        bar.Items[i].PartAuto = auto3;
                    }
                    // Usage scales with the bar quantity. For example, 2 pieces per bar on a bar
                    // with BAR_QTY 3 adds 6 to the part's QtyUse.
                    auto3.QtyUse += bar.Items[i].Quantity * bar.BAR_QTY;
                    bar.SetTrusquinsDiametre(bar.Items[i], bar.WsAutoInternalList);
                    // These two records are what EpurePartAutoCollection later receives to prune
                    // the part list.
                    this.BradavanPartInProgress.Add(((Nestdet_Base_Row) auto3.NestdetRow).PCE_ID.ToInt32(0));
                    this.BradavanToolInProgress.CustomUnionWith(auto3.GetToolList(bar.WsAuto.WsID));
                }
            }
        }
    }

    internal class AlgoTimer
    {
        private DateTime baseDeb;
        private int authorizedTime;

        public int AuthorizedTime
        {
            get
            {
                return this.authorizedTime;
            }
            set
            {
                this.authorizedTime = value;
            }
        }

        public bool Finished
        {
            get
            {
                // Before Start is called, baseDeb holds the default DateTime, so the elapsed time
                // is enormous and this reports true.
                return (DateTime.Now - this.baseDeb).TotalSeconds >= this.authorizedTime;
            }
        }

        public double Percent
        {
            get
            {
                // For example, 30 seconds elapsed out of an AuthorizedTime of 120 gives 25. The
                // value can go above 100 once the budget is passed, and an AuthorizedTime of 0
                // gives infinity or NaN from the floating-point division.
                return (DateTime.Now - this.baseDeb).TotalSeconds / this.authorizedTime * 100.0;
            }
        }

        public double ElapsedTime
        {
            get
            {
                return (DateTime.Now - this.baseDeb).TotalSeconds;
            }
        }

        public void Start()
        {
            this.baseDeb = DateTime.Now;
        }
    }
}
