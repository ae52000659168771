/*
 * Hole kinds valued by character codes; a char cast recovers the character.
 */
namespace ValvoNia.Cad.Dstv
{
    public enum DstvHoleType
    {
        UNKNOW = '0',
        HOLE = ' ',
        TAPPING = 'g',
        POINTING = 'm',
        L = 'l',
        FLARE = 's'
    };
}
