/*
 * Holds one row of values as an immutable record: the constructor copies each of its 23 arguments
 * into a matching readonly field, and each read-only property with the same upper-case name
 * returns that field unchanged. Nothing is validated, converted or computed, so whatever the
 * caller passes, including null strings or a null date, is exactly what readers get back.
 */
using System;

namespace Jalvavel.Processes.Plm.Analysis
{
    /// <summary>
    /// Partial report of part > tooling > production plan > resources tree
    /// </summary>
    internal class PartToolingProdRes
    {
        /// <summary>
        /// Every field is readonly and assigned only in the constructor, so an instance cannot
        /// change after it is built.
        /// </summary>
        private readonly int comId;
        private readonly string comName;
        private readonly int pceId;
        private readonly string pceName;
        private readonly int pceCheck;
        private readonly int mefId;
        private readonly string mefName;
        private readonly int tolId;
        private readonly string tolName;
        private readonly int fwsExp;
        private readonly int wsId;
        private readonly string wsName;
        private readonly int actWsId;
        private readonly string actWsName;
        /// <summary>
        /// Unlike the other value fields this one is nullable, so a row may carry no end date and
        /// readers of PCM_DAT_END must handle null.
        /// </summary>
        private readonly DateTime? pcmDateEnd;
        private readonly int fwsOrder;
        private readonly int fwsQuantity;
        private readonly double fwtTime;
        private readonly int actQuantity;
        private readonly double actTime;
        /// <summary>
        /// The three list fields are stored as single strings exactly as passed; nothing here
        /// splits or parses them.
        /// </summary>
        private readonly string pcnCostList;
        private readonly string empNameList;
        private readonly string rsGuidList;

        /// <summary>
        /// Properties have getters only, so consumers can read but never reassign values; each
        /// property name matches the constructor parameter that sets its field.
        /// </summary>
        public int COM_ID {get => comId; }
        public string COM_NAM {get => comName; }
        public int PCE_ID {get => pceId; }
        public string PCE_NAM {get => pceName; }
        public int PCE_CHK {get => pceCheck; }
        public int MEF_ID {get => mefId; }
        public string MEF_NAM {get => mefName; }
        public int TOL_ID {get => tolId; }
        public string TOL_NAM {get => tolName; }
        public int FWS_EXP {get => fwsExp; }
        public int WS_ID {get => wsId; }
        public string WS_NAM {get => wsName; }
        public int ACT_WS_ID {get => actWsId; }
        public string ACT_WS_NAM {get => actWsName; }
        public DateTime?  PCM_DAT_END {get => pcmDateEnd; }
        public int FWS_ORD {get => fwsOrder; }
        public int FWS_QTY {get => fwsQuantity; }
        public double FWT_TIM {get => fwtTime; }
        public int ACT_QTY {get => actQuantity; }
        public double ACT_TIM {get => actTime; }
        public string PCN_CST_LIST {get => pcnCostList; }
        public string EMP_NAM_LIST {get => empNameList; }
        public string RS_GUID_LIST {get => rsGuidList; }
        /// <summary>
        /// Callers must follow this positional order, and many neighbouring parameters share a type
        /// (int, string, double), so swapped arguments still compile and silently land in the wrong
        /// field.
        /// </summary>
        public PartToolingProdRes(int COM_ID, string COM_NAM, int PCE_ID, string PCE_NAM, int PCE_CHK, int MEF_ID, string MEF_NAM, int TOL_ID, string TOL_NAM, int FWS_EXP, int WS_ID, string WS_NAM, int ACT_WS_ID, string ACT_WS_NAM, DateTime?  PCM_DAT_END, int FWS_ORD, int FWS_QTY, double FWT_TIM, int ACT_QTY, double ACT_TIM, string PCN_CST_LIST, string EMP_NAM_LIST, string RS_GUID_LIST)
        {
            this.comId = COM_ID;
            this.comName = COM_NAM;
            this.pceId = PCE_ID;
            this.pceName = PCE_NAM;
            this.pceCheck = PCE_CHK;
            this.mefId = MEF_ID;
            this.mefName = MEF_NAM;
            this.tolId = TOL_ID;
            this.tolName = TOL_NAM;
            this.fwsExp = FWS_EXP;
            this.wsId = WS_ID;
            this.wsName = WS_NAM;
            this.actWsId = ACT_WS_ID;
            this.actWsName = ACT_WS_NAM;
            this.pcmDateEnd = PCM_DAT_END;
            this.fwsOrder = FWS_ORD;
            this.fwsQuantity = FWS_QTY;
            this.fwtTime = FWT_TIM;
            this.actQuantity = ACT_QTY;
            this.actTime = ACT_TIM;
            this.pcnCostList = PCN_CST_LIST;
            this.empNameList = EMP_NAM_LIST;
            this.rsGuidList = RS_GUID_LIST;
        }
    }
}
