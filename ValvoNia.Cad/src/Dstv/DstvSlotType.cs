/*
 * Slot kinds valued by character codes; UNKNOW is a space.
 */
namespace ValvoNia.Cad.Dstv
{
    public enum DstvSlotType
    {
        UNKNOW = ' ',
        SLOT = 'l'
    };
}
