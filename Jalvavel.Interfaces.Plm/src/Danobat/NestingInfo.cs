/*
 * Holds plain, serializable data for nesting work. NestingInfo carries bar dimensions and weight,
 * four numeric values and three flags, while Tool and Cutting carry tool and cutting parameters as
 * text. Nothing here computes or validates: values come in through a constructor or setter and are
 * returned unchanged.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Danobat
{
    /// <summary>
    /// Identifica le informazioni per organizzare il lavoro tipo nesting
    /// </summary>
    [Serializable()]
    public class NestingInfo
    { 

        #region Fields (11) 

        /// <summary>
        /// Serialization stores these fields as they stand, because the properties add no logic of
        /// their own.
        /// </summary>
        private double sl;
        private double sc;
        private double sp;
        private double srs;
        private double barLength;
        private double barHeight;
        private double barWidth;
        private double barWeight;
        private bool isL;
        private bool hasX;
        private bool hasY;

        #endregion Fields 

        #region Constructors (2) 

        /// <summary>
        /// Leaves every number at zero and every flag false, so the caller must set each property
        /// it needs.
        /// </summary>
        public NestingInfo()
        {
        }

        /// <summary>
        /// The three flags come first here, before the doubles, unlike the field order. Swapping
        /// two adjacent doubles still compiles, so argument order must be checked by hand.
        /// </summary>
        public NestingInfo(bool isL, bool hasX, bool hasY, double sl, double sc, double sp, double srs, double barLength, double barHeight, double barWidth, double barWeight)
        {
            this.sl = sl;
            this.sc = sc;
            this.sp = sp;
            this.srs = srs;
            this.barLength = barLength;
            this.barHeight = barHeight;
            this.barWidth = barWidth;
            this.barWeight = barWeight;
            this.isL = isL;
            this.hasX = hasX;
            this.hasY = hasY;
        }

        #endregion Constructors 

        #region Properties (11) 

        public double BarHeight{ get { return barHeight; }
            set { barHeight = value; }
        }

        public double BarLength{ get { return barLength; }
            set { barLength = value; }
        }

        public double BarWeight{ get { return barWeight; }
            set { barWeight = value; }
        }

        public double BarWidth{ get { return barWidth; }
            set { barWidth = value; }
        }

        public bool HasX{ get { return hasX; }
            set { hasX = value; }
        }

        public bool HasY{ get { return hasY; }
            set { hasY = value; }
        }

        public bool IsL{ get { return isL; }
            set { isL = value; }
        }

        public double Sc{ get { return sc; }
            set { sc = value; }
        }

        public double Sl{ get { return sl; }
            set { sl = value; }
        }

        /// <summary>
        /// Reads and writes the field sp, which the constructor fills from its sp argument.
        /// </summary>
        public double Jalvavel{ get { return sp; }
            set { sp = value; }
        }

        public double Srs{ get { return srs; }
            set { srs = value; }
        }

        #endregion Properties 

    }

    [Serializable()]
    public class Tool
    {
        #region Properties
        /// <summary>
        /// Values are kept as text with no parsing or unit check, and stay null until set.
        /// </summary>
        public string Diameter { get; set; }
        public string Speed { get; set; }
        public string Feedrate { get; set; }
        #endregion Properties
    }

    [Serializable()]
    public class Cutting
    {
        #region Properties
        /// <summary>
        /// As in Tool, each value is a string left null until assigned, and nothing here converts
        /// it to a number.
        /// </summary>
        public string Width { get; set; }
        public string Speed { get; set; }
        public string AlimC { get; set; }
        public string AlimD { get; set; }
        public string AlimE { get; set; }
        public string AlimF { get; set; }
        public string AlimH { get; set; }
        public string AlimJ { get; set; }
        #endregion Properties
    }
}
