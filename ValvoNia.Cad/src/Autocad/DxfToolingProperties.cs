/*
 * Holds the extra settings of a tooling: optional drilling options and a folding angle that
 * defaults to 90. Copies are made through the copy constructor, which copies the drill options
 * with Copy. Equality matches drill options with their own == and angles within 0.0001. Ordering
 * compares drill options first and then the angle, and CompareTo is built on the < and >
 * operators.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.ToolingValue;
using System;

namespace ValvoNia.Cad.Autocad
{
    public class DxfToolingProperties : ICloneable, IComparable
    {
        private DrillingValue _drillOptions;
        private double _foldingAngle;

        /// <summary>
        /// Drilling options.
        /// </summary>
        public DrillingValue DrillOptions
        {
            get => _drillOptions;
            set => _drillOptions = value;
        }

        /// <summary>
        /// Folding angle
        /// </summary>
        public double FoldingAngle
        {
            get => _foldingAngle;
            set => _foldingAngle = value;
        }
        //-------------------------------------------------------------------------------------------
        // Constructors
        //-------------------------------------------------------------------------------------------
        #region Constructors
        public DxfToolingProperties()
        {
            _drillOptions = null;
            _foldingAngle = 90;
        }

        public DxfToolingProperties(DxfToolingProperties clone)
        {
            // Drill options are copied through Copy only when present; otherwise the clone keeps
            // null.
            if (clone._drillOptions != null)
                _drillOptions = clone.DrillOptions.Copy();

            _foldingAngle = clone.FoldingAngle;
        }
        #endregion

        //-------------------------------------------------------------------------------------------
        // Public methods
        //-------------------------------------------------------------------------------------------
        #region Public methods

        public int CompareTo(object obj)
        {
            // Any other object, null included, makes this instance sort after it, returning 1.
            if (obj is DxfToolingProperties val)
            {
                // With equal drill options and angles 45 and 90, the instance holding 45 returns
                // -1 and the one holding 90 returns 1.
                if (this > val)
                    return 1;
                if (this < val)
                    return -1;
                return 0;
            }

            return 1;
        }

        public object Clone() => new DxfToolingProperties(this);

        public override int GetHashCode()
        {
            // Kept coarse so values Equals treats as equal hash alike. The angle is left out,
            // since Equals compares it with a tolerance that no rounding can match.
            return DrillOptions?.DrillingTypeInt ?? 0;
        }

        public override bool Equals(object obj)
        {
            // Angles within 0.0001 of each other count as equal, so 90 and 90.00005 match.
            if (obj is DxfToolingProperties val)
                return val.DrillOptions == DrillOptions && Math.Abs(val.FoldingAngle - FoldingAngle) < 0.0001;
            return false;
        }

        public static bool operator <(DxfToolingProperties val1, DxfToolingProperties val2)
        {
            // Drill options decide the order through DrillingValue's own operators, and the angle
            // is only compared when they are equal. Both arguments must be non-null, since their
            // members are read without checks.
            if (val1.DrillOptions != val2.DrillOptions)
                return val1.DrillOptions < val2.DrillOptions;

            if (val1.FoldingAngle == val2.FoldingAngle)
                return false;

            return val1.FoldingAngle < val2.FoldingAngle;
        }

        public static bool operator >(DxfToolingProperties val1, DxfToolingProperties val2)
        {
            // Defining > as < with the arguments swapped keeps both operators on one order.
            if (!(val2 < val1))
                return false;
            return true;
        }

        public static bool operator ==(DxfToolingProperties val1, DxfToolingProperties val2)
        {
            // Nulls are settled here so that Equals is only called on a non-null instance.
            if (val1 is null && val2 is null)
                return true;
            if (val1 is null && val2 is not null)
                return false;
            if (val1 is not null && val2 is null)
                return false;

            return val1.Equals(val2);
        }

        public static bool operator !=(DxfToolingProperties val1, DxfToolingProperties val2)
        {
            return !(val1 == val2);
        }

        #endregion
    }
}
