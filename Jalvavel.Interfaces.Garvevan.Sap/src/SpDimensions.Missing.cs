using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Sizes of a part read from its SAP characteristics (written from the OdP mapper, its only
    /// writer). Sizes never read stay 0.
    /// </summary>
    internal class SpDimensions
    {
        internal SpProfile Profile { get; set; }
        internal double Lenght { get; set; }
        internal double Width { get; set; }
        internal double FirstAngle { get; set; }
        internal double SecondAngle { get; set; }
        internal SapCommonCutTypes CutType { get; set; }
        internal SapPlateShapes PlateShape { get; set; }
        internal double InnerDiameter { get; set; }
        internal double OuterDiameter { get; set; }

        /// <summary>
        /// The summary shown as the part's second comment. Nothing in this version fills it, so
        /// it stays empty.
        /// </summary>
        internal string HRSummary { get; set; } = string.Empty;

        /// <summary>
        /// The breaks the CAM builder adds at a profile's ends when the part has none there. Nothing in this version
        /// works them out from the angles and cut type, so they stay null and no break is added.
        /// </summary>
        internal PartBreak FrontBreak { get; set; }
        internal PartBreak BackBreak { get; set; }
    }
}
