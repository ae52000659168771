/*
 * Approximates a rotated ellipse as a polyline. An Eyeshot Ellipse centred at (C, D) with radii A
 * and B is turned by ALFA degrees about its centre and sampled at equal arc-length steps. The
 * samples are joined by lines in a region on the macro plane with top-left origin.
 */
using System;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Geometry3D;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// G3F41 MacroModeler
    /// </summary>
    [MacroModeler(DDXName = "G3F41")]
    internal sealed class G3F41 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(macro.Plane, ValvoNia.Cad.Cam3D.OriginType.TopLeft);
            Ellipse contourEdge = null;

            Point3D currentPoint = null;
            Point3D endPoint;

            contourEdge = new Ellipse(new devDept.Geometry.Point3D(this.C,this.D),this.A,this.B);
            contourEdge.Rotate(this.ALFA * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ, contourEdge.Center);
            // A step of one fiftieth of the perimeter gives about 50 segments, whatever the size
            // of the ellipse.
            var points = contourEdge.GetPointsByLength(contourEdge.Length()/50);

            currentPoint = null;

            for (int i = 0; i< points.Length; i = i + 1)
            {
                if (i == 0)
                {
                    currentPoint = EyeshotHelper.FromPoint3D(points[0]);
                }
                else
                {
                    endPoint = EyeshotHelper.FromPoint3D(points[i]);
                    // Y is negated, so the shape appears mirrored about the X axis: it is centred
                    // at (C, -D), and a positive ALFA turns it clockwise.
                    region.DrawLine(currentPoint.X, -currentPoint.Y, endPoint.X, -endPoint.Y);
                    currentPoint = endPoint;
                }
            }

            regions.Add(region);

        }
    }

}
