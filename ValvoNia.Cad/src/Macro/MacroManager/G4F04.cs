/*
 * Builds the 2D outline of a Z-shaped form from the part dimensions and letter parameters. It has
 * a lower web path rising from the bottom flange, a matching path down from the top flange, and
 * one line on each flange plane. The four regions go into the inherited regions list, leaving a
 * gap of width E centred on the length undrawn between p3 and p4.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F04")]
    /// <summary>
    /// Macro pour macroforme en Z
    /// </summary>
    internal sealed class G4F04 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Faces 
            MacroRegion regionFac = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionFac2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionF_Haut;
            MacroRegion regionF_Bas;
            // Rise per unit of X across the sloped span between the A and B insets; with Height
            // 100, C and D 10, Length 200, A and B 20 it is 80 / 160 = 0.5, and Length equal to A
            // + B makes it infinite or NaN.
            double deltaY = (Height - C - D) / (Length - A - B);

            #region Les Faces 

            regionF_Bas = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            regionF_Haut = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);

            // Face Bas
            Point3D p1 = new Point3D(A, 0);
            Point3D p2 = new Point3D(A, D);
            // Continuing the example with E 20, p3 sits at X 90 and Y 10 + (90 - 20) × 0.5 = 45.
            Point3D p3 = new Point3D(Length / 2 - E / 2, D + (Length / 2 - E / 2 - A) * deltaY);
            // Mirror of p3 about the centre of the web: X 110 and Y 100 - 10 - 35 = 55 in the
            // example.
            Point3D p4 = new Point3D(Length / 2 + E / 2, Height - C - ((Length / 2 - E / 2 - B) * deltaY));
            Point3D p5 = new Point3D(Length - B, Height - C);
            Point3D p7 = new Point3D(Length - B, Height);
            Point3D p8 = new Point3D(A, 0);
            // Each flange line starts at the same inset as the web end above it and runs from the
            // flange edge for the flange width less F.
            Point3D p9 = new Point3D(A, BottomFlangeWidth - F);
            Point3D p10 = new Point3D(Length - B, 0);
            Point3D p11 = new Point3D(Length - B, TopFlangeWidth - F);
            // Tracé des lignes pour la face
            regionFac.DrawLine(p1, p2, 0, 0, 0, 0);
            regionFac.DrawLine(p2, p3, 0, 0, 0, 0);
            // Tracé des lignes pour la seconde face
            regionFac2.DrawLine(p4, p5, 0, 0, 0, 0);
            regionFac2.DrawLine(p5, p7, 0, 0, 0, 0);
            // Tracé des lignes pour F_Bas
            regionF_Bas.DrawLine(p8, p9, 0, 0, 0, 0);
            // Tracé des lignes pour F_Haut
            regionF_Haut.DrawLine(p10, p11, 0, 0, 0, 0);
            regions.Add(regionFac);
            regions.Add(regionFac2);
            regions.Add(regionF_Bas);
            regions.Add(regionF_Haut);
            #endregion
        }
    }
}
