/*
 * Models one of the two pieces made when a nested item is split at a cut, deriving its length from
 * the parent's cut definition and taking the rest of its behaviour from the item it was cut from.
 * The constructor wires the bar, the parent item and the cut definition, and the overridden
 * members read them on each access instead of caching. The left piece keeps the parent's front
 * break and the right piece keeps its back break, so the new faces on either side of the cut get
 * default tooling. Each piece sits one step after its parent in cut order and shares its top part.
 */
using System;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.LinearNesting;

namespace NormeLin.Plm.LinearAuto
{
    public sealed class CutLinearNestingItemAuto : LinearNestingItemAuto
    {
        public int CutNedId
        {
            // Reading before any assignment throws InvalidOperationException, because the nullable
            // backing field has no value yet.
            get { return cutNedId.Value; }
            set
            {
                // Write-once: a second assignment throws, even with the same value, so the
                // identifier can't change after it is first set.
                if (cutNedId.HasValue)
                {
                    throw new InvalidOperationException();
                }
                cutNedId = value;
            }
        }

        public Nestdet_Row CutNestdet
        {
            get { return cutNestdet; }
            set
            {
                // Same write-once rule as CutNedId; only a non-null current value blocks a new
                // assignment.
                if (cutNestdet != null)
                {
                    throw new InvalidOperationException();
                }
                cutNestdet = value;
            }
        }

        private int? cutNedId;
        private Nestdet_Row cutNestdet;

        public LinearNestingItemAuto LinearNestingItemAuto
        {
            get { return linearNestingItemAuto; }
            private set { linearNestingItemAuto = value; }
        }

        private LinearNestingItemAuto linearNestingItemAuto;

        public bool RightPart
        {
            get { return rightPart; }
            private set { rightPart = value; }
        }

        private bool rightPart;

        public override double Length
        {
            // Recomputed on every read from CutDefParent, which the constructor sets, so later
            // changes to the cut definition or the part length show up here.
            get { return GetCutPartLength(this.RightPart, this.CutDefParent.Part.Length, this.CutDefParent.Length, this.CutDefParent.WeldThickness); }
        }

        public static double GetCutPartLength(bool rightPart, double partLength, double cutLength, double weldThickness)
        {
            double dLength = 0;

            // The cut length is measured from the left end, and each piece loses half the weld
            // thickness. For example, a part of 6000 with a cut at 2500 and a weld of 4 gives a
            // left piece of 2498 and a right piece of 3498, which add up to 5996.
            if (rightPart)
            {
                dLength = partLength - cutLength - weldThickness / 2;
            }
            else
            {
                dLength = cutLength - weldThickness / 2;
            }
            return dLength;
        }

        public override LinearNestingBreakTooling FrontBreak
        {
            get
            {
                // The right piece starts at the cut, so its front face takes no break tooling;
                // only its back end keeps the parent's tooling.
                if (this.RightPart)
                {
                    return default(LinearNestingBreakTooling);
                }
                else
                {
                    return this.LinearNestingItemAuto.FrontBreak;
                }
            }
        }

        public override LinearNestingBreakTooling BackBreak
        {
            get
            {
                if (this.RightPart)
                {
                    return this.LinearNestingItemAuto.BackBreak;
                }
                else
                {
                    return default(LinearNestingBreakTooling);
                }
            }
        }

        public override int CutPartOrder
        {
            get
            {
                // Each further cut of an already cut piece adds one, so the order counts how deep
                // the piece sits in the chain of cuts.
                return this.LinearNestingItemAuto.CutPartOrder + 1;
            }
        }
        public override LinearNestingItemAuto TopPart
        {
            get { return this.LinearNestingItemAuto.TopPart; }
        }
        public LinearNestingItemAuto.PartCut CutDefParent
        {
            get { return cutDefParent; }
            private set { cutDefParent = value; }
        }

        private LinearNestingItemAuto.PartCut cutDefParent;

        /// <summary>
        /// The parent item goes both to the base constructor and to this class's own property, and
        /// the overrides delegate through the latter.
        /// </summary>
        public CutLinearNestingItemAuto(LinearNestingBarAuto bar, LinearNestingItemAuto linearNestingItemAuto, PartCut cutDefParent, bool rightPart) : base(bar, linearNestingItemAuto)
        {
            this.CutDefParent = cutDefParent;
            this.RightPart = rightPart;
            this.LinearNestingItemAuto = linearNestingItemAuto;
        }
    }
}
