/*
 * Declares three flat record classes with no behaviour: FEEDBACK_ALR_AGR and FEEDBACK_ERRORS use
 * auto-properties, while REPORT_MON uses public fields.
 */
using System;

namespace PelneRen.Common.Model
{
    #region FEEDBACK_ALR_AGR

    public class FEEDBACK_ALR_AGR
    {
        public int TEN_ID { get; set; }
        public int PLM_CPY_ID { get; set; }
        public int PLM_WS_ID { get; set; }
        /// <summary>
        /// Both DateTime members here are non-nullable and read DateTime.MinValue if never
        /// assigned.
        /// </summary>
        public DateTime ALR_DATE { get; set; }
        public int ALR_TYPE { get; set; }
        public int ALR_QTY { get; set; }
        public int ALR_TIM { get; set; }
        public DateTime DATC { get; set; }
        public DateTime DATM { get; set; }
    }

    #endregion

    #region FEEDBACK_ERRORS

    public class FEEDBACK_ERRORS
    {
        public int CL_ERR_ID { get; set; }
        public string CL_TEN_NAM { get; set; }
        public DateTime CL_DATE_C { get; set; }
        public string CL_ERROR { get; set; }
    }

    #endregion

    #region REPORT_MON

    public class REPORT_MON
    {
        /// <summary>
        /// These are public fields rather than properties, so serializers that read only
        /// properties, such as System.Text.Json by default, skip them unless set to include fields.
        /// </summary>
        public int TenantId;
        public int MonId;
        public int ExecTime;
        public int EntriesTotal;
        public int EntriesAgr;
        public DateTime DayAgr;
        public int FfcId;
    }

    #endregion
}
