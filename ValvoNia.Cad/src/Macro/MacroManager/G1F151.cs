/*
 * Builds the 2D cut outlines for four regions of a profiled part and adds them to the base class's
 * regions list. A front-web region holds a four-sided cut. A bottom-flange region tied to the web
 * region holds one straight line. Two further regions, on the bottom and top flanges, each trace
 * one closed outline with two tabs whose corners are rounded with radius R. Every region is fully
 * drawn before any is added, and they are added in the order web, linked bottom flange,
 * bottom-flange outline, top-flange outline.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F151")]
    internal sealed class G1F151 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            #region RIBS
            MacroRegion region = new(ValvoNia.Cad.Cam3D.PartPlane.FrontWeb, ValvoNia.Cad.Cam3D.OriginType.BottomLeft);
            MacroRegion region4 = new(ValvoNia.Cad.Cam3D.PartPlane.BottomFlange, ValvoNia.Cad.Cam3D.OriginType.BottomLeft, region);
            // Both flange outlines pass BottomFlangeThickness + WebRadius as the third constructor
            // argument, where region4 passes the web region instead.
            MacroRegion region5 = new(ValvoNia.Cad.Cam3D.PartPlane.BottomFlange, ValvoNia.Cad.Cam3D.OriginType.BottomLeft, this.BottomFlangeThickness + this.WebRadius);
            MacroRegion region6 = new(ValvoNia.Cad.Cam3D.PartPlane.TopFlange, ValvoNia.Cad.Cam3D.OriginType.BottomLeft, this.BottomFlangeThickness + this.WebRadius);
            Point2D point2D13 = new(0, 0);
            Point2D point2D3 = new(this.E, 0);
            // The lower tab is E deep and ends F below the flange's mid-width; with
            // BottomFlangeWidth 100, F 10 and R 5, its straight side stops at y 35 and the corner
            // arc ends at (E - 5, 40).
            Point2D end3 = new(this.E, this.BottomFlangeWidth / (double)2 - this.F - this.R);
            Point2D end = new(this.E - this.R, this.BottomFlangeWidth / (double)2 - this.F);
            Point2D end2 = new(0.0, this.BottomFlangeWidth / (double)2 - this.F);
            // The upper tab starts D above mid-width, so between y = width/2 - F and y = width/2 +
            // D the outline runs along x = 0.
            Point2D third = new(0.0, this.BottomFlangeWidth / (double)2 + this.D);
            Point2D third_ = new(this.C - this.R, this.BottomFlangeWidth / (double)2 + this.D);
            Point2D point2D4 = new(this.C, this.BottomFlangeWidth / (double)2 + this.D + this.R);
            Point2D point2D5 = new(this.C, this.BottomFlangeWidth);
            Point2D point2D14 = new(0.0, this.BottomFlangeWidth);
            Point2D point2D12 = new(0, 0);
            Point2D point2D6 = new(this.G, 0);
            Point2D point2D7 = new(this.G, this.BottomFlangeWidth / (double)2 - this.H - this.R);
            Point2D end4 = new(this.G - this.R, this.BottomFlangeWidth / (double)2 - this.H);
            Point2D end5 = new(0.0, this.BottomFlangeWidth / (double)2 - this.H);
            Point2D second_ = new(0.0, this.BottomFlangeWidth / (double)2 + this.J);
            Point2D point2D8 = new(this.I - this.R, this.BottomFlangeWidth / (double)2 + this.J);
            Point2D point2D9 = new(this.I, this.BottomFlangeWidth / (double)2 + this.J + this.R);
            Point2D point2D10 = new(this.I, this.BottomFlangeWidth);
            Point2D point2D11 = new(0.0, this.BottomFlangeWidth);
            Point2D point2D = new(0, 0);
            // The web cut reaches depth A along a straight edge of length B centred on mid-height;
            // Height 200 and B 50 give y 75 to 125.
            Point2D first = new(this.A, this.Height / (double)2 - this.B / (double)2);
            Point2D second = new(this.A, this.Height / (double)2 + this.B / (double)2);
            Point2D point2D2 = new(0.0, this.Height);
            region.DrawLine(point2D, first, 0, 0, 0, 0);
            region.DrawLine(first, second, 0, 0, 0, 0);
            region.DrawLine(second, point2D2, 0, 0, 0, 0);
            region.DrawLine(point2D2, point2D, 0, 0, 0, 0);
            // This is the only drawing in the linked region: a single line given as raw
            // coordinates, one of which is BottomFlangeWidth.
            region4.DrawLine(0, 0, 0, this.BottomFlangeWidth, 0, 0, 0, 0);
            region5.DrawLine(point2D13, point2D3, 0, 0, 0, 0);
            region5.DrawLine(point2D3, end3, 0, 0, 0, 0);
            // With R zero, the straight fallback joins two points that coincide, since end3 and
            // end then both sit at (E, width/2 - F).
            if (this.R != 0)
                region5.DrawArc(end3, end, this.R, false, 0, 0, 0, 0);
            else
                region5.DrawLine(end3, end, 0, 0, 0, 0);
            region5.DrawLine(end, end2, 0, 0, 0, 0);
            region5.DrawLine(end2, third, 0, 0, 0, 0);
            region5.DrawLine(third, third_, 0, 0, 0, 0);
            if (this.R != 0)
                region5.DrawArc(third_, point2D4, this.R, false, 0, 0, 0, 0);
            else
                region5.DrawLine(third_, point2D4, 0, 0, 0, 0);
            region5.DrawLine(point2D4, point2D5, 0, 0, 0, 0);
            region5.DrawLine(point2D5, point2D14, 0, 0, 0, 0);
            region5.DrawLine(point2D14, point2D13, 0, 0, 0, 0);
            region6.DrawLine(point2D12, point2D6, 0, 0, 0, 0);
            region6.DrawLine(point2D6, point2D7, 0, 0, 0, 0);
            if (this.R != 0)
                region6.DrawArc(point2D7, end4, this.R, false, 0, 0, 0, 0);
            else
                region6.DrawLine(point2D7, end4, 0, 0, 0, 0);
            region6.DrawLine(end4, end5, 0, 0, 0, 0);
            region6.DrawLine(end5, second_, 0, 0, 0, 0);
            region6.DrawLine(second_, point2D8, 0, 0, 0, 0);
            if (this.R != 0)
                region6.DrawArc(point2D8, point2D9, this.R, false, 0, 0, 0, 0);
            else
                region6.DrawLine(point2D8, point2D9, 0, 0, 0, 0);
            region6.DrawLine(point2D9, point2D10, 0, 0, 0, 0);
            region6.DrawLine(point2D10, point2D11, 0, 0, 0, 0);
            region6.DrawLine(point2D11, point2D12, 0, 0, 0, 0);

            this.regions.Add(region);
            this.regions.Add(region4);
            this.regions.Add(region5);
            this.regions.Add(region6);
            #endregion
        }
    }
}
