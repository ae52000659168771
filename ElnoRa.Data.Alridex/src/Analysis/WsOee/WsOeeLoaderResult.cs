/*
 * Holds the hour totals that a WsOeeLoader run produces and derives the OEE ratios from them. Each
 * ratio divides one time base by the next larger one, and TRS, TRG and TRE multiply those ratios
 * in a chain. ToTimeSpan turns an hour count into hours and whole minutes.
 */
using ValvoNia.Base.Extensions;
using System;

namespace ElnoRa.Data.Alridex.Analysis.WsOee
{
    public class WsOeeLoaderResult
    {
        private int tt;
        private double to;
        private double tr;
        private double tf;
        private double tn;
        private double tu;

        /// <summary>
        /// Tt is an int that defaults to 24, the hours in a day, and is the fallback for To and Tr
        /// when the loader finds no schedule.
        /// </summary>
        public int Tt
        {
            get
            {
                return tt;
            }
            set
            {
                this.tt = value;
            }
        }

        public double To
        {
            get
            {
                return to;
            }
            set
            {
                this.to = value;
            }
        }

        public double Tr
        {
            get
            {
                return tr;
            }
            set
            {
                this.tr = value;
            }
        }

        public double Tf
        {
            get
            {
                return tf;
            }
            set
            {
                this.tf = value;
            }
        }

        public double Tn
        {
            get
            {
                return tn;
            }
            set
            {
                this.tn = value;
            }
        }

        public double Tu
        {
            get
            {
                return tu;
            }
            set
            {
                this.tu = value;
            }
        }

        /// <summary>
        /// The ratios use plain double division, so a zero denominator yields NaN or infinity
        /// rather than an exception.
        /// </summary>
        public double TQ
        {
            get
            {
                return Tu / Tn;
            }
        }

        public double TP
        {
            get
            {
                return Tn / Tf;
            }
        }

        public double DO
        {
            get
            {
                return Tf / Tr;
            }
        }

        public double TC
        {
            get
            {
                return Tr / To;
            }
        }

        public double TS
        {
            get
            {
                return To / Tt;
            }
        }

        /// <summary>
        /// When no intermediate value is zero the chain cancels to TRS = Tu / Tr, TRG = Tu / To and
        /// TRE = Tu / Tt; for example, Tu = 6, Tr = 12, To = 16 and Tt = 24 give 0.5, 0.375 and
        /// 0.25.
        /// </summary>
        public double TRS
        {
            get
            {
                return TQ * TP * DO;
            }
        }

        public double TRG
        {
            get
            {
                return TRS * TC;
            }
        }

        public double TRE
        {
            get
            {
                return TRG * TS;
            }
        }

        public WsOeeLoaderResult()
        {
            Tt = 24;
        }
        /// <summary>
        /// Converts a number of hours to a time span of hours and minutes
        /// </summary>
        /// <param name="hours">Number of hours</param>
        /// <returns>The matching time span</returns>
        public static TimeSpan ToTimeSpan(double hours)
        {
            // The fraction is truncated to whole minutes and seconds are dropped, so 2.75 gives
            // 2:45 and 1.999 gives 1:59. A negative input gives a negative span, so -1.5 gives
            // -1:30. NaN or infinity makes the decimal cast throw OverflowException.
            int myint = (int)hours;
            decimal mydecimal = (decimal)hours;
            int minutes = (int)((mydecimal % 1) * 60);
            return new TimeSpan(myint, minutes, 0);
        }

    }
}
