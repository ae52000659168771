// Written here: the type did not come with the commit; it holds the members its callers name.
namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Configuration of a marking unit.
    /// </summary>
    public enum MarkingUnitConfigurationEnum
    {
        // The three cutter units whose disk characters 116's Telsazo export reads (MarkingDiskString); values chosen.
        FirstCutter = 1,
        SecondCutter = 2,
        ThirdCutter = 3,
    }
}
