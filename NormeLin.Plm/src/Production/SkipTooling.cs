using System;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// Tooling entries are matched by TolId alone, so the percentage is ignored when looking for
    /// duplicates.
    /// </summary>
    public class SkipTooling : IEquatable<SkipTooling>
    {
        int mintTolId;
        int mintPctAct;

        public int TolId
        {
            get
            {
                return mintTolId;
            }
        }

        public int PctAct
        {
            get
            {
                return mintPctAct;
            }
        }

        // What the other version's callers give instead of the PCT_ACT value: not created, or created in error
        // (values chosen).
        public enum SkipType
        {
            NotCreate = 0,
            CreateErr = 2
        }

        public SkipTooling(int tolId, SkipType skipType) : this(tolId, (int)skipType) { }

        public SkipTooling(int tolId, int pctAct)
        {
            mintTolId = tolId;
            mintPctAct = pctAct;
        }

        /// <summary>
        /// Two entries for the same tool with different PctAct values count as equal.
        /// </summary>
        public bool Equals(SkipTooling other)
        {
            return this.mintTolId == other.mintTolId;
        }
    }
}
