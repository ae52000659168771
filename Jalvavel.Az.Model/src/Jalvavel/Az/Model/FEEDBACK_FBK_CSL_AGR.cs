/*
 * Holds thirteen values in mutable properties, each a get/set pair over its own private field:
 * four ints, six doubles and three DateTime values. No member reads or changes another, so nothing
 * links CSL_TOTALTIME to CSL_TIMEPROD, CSL_WAIT or the other doubles. No order of calls is needed.
 * An instance made with the default constructor starts with zero numbers and DateTime.MinValue
 * dates until its setters run.
 */
namespace Jalvavel.Az.Model
{
    public class FEEDBACK_FBK_CSL_AGR
    {
        /// <summary>
        /// TEN_ID, PLM_CPY_ID and PLM_WS_ID are plain ints here and can never be null. An unset
        /// value reads as 0, which cannot be told apart from an explicit 0.
        /// </summary>
        private int tenId;

        private int plmCpyId;

        private int plmWsId;

        /// <summary>
        /// Until set, cslDat is DateTime.MinValue. The setter stores the given time of day and Kind
        /// exactly as passed, with no rounding to a whole day and no conversion.
        /// </summary>
        private System.DateTime cslDat;

        private int cslBar;

        /// <summary>
        /// The six double fields accept any double, including negatives, NaN and infinity, because
        /// their setters store the value without checks.
        /// </summary>
        private double cslWeight;

        private double cslTotalTime;

        private double cslTimeProd;

        private double cslScrbing;

        private double cslAlarmMsg;

        private double cslWait;

        private System.DateTime datc;

        private System.DateTime datm;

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

        public System.DateTime CSL_DAT
        {
            get
            {
                return this.cslDat;
            }
            set
            {
                this.cslDat = value;
            }
        }

        public int CSL_BAR
        {
            get
            {
                return this.cslBar;
            }
            set
            {
                this.cslBar = value;
            }
        }

        public double CSL_WEIGHT
        {
            get
            {
                return this.cslWeight;
            }
            set
            {
                this.cslWeight = value;
            }
        }

        public double CSL_TOTALTIME
        {
            get
            {
                return this.cslTotalTime;
            }
            set
            {
                this.cslTotalTime = value;
            }
        }

        public double CSL_TIMEPROD
        {
            get
            {
                return this.cslTimeProd;
            }
            set
            {
                this.cslTimeProd = value;
            }
        }

        public double CSL_SCRBING
        {
            get
            {
                return this.cslScrbing;
            }
            set
            {
                this.cslScrbing = value;
            }
        }

        public double CSL_ALARM_MSG
        {
            get
            {
                return this.cslAlarmMsg;
            }
            set
            {
                this.cslAlarmMsg = value;
            }
        }

        public double CSL_WAIT
        {
            get
            {
                return this.cslWait;
            }
            set
            {
                this.cslWait = value;
            }
        }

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

        /// <summary>
        /// DATM is set independently of DATC, so nothing here keeps DATM at or after DATC, and DATM
        /// only changes when its own setter is called.
        /// </summary>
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
