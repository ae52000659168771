/*
 * Holds twenty double values, nineteen RMT-numbered ones plus NP0, in a mutable class with no
 * logic of its own. Each value lives in a private field and is reached only through a matching
 * get/set property, so callers fill an instance one value at a time and read it back later.
 * Nothing is computed, checked or kept in step between the values.
 */
namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with every value at 0.0 and keeps it
    /// until set. Because this is a reference type, every holder of the same instance sees later
    /// changes.
    /// </summary>
    internal class DetailedTimes
    {
        /// <summary>
        /// The fields and their properties are declared in the same non-numeric order, 1, 7, 11, 17
        /// and so on. That order has no effect on how values are read or written.
        /// </summary>
        private double rmt1;

        private double rmt7;

        private double rmt11;

        private double rmt17;

        private double rmt12;

        private double rmt19;

        private double rmt2;

        private double rmt3;

        private double rmt4;

        private double rmt5;

        private double rmt6;

        private double rmt9;

        private double rmt10;

        private double rmt18;

        private double rmt13;

        private double rmt21;

        private double rmt14;

        private double rmt15;

        private double rmt20;

        /// <summary>
        /// np0 is the one value outside the RMT series, yet it is stored and exposed exactly like
        /// the others.
        /// </summary>
        private double np0;

        /// <summary>
        /// Every setter stores the given double as is, so negative numbers, NaN and infinities are
        /// kept without complaint. Every getter returns the stored value unchanged.
        /// </summary>
        public double RMT1
        {
            get
            {
                return this.rmt1;
            }
            set
            {
                this.rmt1 = value;
            }
        }

        public double RMT7
        {
            get
            {
                return this.rmt7;
            }
            set
            {
                this.rmt7 = value;
            }
        }

        public double RMT11
        {
            get
            {
                return this.rmt11;
            }
            set
            {
                this.rmt11 = value;
            }
        }

        public double RMT17
        {
            get
            {
                return this.rmt17;
            }
            set
            {
                this.rmt17 = value;
            }
        }

        public double RMT12
        {
            get
            {
                return this.rmt12;
            }
            set
            {
                this.rmt12 = value;
            }
        }

        public double RMT19
        {
            get
            {
                return this.rmt19;
            }
            set
            {
                this.rmt19 = value;
            }
        }

        public double RMT2
        {
            get
            {
                return this.rmt2;
            }
            set
            {
                this.rmt2 = value;
            }
        }

        public double RMT3
        {
            get
            {
                return this.rmt3;
            }
            set
            {
                this.rmt3 = value;
            }
        }

        /// <summary>
        /// The properties are independent, so setting one never changes another. Any totals or
        /// relations between values have to be worked out by the caller.
        /// </summary>
        public double RMT4
        {
            get
            {
                return this.rmt4;
            }
            set
            {
                this.rmt4 = value;
            }
        }

        public double RMT5
        {
            get
            {
                return this.rmt5;
            }
            set
            {
                this.rmt5 = value;
            }
        }

        public double RMT6
        {
            get
            {
                return this.rmt6;
            }
            set
            {
                this.rmt6 = value;
            }
        }

        public double RMT9
        {
            get
            {
                return this.rmt9;
            }
            set
            {
                this.rmt9 = value;
            }
        }

        public double RMT10
        {
            get
            {
                return this.rmt10;
            }
            set
            {
                this.rmt10 = value;
            }
        }

        public double RMT18
        {
            get
            {
                return this.rmt18;
            }
            set
            {
                this.rmt18 = value;
            }
        }

        public double RMT13
        {
            get
            {
                return this.rmt13;
            }
            set
            {
                this.rmt13 = value;
            }
        }

        public double RMT21
        {
            get
            {
                return this.rmt21;
            }
            set
            {
                this.rmt21 = value;
            }
        }

        public double RMT14
        {
            get
            {
                return this.rmt14;
            }
            set
            {
                this.rmt14 = value;
            }
        }

        public double RMT15
        {
            get
            {
                return this.rmt15;
            }
            set
            {
                this.rmt15 = value;
            }
        }

        public double RMT20
        {
            get
            {
                return this.rmt20;
            }
            set
            {
                this.rmt20 = value;
            }
        }

        /// <summary>
        /// NP0 follows the same plain pattern as the RMT properties, reading and writing np0
        /// directly.
        /// </summary>
        public double NP0
        {
            get
            {
                return this.np0;
            }
            set
            {
                this.np0 = value;
            }
        }
    }
}
