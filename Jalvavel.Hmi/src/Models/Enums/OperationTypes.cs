namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Kind of an operator-panel operation.
    /// </summary>
    public enum OperationTypes
    {
        NODE,
        HOL,
        POINT,
        SLOT,
        TAP,
        BTAP,
        DEBURR,
        DHOL,
        BORE,
        FLARE,
        FHOL,
        BHOL,
        PATHC,
        PATHS,
        PATHM,
        PATHV,
        PATHVERTEX,
        MISC,
        MARK,
        COPE,
        INDENT,
        MGN,
        MHTA,
        MILL,
        MSAW,
        SHF,
        TOOLTECH,
    }
}
