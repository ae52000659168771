/*
 * Holds twenty-six values as get/set properties over private fields: three ints, a DateTime
 * RTM_DAT, twenty numbered doubles and the DateTime pair DATC and DATM. Every value type is
 * non-nullable, so an instance reads 0 or DateTime.MinValue for anything not set, and an unset
 * double cannot be told apart from a stored 0.0. The numbered doubles match the twenty double?
 * fields of FEEDBACK_RTM_CSL in count but not in nullability, and no member here sums, averages or
 * otherwise derives them. There is no behaviour and no required call order.
 */
namespace Jalvavel.Az.Model
{
    public class FEEDBACK_RTM_CSL_AGR
    {
        private int tenId;

        private int plmCpyId;

        /// <summary>
        /// This field is an int rather than the int? used in FEEDBACK_RTM_CSL. A null from there
        /// has to be mapped to some int, such as 0 via ?? 0, before it can be stored.
        /// </summary>
        private int plmWsId;

        /// <summary>
        /// RTM_DAT keeps whatever DateTime is assigned, including its time of day and Kind. Nothing
        /// truncates it to a day or month boundary.
        /// </summary>
        private System.DateTime rtmDat;

        /// <summary>
        /// There are twenty separate double fields, one per numbered property, with no collection
        /// behind them. NaN and infinities pass through the setters unchanged.
        /// </summary>
        private double rtmRmt1;

        private double rtmRmt2;

        private double rtmRmt3;

        private double rtmRmt4;

        private double rtmRmt5;

        private double rtmRmt6;

        private double rtmRmt7;

        private double rtmRmt8;

        private double rtmRmt9;

        private double rtmRmt10;

        private double rtmRmt11;

        private double rtmRmt12;

        private double rtmRmt13;

        private double rtmRmt14;

        private double rtmRmt15;

        private double rtmRmt16;

        private double rtmRmt17;

        private double rtmRmt18;

        private double rtmRmt19;

        private double rtmRmt20;

        private System.DateTime datc;

        private System.DateTime datm;

        /// <summary>
        /// TEN_ID, PLM_CPY_ID and PLM_WS_ID default to 0 and accept any int, including negatives.
        /// No member checks them against each other.
        /// </summary>
        public int TEN_ID
        {
            get
            {
                return this.tenId;
            }
            set
            {
                this.tenId = value;
            }
        }

        public int PLM_CPY_ID
        {
            get
            {
                return this.plmCpyId;
            }
            set
            {
                this.plmCpyId = value;
            }
        }

        public int PLM_WS_ID
        {
            get
            {
                return this.plmWsId;
            }
            set
            {
                this.plmWsId = value;
            }
        }

        public System.DateTime RTM_DAT
        {
            get
            {
                return this.rtmDat;
            }
            set
            {
                this.rtmDat = value;
            }
        }

        /// <summary>
        /// This property is published as RTM_RTM1, not RTM_RMT1 like its siblings. Code that binds
        /// by member name, such as reflection, must use RTM_RTM1 to reach rtmRmt1.
        /// </summary>
        public double RTM_RTM1
        {
            get
            {
                return this.rtmRmt1;
            }
            set
            {
                this.rtmRmt1 = value;
            }
        }

        public double RTM_RMT2
        {
            get
            {
                return this.rtmRmt2;
            }
            set
            {
                this.rtmRmt2 = value;
            }
        }

        public double RTM_RMT3
        {
            get
            {
                return this.rtmRmt3;
            }
            set
            {
                this.rtmRmt3 = value;
            }
        }

        public double RTM_RMT4
        {
            get
            {
                return this.rtmRmt4;
            }
            set
            {
                this.rtmRmt4 = value;
            }
        }

        public double RTM_RMT5
        {
            get
            {
                return this.rtmRmt5;
            }
            set
            {
                this.rtmRmt5 = value;
            }
        }

        public double RTM_RMT6
        {
            get
            {
                return this.rtmRmt6;
            }
            set
            {
                this.rtmRmt6 = value;
            }
        }

        public double RTM_RMT7
        {
            get
            {
                return this.rtmRmt7;
            }
            set
            {
                this.rtmRmt7 = value;
            }
        }

        public double RTM_RMT8
        {
            get
            {
                return this.rtmRmt8;
            }
            set
            {
                this.rtmRmt8 = value;
            }
        }

        public double RTM_RMT9
        {
            get
            {
                return this.rtmRmt9;
            }
            set
            {
                this.rtmRmt9 = value;
            }
        }

        public double RTM_RMT10
        {
            get
            {
                return this.rtmRmt10;
            }
            set
            {
                this.rtmRmt10 = value;
            }
        }

        public double RTM_RMT11
        {
            get
            {
                return this.rtmRmt11;
            }
            set
            {
                this.rtmRmt11 = value;
            }
        }

        public double RTM_RMT12
        {
            get
            {
                return this.rtmRmt12;
            }
            set
            {
                this.rtmRmt12 = value;
            }
        }

        public double RTM_RMT13
        {
            get
            {
                return this.rtmRmt13;
            }
            set
            {
                this.rtmRmt13 = value;
            }
        }

        public double RTM_RMT14
        {
            get
            {
                return this.rtmRmt14;
            }
            set
            {
                this.rtmRmt14 = value;
            }
        }

        public double RTM_RMT15
        {
            get
            {
                return this.rtmRmt15;
            }
            set
            {
                this.rtmRmt15 = value;
            }
        }

        public double RTM_RMT16
        {
            get
            {
                return this.rtmRmt16;
            }
            set
            {
                this.rtmRmt16 = value;
            }
        }

        public double RTM_RMT17
        {
            get
            {
                return this.rtmRmt17;
            }
            set
            {
                this.rtmRmt17 = value;
            }
        }

        public double RTM_RMT18
        {
            get
            {
                return this.rtmRmt18;
            }
            set
            {
                this.rtmRmt18 = value;
            }
        }

        public double RTM_RMT19
        {
            get
            {
                return this.rtmRmt19;
            }
            set
            {
                this.rtmRmt19 = value;
            }
        }

        /// <summary>
        /// RTM_RMT20 ends the sequence that runs from RTM_RTM1 and RTM_RMT2 to RTM_RMT20. With no
        /// indexer, code that reads them in a loop must name or reflect over each property.
        /// </summary>
        public double RTM_RMT20
        {
            get
            {
                return this.rtmRmt20;
            }
            set
            {
                this.rtmRmt20 = value;
            }
        }

        /// <summary>
        /// DATC and DATM are two independent DateTime values. No setter updates them when another
        /// property changes, so each one only changes through its own setter.
        /// </summary>
        public System.DateTime DATC
        {
            get
            {
                return this.datc;
            }
            set
            {
                this.datc = value;
            }
        }

        public System.DateTime DATM
        {
            get
            {
                return this.datm;
            }
            set
            {
                this.datm = value;
            }
        }
    }
}
