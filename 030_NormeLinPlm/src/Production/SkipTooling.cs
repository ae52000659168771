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
