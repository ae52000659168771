using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F64")]
    sealed class G2F64 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var region = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                var p1 = new Point2D(0, TopFlangeWidth - System.Math.Abs(R));
                var p2 = new Point2D(System.Math.Abs(R), TopFlangeWidth);
                var p3 = new Point2D(0, TopFlangeWidth);

                if (R > 0)
                {
                    region.DrawArc(p2, p1, R, false);
                    region.DrawLine(p2, p3);
                    region.DrawLine(p3, p1);
                }

                // A negative R swaps the arc's end points and flips the flag, so the arc bows the
                // other way.
                if (R < 0)
                {
                    region.DrawArc(p1, p2, R, true);
                    region.DrawLine(p2, p3);
                    region.DrawLine(p3, p1);
                }
            }
            else
            {
                var p2 = new Point2D(0, System.Math.Abs(R));
                var p1 = new Point2D(System.Math.Abs(R), 0);
                var p0 = new Point2D(0, 0);

                // On other profiles the corner is at the origin; R=10 gives points (0,10), (10,0)
                // and (0,0).
                region.DrawArc(p2, p1, R, false);
                region.DrawLine(p2, p0);
                region.DrawLine(p0, p1);
            }

            regions.Add(region);
        }
    }
}
