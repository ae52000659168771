namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Marking font.
    /// </summary>
    public enum FontType
    {
        Undefined = 0,
        FNT05X05,
        FNT10X10,
        FNT16X16,
        FNT20X20,
        FNT30X30,
        FNT50X50,
        FNTP05X05,
        FNTP10X10,
        FNTP16X16,
        FNTP20X20,
        FNTP30X30,
        FNTP50X50,
        FNTJ1,
        FNTJ2,
        FNTJ3,
        FNTJ4,
        FNTJ20X12,
        FNTJ30X18,
        FNTJ40X25,
        FNTJ50X31,
        FNTJ67X40,
    }
}
