/*
 * DSTV entity codes: DSTV_UNKNOW is -1, and the rest are numbered zero to eight.
 */
namespace ValvoNia.Cad.Dstv
{
    public enum DstvEntitee
    {
        DSTV_UNKNOW = -1,
        DSTV_ST = 0,
        DSTV_EN = 1,
        DSTV_BO = 2,
        DSTV_AK = 3,
        DSTV_IK = 4,
        DSTV_SI = 5,
        DSTV_KO = 6,
        DSTV_PU = 7,
        DSTV_KA = 8
    }
}
