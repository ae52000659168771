using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Represents the modeler for the G1F37A robot configuration.
    /// </summary>
    [MacroModeler(RobotName = "G1F37A")]
    internal sealed class G1F37A : MacroManagerBase
    {
        /// <summary>
        /// Draws 2D shapes and regions to define this part's 3D shape.
        /// </summary>
        protected override void Draw2D()
        {
            // There is a single outline in the bottom flange plane, placed at the part Height.
            MacroRegion rgn1 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, this.Height);
            // Y values are measured from the web's near face at BottomFlangeWidth / 2 -
            // WebThickness / 2. For example, width 200 and web 10 put that face at 95.
            Geometry.Geometry2D.Point2D A0 = new Geometry.Geometry2D.Point2D(0, this.BottomFlangeWidth / 2 - this.WebThickness / 2 - this.B - this.C);
            Geometry.Geometry2D.Point2D A1 = new Geometry.Geometry2D.Point2D(this.D, this.BottomFlangeWidth / 2 - this.WebThickness / 2 - this.B);
            Geometry.Geometry2D.Point2D A2 = new Geometry.Geometry2D.Point2D(this.A - this.R, this.BottomFlangeWidth / 2 - this.WebThickness / 2 - this.B);
            Geometry.Geometry2D.Point2D A3 = new Geometry.Geometry2D.Point2D(this.A, this.BottomFlangeWidth / 2 - this.WebThickness / 2);
            Geometry.Geometry2D.Point2D A4 = new Geometry.Geometry2D.Point2D(this.A, this.BottomFlangeWidth);
            Geometry.Geometry2D.Point2D A5 = new Geometry.Geometry2D.Point2D(0, this.BottomFlangeWidth);

            rgn1.DrawLine(A0, A1, 0, 0, 0, 0);
            rgn1.DrawLine(A1, A2, 0, 0, 0, 0);
            if (this.R != 0)
            {
                rgn1.DrawArc(A2, A3, this.R, false, 0, 0, 0, 0);
            }
            else
            {
                // A2 and A3 still differ by B in Y, so a straight line joins them.
                rgn1.DrawLine(A2, A3, 0, 0, 0, 0);
            }
            rgn1.DrawLine(A3, A4, 0, 0, 0, 0);
            rgn1.DrawLine(A4, A5, 0, 0, 0, 0);
            rgn1.DrawLine(A5, A0, 0, 0, 0, 0);
            regions.Add(rgn1);
        }

    }
}
