// Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
// (numbered names keep their number).
namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Kind of an operation of the machine's graphics (GraphicsOperation.Type).
    /// </summary>
    public enum OperationTypeEnum
    {
        Unknow = 0,
        Hol,
        Point,
        Slot,
        Tap,
        Deburr,
        Bore,
        Flare,
        FHol,
        DHol,
        BHol,
        Mark,
        PathC,
        PathS,
        PathM,
        PathV,
        PathVertex,
        Vertex,
        Mill,
        Cope,
        MSAW,
        Shape,
        MCut,
        Notch,
        Shf,
        Sense,
        Stiff,
        Misc,
        ToolTechnology,
    }
}
