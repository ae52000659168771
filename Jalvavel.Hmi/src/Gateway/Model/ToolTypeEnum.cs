// Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
// (numbered names keep their number).
namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Tool type of an operation of the machine's graphics (TSnn, or its number).
    /// </summary>
    public enum ToolTypeEnum
    {
        NotDefined = 0,
        TS11 = 11,
        TS12 = 12,
        TS13 = 13,
    }
}
