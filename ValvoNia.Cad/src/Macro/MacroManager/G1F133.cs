/*
 * Creates one region on the bottom-flange plane, with a bottom-left origin and the part's Height,
 * and appends it to regions; Draw2D makes no DrawLine or DrawArc call on it.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// The attribute's RobotName is the same as the class name.
    /// </summary>
    [MacroModeler( RobotName = "G1F133" )]
    internal sealed class G1F133 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion MacroRegion = new MacroRegion( PartPlane.BottomFlange, OriginType.BottomLeft, this.Height );

            Point2D Point0 = new Point2D();

            Point2D Point1 = new Point2D();

            Point2D Point2 = new Point2D();

            Point2D Point3 = new Point2D();

            Point2D Point4 = new Point2D();

            Point2D Point5 = new Point2D();

            Point2D Point6 = new Point2D();

            Point2D Point7 = new Point2D();

            Point2D Point8 = new Point2D();

            regions.Add( MacroRegion );
        }
    }
}
