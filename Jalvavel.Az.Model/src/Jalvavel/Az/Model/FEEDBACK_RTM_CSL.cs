/*
 * Holds twenty-eight values in get/set properties over private fields, with no logic beyond
 * storing and returning each value. Unlike the two classes suffixed _AGR, PLM_WS_ID and all twenty
 * numbered doubles are nullable here, so a missing value reads as null rather than 0. PLM_FRC_DAT
 * and PLM_FRC_TIM are int? next to the non-nullable DateTime PLM_FRC_DAT_DEB, and no member
 * converts between them. No call order is required.
 */
namespace Jalvavel.Az.Model
{
    public class FEEDBACK_RTM_CSL
    {
        private int tenId;

        private int plmCpyId;

        /// <summary>
        /// Because this field is nullable, copying it into the int PLM_WS_ID of
        /// FEEDBACK_FBK_CSL_AGR or FEEDBACK_RTM_CSL_AGR needs an explicit choice. For example,
        /// (int)x.PLM_WS_ID throws InvalidOperationException when the value is null, while
        /// x.PLM_WS_ID ?? 0 yields 0.
        /// </summary>
        private int? plmWsId;

        private int plmFrcId;

        /// <summary>
        /// This field is not nullable, so an instance whose setter was never called reports
        /// DateTime.MinValue here rather than null. Code that checks for an unset value must
        /// compare against DateTime.MinValue.
        /// </summary>
        private System.DateTime plmFrcDatDeb;

        /// <summary>
        /// Stored as int? with no format enforced. Any int, negative or not, or null is accepted
        /// and returned unchanged, and nothing relates it to PLM_FRC_DAT_DEB.
        /// </summary>
        private int? plmFrcDat;

        private int? plmFrcTim;

        /// <summary>
        /// This field is a reference type and defaults to null. The setter accepts null or an empty
        /// string, and the getter returns the same reference.
        /// </summary>
        private string plmFrcCnc;

        /// <summary>
        /// Each of the twenty numbered fields is independent and may be null. Adding them with +
        /// yields null as soon as one operand is null (for example, 2.0 + null is null), so totals
        /// need ?? 0 or HasValue checks.
        /// </summary>
        private double? plmFrcRmt1;

        private double? plmFrcRmt2;

        private double? plmFrcRmt3;

        private double? plmFrcRmt4;

        private double? plmFrcRmt5;

        private double? plmFrcRmt6;

        private double? plmFrcRmt7;

        private double? plmFrcRmt8;

        private double? plmFrcRmt9;

        private double? plmFrcRmt10;

        private double? plmFrcRmt11;

        private double? plmFrcRmt12;

        private double? plmFrcRmt13;

        private double? plmFrcRmt14;

        private double? plmFrcRmt15;

        private double? plmFrcRmt16;

        private double? plmFrcRmt17;

        private double? plmFrcRmt18;

        private double? plmFrcRmt19;

        private double? plmFrcRmt20;

        private byte dataAgr;

        /// <summary>
        /// TEN_ID and PLM_CPY_ID are non-nullable ints here, unlike PLM_WS_ID, so they read as 0
        /// until set.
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

        public int? PLM_WS_ID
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

        /// <summary>
        /// PLM_FRC_ID is a non-nullable int that defaults to 0. Nothing here generates or checks
        /// it, so whether it is unique across instances depends on the caller.
        /// </summary>
        public int PLM_FRC_ID
        {
            get
            {
                return this.plmFrcId;
            }
            set
            {
                this.plmFrcId = value;
            }
        }

        public System.DateTime PLM_FRC_DAT_DEB
        {
            get
            {
                return this.plmFrcDatDeb;
            }
            set
            {
                this.plmFrcDatDeb = value;
            }
        }

        public int? PLM_FRC_DAT
        {
            get
            {
                return this.plmFrcDat;
            }
            set
            {
                this.plmFrcDat = value;
            }
        }

        public int? PLM_FRC_TIM
        {
            get
            {
                return this.plmFrcTim;
            }
            set
            {
                this.plmFrcTim = value;
            }
        }

        public string PLM_FRC_CNC
        {
            get
            {
                return this.plmFrcCnc;
            }
            set
            {
                this.plmFrcCnc = value;
            }
        }

        public double? PLM_FRC_RMT1
        {
            get
            {
                return this.plmFrcRmt1;
            }
            set
            {
                this.plmFrcRmt1 = value;
            }
        }

        public double? PLM_FRC_RMT2
        {
            get
            {
                return this.plmFrcRmt2;
            }
            set
            {
                this.plmFrcRmt2 = value;
            }
        }

        public double? PLM_FRC_RMT3
        {
            get
            {
                return this.plmFrcRmt3;
            }
            set
            {
                this.plmFrcRmt3 = value;
            }
        }

        public double? PLM_FRC_RMT4
        {
            get
            {
                return this.plmFrcRmt4;
            }
            set
            {
                this.plmFrcRmt4 = value;
            }
        }

        public double? PLM_FRC_RMT5
        {
            get
            {
                return this.plmFrcRmt5;
            }
            set
            {
                this.plmFrcRmt5 = value;
            }
        }

        public double? PLM_FRC_RMT6
        {
            get
            {
                return this.plmFrcRmt6;
            }
            set
            {
                this.plmFrcRmt6 = value;
            }
        }

        public double? PLM_FRC_RMT7
        {
            get
            {
                return this.plmFrcRmt7;
            }
            set
            {
                this.plmFrcRmt7 = value;
            }
        }

        public double? PLM_FRC_RMT8
        {
            get
            {
                return this.plmFrcRmt8;
            }
            set
            {
                this.plmFrcRmt8 = value;
            }
        }

        public double? PLM_FRC_RMT9
        {
            get
            {
                return this.plmFrcRmt9;
            }
            set
            {
                this.plmFrcRmt9 = value;
            }
        }

        /// <summary>
        /// The public name is PLM_FRC_RTM10, while its neighbours use RMT. Anything that matches
        /// members by name, such as reflection, sees this spelling, and the property still reads
        /// and writes plmFrcRmt10.
        /// </summary>
        public double? PLM_FRC_RTM10
        {
            get
            {
                return this.plmFrcRmt10;
            }
            set
            {
                this.plmFrcRmt10 = value;
            }
        }

        public double? PLM_FRC_RMT11
        {
            get
            {
                return this.plmFrcRmt11;
            }
            set
            {
                this.plmFrcRmt11 = value;
            }
        }

        public double? PLM_FRC_RMT12
        {
            get
            {
                return this.plmFrcRmt12;
            }
            set
            {
                this.plmFrcRmt12 = value;
            }
        }

        public double? PLM_FRC_RMT13
        {
            get
            {
                return this.plmFrcRmt13;
            }
            set
            {
                this.plmFrcRmt13 = value;
            }
        }

        public double? PLM_FRC_RMT14
        {
            get
            {
                return this.plmFrcRmt14;
            }
            set
            {
                this.plmFrcRmt14 = value;
            }
        }

        public double? PLM_FRC_RMT15
        {
            get
            {
                return this.plmFrcRmt15;
            }
            set
            {
                this.plmFrcRmt15 = value;
            }
        }

        public double? PLM_FRC_RMT16
        {
            get
            {
                return this.plmFrcRmt16;
            }
            set
            {
                this.plmFrcRmt16 = value;
            }
        }

        public double? PLM_FRC_RMT17
        {
            get
            {
                return this.plmFrcRmt17;
            }
            set
            {
                this.plmFrcRmt17 = value;
            }
        }

        public double? PLM_FRC_RMT18
        {
            get
            {
                return this.plmFrcRmt18;
            }
            set
            {
                this.plmFrcRmt18 = value;
            }
        }

        public double? PLM_FRC_RMT19
        {
            get
            {
                return this.plmFrcRmt19;
            }
            set
            {
                this.plmFrcRmt19 = value;
            }
        }

        /// <summary>
        /// PLM_FRC_RMT20 is the last of the twenty. There is no indexer or array over them, so code
        /// handling all of them must name each property or reflect over them.
        /// </summary>
        public double? PLM_FRC_RMT20
        {
            get
            {
                return this.plmFrcRmt20;
            }
            set
            {
                this.plmFrcRmt20 = value;
            }
        }

        /// <summary>
        /// A byte holds 0 to 255, and assigning an int to it needs a cast. In an unchecked context
        /// (byte)300 wraps to 44, while a checked context throws OverflowException.
        /// </summary>
        public byte DATA_AGR
        {
            get
            {
                return this.dataAgr;
            }
            set
            {
                this.dataAgr = value;
            }
        }
    }
}
