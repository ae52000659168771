/*
 * Describes a break given by values rather than by a macro. It holds an edge gap, reported through
 * the EdgeGap override, and an optional value Esti503B that decides nesting. Copy rebuilds the
 * break from both fields.
 */
using System;

namespace NormeLin.Plm.LinearNesting
{
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;

    public class NotchValue : BreakBase
    {
        #region Variables
        double myEdgeGap = 0;
        /// <summary>
        /// Null means no value, and CanNest never nests a break whose value is null. The
        /// constructor always overwrites the initializer; its default argument is null.
        /// </summary>
        double? myEsti503B = 0;
        #endregion

        #region Types
        public override double EdgeGap { get { return this.myEdgeGap; }}
        public double? Esti503B { get { return this.myEsti503B; } }
        #endregion 

        #region Constructor
        public NotchValue(double edgeGap, double? esti503B = null)
            :base(BreakType.NotchValue)
        {
            this.myEdgeGap = edgeGap;
            this.myEsti503B = esti503B;
        }
        #endregion 

        #region Functions
        public override BreakBase Copy()
        {
            return new NotchValue(this.myEdgeGap, this.myEsti503B);
        }

        /// <summary>
        /// Nests only when both values are present and EqualWithPrecision accepts them with
        /// tolerance 0.01. The edge gap plays no part.
        /// </summary>
        public static bool CanNest(NotchValue notch1, NotchValue notch2)
        {
            if (notch1 == null)
                throw new ArgumentNullException("notch1");
            if (notch2 == null)
                throw new ArgumentNullException("notch2");
            if (notch1.myEsti503B != null && notch2.myEsti503B != null)
                if (CompareFunctions.EqualWithPrecision(notch1.myEsti503B.Value, notch2.myEsti503B.Value, 0.01))
                    return true;
            return false;
        }

        #endregion 

    }
}
