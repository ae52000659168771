using System;

namespace Jalvavel.Fnc.BarBlock
{
    /// <summary>
    /// The keywords that Read matches the tokens of a bar header against. The piece of the class
    /// that held them did not come with the commit, so reading a bar header fails here.
    /// </summary>
    public partial class BarHeadBlock
    {
        private static string WS_BCK => throw new NotSupportedException("BarHeadBlock.WS_BCK: its value did not come with the commit");
        private static string WS_CAT => throw new NotSupportedException("BarHeadBlock.WS_CAT: its value did not come with the commit");
        private static string WS_CRI => throw new NotSupportedException("BarHeadBlock.WS_CRI: its value did not come with the commit");
        private static string WS_CRITEP => throw new NotSupportedException("BarHeadBlock.WS_CRITEP: its value did not come with the commit");
        private static string WS_DPT => throw new NotSupportedException("BarHeadBlock.WS_DPT: its value did not come with the commit");
        private static string WS_ET => throw new NotSupportedException("BarHeadBlock.WS_ET: its value did not come with the commit");
        private static string WS_LA => throw new NotSupportedException("BarHeadBlock.WS_LA: its value did not come with the commit");
        private static string WS_LEN => throw new NotSupportedException("BarHeadBlock.WS_LEN: its value did not come with the commit");
        private static string WS_MAR => throw new NotSupportedException("BarHeadBlock.WS_MAR: its value did not come with the commit");
        private static string WS_MAR_P => throw new NotSupportedException("BarHeadBlock.WS_MAR_P: its value did not come with the commit");
        private static string WS_MAT => throw new NotSupportedException("BarHeadBlock.WS_MAT: its value did not come with the commit");
        private static string WS_MKE => throw new NotSupportedException("BarHeadBlock.WS_MKE: its value did not come with the commit");
        private static string WS_MKECC => throw new NotSupportedException("BarHeadBlock.WS_MKECC: its value did not come with the commit");
        private static string WS_MKECC2 => throw new NotSupportedException("BarHeadBlock.WS_MKECC2: its value did not come with the commit");
        private static string WS_MKECC3 => throw new NotSupportedException("BarHeadBlock.WS_MKECC3: its value did not come with the commit");
        private static string WS_MKECC4 => throw new NotSupportedException("BarHeadBlock.WS_MKECC4: its value did not come with the commit");
        private static string WS_MOT => throw new NotSupportedException("BarHeadBlock.WS_MOT: its value did not come with the commit");
        private static string WS_MR => throw new NotSupportedException("BarHeadBlock.WS_MR: its value did not come with the commit");
        private static string WS_NAM => throw new NotSupportedException("BarHeadBlock.WS_NAM: its value did not come with the commit");
        private static string WS_NLOT => throw new NotSupportedException("BarHeadBlock.WS_NLOT: its value did not come with the commit");
        private static string WS_OPC => throw new NotSupportedException("BarHeadBlock.WS_OPC: its value did not come with the commit");
        private static string WS_PACK => throw new NotSupportedException("BarHeadBlock.WS_PACK: its value did not come with the commit");
        private static string WS_PLA => throw new NotSupportedException("BarHeadBlock.WS_PLA: its value did not come with the commit");
        private static string WS_PLAAM => throw new NotSupportedException("BarHeadBlock.WS_PLAAM: its value did not come with the commit");
        private static string WS_PLATY => throw new NotSupportedException("BarHeadBlock.WS_PLATY: its value did not come with the commit");
        private static string WS_PP => throw new NotSupportedException("BarHeadBlock.WS_PP: its value did not come with the commit");
        private static string WS_PRC => throw new NotSupportedException("BarHeadBlock.WS_PRC: its value did not come with the commit");
        private static string WS_PRO => throw new NotSupportedException("BarHeadBlock.WS_PRO: its value did not come with the commit");
        private static string WS_QT => throw new NotSupportedException("BarHeadBlock.WS_QT: its value did not come with the commit");
        private static string WS_R90 => throw new NotSupportedException("BarHeadBlock.WS_R90: its value did not come with the commit");
        private static string WS_R91 => throw new NotSupportedException("BarHeadBlock.WS_R91: its value did not come with the commit");
        private static string WS_RE => throw new NotSupportedException("BarHeadBlock.WS_RE: its value did not come with the commit");
        private static string WS_SA => throw new NotSupportedException("BarHeadBlock.WS_SA: its value did not come with the commit");
        private static string WS_SCP => throw new NotSupportedException("BarHeadBlock.WS_SCP: its value did not come with the commit");
        private static string WS_SCP2 => throw new NotSupportedException("BarHeadBlock.WS_SCP2: its value did not come with the commit");
        private static string WS_SL => throw new NotSupportedException("BarHeadBlock.WS_SL: its value did not come with the commit");
        private static string WS_SP => throw new NotSupportedException("BarHeadBlock.WS_SP: its value did not come with the commit");
        private static string WS_SRS => throw new NotSupportedException("BarHeadBlock.WS_SRS: its value did not come with the commit");
        private static string WS_ST => throw new NotSupportedException("BarHeadBlock.WS_ST: its value did not come with the commit");
        private static string WS_TA => throw new NotSupportedException("BarHeadBlock.WS_TA: its value did not come with the commit");
        private static string WS_TEC => throw new NotSupportedException("BarHeadBlock.WS_TEC: its value did not come with the commit");
        private static string WS_TLOT => throw new NotSupportedException("BarHeadBlock.WS_TLOT: its value did not come with the commit");
        private static string WS_UNI => throw new NotSupportedException("BarHeadBlock.WS_UNI: its value did not come with the commit");
        private static string WS_WIN => throw new NotSupportedException("BarHeadBlock.WS_WIN: its value did not come with the commit");
    }
}
