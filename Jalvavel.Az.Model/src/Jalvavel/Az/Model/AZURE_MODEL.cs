/*
 * Declares plain record classes made only of public auto-properties, with no validation or logic,
 * so any value can be assigned, including null for the strings. ACTIONS_REQUIRED and COMPANY are
 * the only classes that hold collections. Both create their lists in the constructor, so a newly
 * built object can be added to at once. The other classes are flat rows of numbers, strings and
 * dates, and their meaning comes from the code that fills and reads them.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Az.Model
{
    #region ACTIONS_REQUIRED

    public class ACTIONS_REQUIRED
    {
        /// <summary>
        /// Starts with an empty list so callers can add to actions without a null check. The public
        /// setter can still replace it with null, so code that receives an instance from elsewhere
        /// cannot count on this.
        /// </summary>
        public ACTIONS_REQUIRED()
        {
            actions = new List<ACTION_REQUIRED>();

        }

        public List<ACTION_REQUIRED> actions { get; set; }
    }
    #endregion

    #region ACTION_REQUIRED

    public class ACTION_REQUIRED
    {
        public int CL_TEN_ID { get; set; }
        public int CL_ACR_ID { get; set; }
        public int CL_ACR_STA { get; set; }
        public string CL_ACR_TYP { get; set; }
        public string CL_ACR_TTL { get; set; }
        public string CL_ACR_SRC { get; set; }
        public string CL_ACR_ATO_PRM { get; set; }
        public string CL_ACR_REF { get; set; }
        public string CL_ACR_CLS_NAM { get; set; }
        public string CL_ACR_MTH_NAM { get; set; }
        public string CL_ACR_ERRS { get; set; }
        public string CL_ACR_MESS { get; set; }
        /// <summary>
        /// Nullable, so it can stay unset. The other date members in these classes are plain
        /// DateTime, which reads as DateTime.MinValue when never assigned.
        /// </summary>
        public DateTime? CL_ACR_EXE_TIM { get; set; }
    }
    #endregion

    #region COMPANY

    public class COMPANY
    {
        public COMPANY()
        {
            // Starts as an empty list rather than null, as in ACTIONS_REQUIRED, but the public
            // setter can overwrite it.
            CL_WS = new List<WS>();
        }

        public int CL_TEN_ID { get; set; }
        public int PLM_CPY_ID { get; set; }
        public string PLM_CPY_NAM { get; set; }
        public List<WS> CL_WS { get; set; }
    }
    #endregion

    #region DOWNLOAD_HIST

    public class DOWNLOAD_HIST
    {
        public int CL_TEN_ID { get; set; }
        /// <summary>
        /// Non-nullable, so a record whose date was never assigned carries DateTime.MinValue, which
        /// looks the same as a real value.
        /// </summary>
        public DateTime DLH_DATE { get; set; }
        public string DLH_OLD_VER { get; set; }
        public string DLH_DLD_VER { get; set; }
        public string DLH_OS_VER { get; set; }
        public string DLH_SQL_VER { get; set; }
        public string DLH_CPT_GEO { get; set; }
        public string DLH_CPT_LNG { get; set; }
        public string DLH_USR_NAME { get; set; }
        public string DLH_CPT_ID { get; set; }
    }
    #endregion

    #region EXECUTE_HIST

    public class EXECUTE_HIST
    {
        public int CL_TEN_ID { get; set; }
        public DateTime EXH_DATE_START { get; set; }
        public string EXH_PLM_VER { get; set; }
        public string EXH_DLL_VER { get; set; }
        public string EXH_OS_VER { get; set; }
        public string EXH_SQL_VER { get; set; }
        public string EXH_SVR_GEO { get; set; }
        public string EXH_SVR_LNG { get; set; }
        public string EXH_SVR_ID { get; set; }
        public string EXH_RECUR { get; set; }

    }
    #endregion

    #region FEEDBACK_ALR_CSL

    public class FEEDBACK_ALR_CSL
    {
        public int TEN_ID { get; set; }
        public int PLM_CPY_ID { get; set; }
        public int PLM_WS_ID { get; set; }
        public int PLM_FAC_ID { get; set; }
        public int PLM_FAC_I_TYP { get; set; }
        public DateTime PLM_FAC_DAT_DEB { get; set; }
        public DateTime PLM_FAC_DAT_FIN { get; set; }
        public int PLM_FAC_DURATION { get; set; }
        public int PLM_FAC_DAT { get; set; }
        public int PLM_FAC_TIM { get; set; }
        public string PLM_FAC_OPE { get; set; }
        public string PLM_FAC_TYP { get; set; }
        /// <summary>
        /// These nullable ints can hold null, unlike the plain int members above, which read 0 when
        /// never set.
        /// </summary>
        public int? PLM_FAC_AL1 { get; set; }
        public int? PLM_FAC_AL2 { get; set; }
        public int? PLM_FAC_DATD { get; set; }
        public int? PLM_FAC_TIMD { get; set; }
        public int? PLM_FAC_RMT1 { get; set; }
        public string PLM_FAC_CNC { get; set; }
        /// <summary>
        /// A byte, so it holds only 0 to 255.
        /// </summary>
        public byte DATA_AGR { get; set; }
    }
    #endregion
}
