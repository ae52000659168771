// Missing pieces of FormProfileManager: the column-name table (TmpCateg) and the lock-name table (MtLockBase) of
// another version, which no part holds. The profile columns are Profile_Table's own; the update table's number is
// Matprofupd's count column (chosen); the lock name is the name itself (chosen).
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Profile;

namespace Jalvavel.Forms.Base
{
    internal static class TmpCateg
    {
        internal const string colprf_uni = Profile_Table.PRF_UNI;
        internal const string colprf_h = Profile_Table.PRF_H;
        internal const string colprf_b = Profile_Table.PRF_B;
        internal const string colprf_c = Profile_Table.PRF_C;
        internal const string colprf_a = Profile_Table.PRF_A;
        internal const string colprf_e = Profile_Table.PRF_E;
        internal const string colprf_r = Profile_Table.PRF_R;
        internal const string colprf_h1 = Profile_Table.PRF_H1;
        internal const string colprf_a1 = Profile_Table.PRF_A1;
        internal const string colprf_b1 = Profile_Table.PRF_B1;
        internal const string colprf_c1 = Profile_Table.PRF_C1;
        internal const string colprf_e1 = Profile_Table.PRF_E1;
        internal const string colprf_r1 = Profile_Table.PRF_R1;
        internal const string colprf_r2 = Profile_Table.PRF_R2;
        internal const string colprf_ex = Profile_Table.PRF_EX;
        internal const string colprf_ey = Profile_Table.PRF_EY;
        internal const string colprf_tr = Profile_Table.PRF_TR;
        internal const string colprf_tr1 = Profile_Table.PRF_TR1;
        internal const string colprf_prc = Profile_Table.PRF_PRC;
        internal const string colprf_prc1 = Profile_Table.PRF_PRC1;
        internal const string colprfupd_num = Matprofupd_Table.Description.Fields.MPU_CNT;
    }

    internal static class MtLockBase
    {
        internal const string SP_OFF_PRF = "SP_OFF_PRF";
    }
}
