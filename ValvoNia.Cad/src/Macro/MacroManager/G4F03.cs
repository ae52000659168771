using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{

    [MacroModeler(RobotName = "G4F03")]
    /// <summary>
    /// Macro pour macroforme en U ondulé
    /// </summary>
    internal sealed class G4F03 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion regionFac = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion regionAile;
            // Slope of the oblique line from height A at the start to Height - B at the end;
            // Length must be nonzero.
            double deltaY = (Height - A - B) / Length;

            regionAile = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            #region Coater l'aile du bas
            // With D at zero there is no pattern to repeat, so a single oblique line is drawn and
            // the method returns before the pattern loop.
            if (D == 0)
            {
                Point3D p1 = new Point3D(0, A);
                Point3D p2 = new Point3D(Length, Height - B);
                regionFac.DrawLine(p1, p2, 0, 0, 0, 0);
                regions.Add(regionFac);
                return;
            }
            else
            {
                // Point de départ pour l'aile du bas
                Point3D start = new Point3D(0, A);

                // Point de fin de section horizontale pour l'aile du bas
                Point3D end1 = new Point3D(C, A + (C * deltaY));

                // Longueur oblique pour l'aile du bas
                Point3D end2 = new Point3D(D * Math.Cos(Math.Atan(deltaY)), A + D * Math.Sin(Math.Atan(deltaY)));

                // DESSIN DE AILE DU BAS


                // Dessin de la longueur du bas
                regionFac.DrawLine(end1, end2, 0, 0, 0, 0);

                // Covered length starts at zero, so the loop below runs at least once for any
                // positive Length.
                double nbrfois = 0; // longueur déjà couverte par le motif

                Point3D end3 = new Point3D();
                // Each pass shifts both ends by D along the slope direction, so D being nonzero is
                // what lets the covered length grow.
                while (nbrfois < Length)
                {
                    MacroRegion regionAile1 = new(PartPlane.FrontWeb, OriginType.BottomLeft);

                    // Point de début de la nouvelle portion
                    end1 = new Point3D(end1.X + D * Math.Cos(Math.Atan(deltaY)), end1.Y + D * Math.Sin(Math.Atan(deltaY)));

                    // Point de fin de la nouvelle portion
                    end2 = new Point3D(end2.X + D * Math.Cos(Math.Atan(deltaY)), end2.Y + D * Math.Sin(Math.Atan(deltaY)));

                    regionAile1.DrawLine(end1, end2, 0, 0, 0, 0);

                    end3 = new Point3D(end2.X + D * Math.Cos(Math.Atan(deltaY)), end2.Y + D * Math.Sin(Math.Atan(deltaY)));
                    // The distance from start is projected back onto the length axis and compared
                    // with Length to end the loop.
                    nbrfois = Point3D.Distance(start, end3, 8) * Math.Cos(Math.Atan(deltaY));

                    regions.Add(regionAile1);
                }
            }

            // END AILE DU BAS
            #endregion

            regions.Add(regionFac);
            regions.Add(regionAile);
        }
    }
}
