/*
 * Wraps a value rounded to an integer, so trusquins compare and hash by that rounded integer.
 */
using System;

namespace NormeLin.Plm.Nestdet
{
    public class Trusquin
    {
        private const double PRECISION_FACTOR = 1.0;

        #region Fields

        private int _value;

        #endregion

        #region Properties

        public double Value
        {
            get
            {
                return _value/PRECISION_FACTOR;
            }
        }

        #endregion

        #region Constructors

        public Trusquin(double value)
        {
            // With PRECISION_FACTOR 1.0, values round to whole numbers using Math.Round's default
            // round-to-even rule: 2.4 gives 2, 2.5 gives 2 and 3.5 gives 4, so 1.6 and 2.4 are
            // equal.
            _value = (int)Math.Round(value*PRECISION_FACTOR);
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            Trusquin itemB = obj as Trusquin;
            if (itemB == null)
                return false;

            return itemB._value == _value;
        }

        #endregion
    }
}
