using System;

namespace Jalvavel.Fnc.Lut
{
    /// <summary>
    /// The keywords of the part header and the hole faces and tool kinds that the blocks read and
    /// write. The piece of the class that held them did not come with the commit, so reading or
    /// writing a part header or a hole fails here.
    /// </summary>
    public partial class FncLut
    {
        public static string PARTHEADER_ANGLE_SUPPORT => throw new NotSupportedException("FncLut.PARTHEADER_ANGLE_SUPPORT: its value did not come with the commit");
        public static string PARTHEADER_BEGIN => throw new NotSupportedException("FncLut.PARTHEADER_BEGIN: its value did not come with the commit");
        public static string PARTHEADER_CA => throw new NotSupportedException("FncLut.PARTHEADER_CA: its value did not come with the commit");
        public static string PARTHEADER_CB => throw new NotSupportedException("FncLut.PARTHEADER_CB: its value did not come with the commit");
        public static string PARTHEADER_CC => throw new NotSupportedException("FncLut.PARTHEADER_CC: its value did not come with the commit");
        public static string PARTHEADER_CONTRACT => throw new NotSupportedException("FncLut.PARTHEADER_CONTRACT: its value did not come with the commit");
        public static string PARTHEADER_DESCRIPTION => throw new NotSupportedException("FncLut.PARTHEADER_DESCRIPTION: its value did not come with the commit");
        public static string PARTHEADER_DRAWING => throw new NotSupportedException("FncLut.PARTHEADER_DRAWING: its value did not come with the commit");
        public static string PARTHEADER_GROSS_WEIGHT => throw new NotSupportedException("FncLut.PARTHEADER_GROSS_WEIGHT: its value did not come with the commit");
        public static string PARTHEADER_LENGTH => throw new NotSupportedException("FncLut.PARTHEADER_LENGTH: its value did not come with the commit");
        public static string PARTHEADER_LENGTH_COMPENSATE => throw new NotSupportedException("FncLut.PARTHEADER_LENGTH_COMPENSATE: its value did not come with the commit");
        public static string PARTHEADER_MARK => throw new NotSupportedException("FncLut.PARTHEADER_MARK: its value did not come with the commit");
        public static string PARTHEADER_MATERIAL => throw new NotSupportedException("FncLut.PARTHEADER_MATERIAL: its value did not come with the commit");
        public static string PARTHEADER_NET_WEIGHT => throw new NotSupportedException("FncLut.PARTHEADER_NET_WEIGHT: its value did not come with the commit");
        public static string PARTHEADER_POINT_PROBE => throw new NotSupportedException("FncLut.PARTHEADER_POINT_PROBE: its value did not come with the commit");
        public static string PARTHEADER_POSITION => throw new NotSupportedException("FncLut.PARTHEADER_POSITION: its value did not come with the commit");
        public static string PARTHEADER_PROFILCODE => throw new NotSupportedException("FncLut.PARTHEADER_PROFILCODE: its value did not come with the commit");
        public static string PARTHEADER_PROFILE => throw new NotSupportedException("FncLut.PARTHEADER_PROFILE: its value did not come with the commit");
        public static string PARTHEADER_QUANTITY => throw new NotSupportedException("FncLut.PARTHEADER_QUANTITY: its value did not come with the commit");
        public static string PARTHEADER_RA => throw new NotSupportedException("FncLut.PARTHEADER_RA: its value did not come with the commit");
        public static string PARTHEADER_RAF => throw new NotSupportedException("FncLut.PARTHEADER_RAF: its value did not come with the commit");
        public static string PARTHEADER_RAI => throw new NotSupportedException("FncLut.PARTHEADER_RAI: its value did not come with the commit");
        public static string PARTHEADER_RB => throw new NotSupportedException("FncLut.PARTHEADER_RB: its value did not come with the commit");
        public static string PARTHEADER_RBF => throw new NotSupportedException("FncLut.PARTHEADER_RBF: its value did not come with the commit");
        public static string PARTHEADER_RBI => throw new NotSupportedException("FncLut.PARTHEADER_RBI: its value did not come with the commit");
        public static string PARTHEADER_RUNOFF => throw new NotSupportedException("FncLut.PARTHEADER_RUNOFF: its value did not come with the commit");
        public static string PARTHEADER_START_ANGLE => throw new NotSupportedException("FncLut.PARTHEADER_START_ANGLE: its value did not come with the commit");
        public static string PARTHEADER_STATION => throw new NotSupportedException("FncLut.PARTHEADER_STATION: its value did not come with the commit");
        public static string PARTHEADER_UNITE => throw new NotSupportedException("FncLut.PARTHEADER_UNITE: its value did not come with the commit");
        public static string PARTHEADER_WORKING_AREA => throw new NotSupportedException("FncLut.PARTHEADER_WORKING_AREA: its value did not come with the commit");
        public static string s_PALFC => throw new NotSupportedException("FncLut.s_PALFC: its value did not come with the commit");
        public static string s_PALFH => throw new NotSupportedException("FncLut.s_PALFH: its value did not come with the commit");
        public static string s_PALRC => throw new NotSupportedException("FncLut.s_PALRC: its value did not come with the commit");
        public static string s_PAMH => throw new NotSupportedException("FncLut.s_PAMH: its value did not come with the commit");
        public static string s_PAMV => throw new NotSupportedException("FncLut.s_PAMV: its value did not come with the commit");
        public static string s_PATH => throw new NotSupportedException("FncLut.s_PATH: its value did not come with the commit");
        public static string s_PATV => throw new NotSupportedException("FncLut.s_PATV: its value did not come with the commit");
    }
}
