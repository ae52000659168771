/*
 * Profile kinds valued by character codes; a char cast recovers each, and PRF_UNKNOW is a space.
 */
namespace ValvoNia.Cad.Dstv
{
    public enum DstvProfil
    {
        PRF_UNKNOW = ' ',
        PRF_I = 'I',
        PRF_U = 'U',
        PRF_L = 'L',
        PRF_M = 'M',
        PRF_RU = 'R',
        PRF_RO = 'O',
        PRF_B = 'B',
        PRF_C = 'C',
        PRF_T = 'T',
        PRF_SO = 'S'
    }
}
