using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// BoltHoleAttributes object defines how the bolts are modelled for each part to bolt to separately.
    /// This interface is implemented in the TeklaStructuresModel
    /// </summary>
    public interface IBoltHoleAttributes : ITekla
    {
        /// <summary>
        /// The hole type is declared on TBoltGroup.
        /// </summary>
        TBoltGroup.BoltHoleTypeEnum HoleType { get; set; }
        double LongHoleX { get; set; }
        double LongHoleY { get; set; }
        /// <summary>
        /// Slot offsets are given per axis.
        /// </summary>
        double SlotOffsetX { get; set; }
        double SlotOffsetY { get; set; }
    }
}
