using System;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;

namespace Jalvavel.Graphics.Cad.Ifc2x3
{
    public partial class IfcModeler : Ifc.IfcModeler, ICloneable
    {
        // Implement for GetIShapeProfileDef IShapeProfileDef
        protected Face3D GetIShapeProfileDef(IShapeProfileDef profileDef)
        {
            // The face stays null and goes back to the caller unchanged when profileDef is null or
            // the try block throws.
            Face3D face = null;
            if (profileDef != null)
            {
                if (face == null)
                {
                    // The asymmetric subtype has to be tested before the common path, because the
                    // common path would draw both flanges from the single OverallWidth and
                    // FlangeThickness.
                    if (profileDef is AsymmetricIShapeProfileDef)
                        face = GetAsymmetricIShapeProfileDef((AsymmetricIShapeProfileDef)profileDef);
                    else
                    {
                        // A failed conversion or Face3D construction is swallowed by the empty
                        // catch, so callers only see a null face, never an exception.
                        try
                        {
                            double depth = Convert.ToDouble(profileDef.OverallDepth);
                            double width = Convert.ToDouble(profileDef.OverallWidth);
                            double webThickness = Convert.ToDouble(profileDef.WebThickness);
                            double flangeThickness = Convert.ToDouble(profileDef.FlangeThickness);

                            // The twelve edges run counter-clockwise from the bottom-left corner:
                            // along the bottom, up the right end of the bottom flange, in to the
                            // web, up the web, out along the top flange and back down the left
                            // side. For example, width 200, depth 300, web 10 and flange 15 give a
                            // bottom flange from y -150 to -135 and a top flange from 135 to 150.
                            // They also give a web at x ±5 between y -135 and 135.
                            face = new Face3D(new Path3D
                            {
                                Curves = {
                                                new Segment3D(-width / 2, -depth / 2, 0, width / 2, -depth / 2, 0),
                                                new Segment3D(width / 2, -depth / 2, 0, width / 2, -depth / 2 + flangeThickness, 0),
                                                new Segment3D(width / 2, -depth / 2 + flangeThickness, 0, webThickness / 2, -depth / 2 + flangeThickness, 0),
                                                new Segment3D(webThickness / 2, -depth / 2 + flangeThickness, 0, webThickness / 2, depth / 2 - flangeThickness, 0),
                                                new Segment3D(webThickness / 2, depth / 2 - flangeThickness, 0, width / 2, depth / 2 - flangeThickness, 0),
                                                new Segment3D(width / 2, depth / 2 - flangeThickness, 0, width / 2, depth / 2, 0),
                                                new Segment3D(width / 2, depth / 2, 0, -width / 2, depth / 2, 0),
                                                new Segment3D(-width / 2, depth / 2, 0, -width / 2, depth / 2 - flangeThickness, 0),
                                                new Segment3D(-width / 2, depth / 2 - flangeThickness, 0, -webThickness / 2, depth / 2 - flangeThickness, 0),
                                                new Segment3D(-webThickness / 2, depth / 2 - flangeThickness, 0, -webThickness / 2, -depth / 2 + flangeThickness, 0),
                                                new Segment3D(-webThickness / 2, -depth / 2 + flangeThickness, 0, -width / 2, -depth / 2 + flangeThickness, 0),
                                                new Segment3D(-width / 2, -depth / 2 + flangeThickness, 0, -width / 2, -depth / 2, 0)
                                            }
                            });
                        }
                        catch
                        {
                        }
                    }

                }
            }
            // Callers must expect null here for a null profile or a failed build.
            return (face);
        }

        /// <summary>
        /// The bottom flange uses OverallWidth and FlangeThickness, while the top flange uses
        /// TopFlangeWidth and TopFlangeThickness. The overall depth stays centred on the origin, so
        /// the flanges line up vertically but their widths can differ.
        /// </summary>
        protected Face3D GetAsymmetricIShapeProfileDef(AsymmetricIShapeProfileDef profileDef)
        {
            Face3D face = null;

            if (profileDef != null)
            {
                try
                {
                    double depth = Convert.ToDouble(profileDef.OverallDepth);
                    double webThickness = Convert.ToDouble(profileDef.WebThickness);
                    double topFlangeThickness = Convert.ToDouble(profileDef.TopFlangeThickness);
                    double width = Convert.ToDouble(profileDef.OverallWidth);
                    double topFlangeWidth = Convert.ToDouble(profileDef.TopFlangeWidth);
                    // The bottom flange thickness comes from the base FlangeThickness, since the
                    // subtype adds only top-flange values.
                    double bottomFlangeThickness = Convert.ToDouble(profileDef.FlangeThickness);

                    // A top flange thickness of zero is replaced by the bottom one. A profile that
                    // gives only one thickness then draws two equal flanges instead of a top
                    // flange with no thickness.
                    if (topFlangeThickness == 0)
                        topFlangeThickness = bottomFlangeThickness;

                    // This uses the same twelve-edge counter-clockwise order as the symmetric I,
                    // but the top flange corners use ±topFlangeWidth/2. For example, width 200,
                    // top width 120, depth 300, bottom 15 and top 10 give a bottom flange at x
                    // ±100 from y -150 to -135 and a top flange at x ±60 from y 140 to 150. The
                    // web runs between y -135 and 140.
                    face = new Face3D(new Path3D
                    {
                        Curves = {
                                        new Segment3D(-width / 2, -depth / 2, 0, width / 2, -depth / 2, 0),
                                        new Segment3D(width / 2, -depth / 2, 0, width / 2, -depth / 2 + bottomFlangeThickness, 0),
                                        new Segment3D(width / 2, -depth / 2 + bottomFlangeThickness, 0, webThickness / 2, -depth / 2 + bottomFlangeThickness, 0),
                                        new Segment3D(webThickness / 2, -depth / 2 + bottomFlangeThickness, 0, webThickness / 2, depth / 2 - topFlangeThickness, 0),
                                        new Segment3D(webThickness / 2, depth / 2 - topFlangeThickness, 0, topFlangeWidth / 2, depth / 2 - topFlangeThickness, 0),
                                        new Segment3D(topFlangeWidth / 2, depth / 2 - topFlangeThickness, 0, topFlangeWidth / 2, depth / 2, 0),
                                        new Segment3D(topFlangeWidth / 2, depth / 2, 0, -topFlangeWidth / 2, depth / 2, 0),
                                        new Segment3D(-topFlangeWidth / 2, depth / 2, 0, -topFlangeWidth / 2, depth / 2 - topFlangeThickness, 0),
                                        new Segment3D(-topFlangeWidth / 2, depth / 2 - topFlangeThickness, 0, -webThickness / 2, depth / 2 - topFlangeThickness, 0),
                                        new Segment3D(-webThickness / 2, depth / 2 - topFlangeThickness, 0, -webThickness / 2, -depth / 2 + bottomFlangeThickness, 0),
                                        new Segment3D(-webThickness / 2, -depth / 2 + bottomFlangeThickness, 0, -width / 2, -depth / 2 + bottomFlangeThickness, 0),
                                        new Segment3D(-width / 2, -depth / 2 + bottomFlangeThickness, 0, -width / 2, -depth / 2, 0)
                                    }
                    });
                }
                catch
                {
                }
            }

            // The result is null when the profile is null or reading or building threw.
            return (face);
        }

        /// <summary>
        /// This draws an angle whose two legs share the thickness. The horizontal leg lies along
        /// the bottom edge and the vertical leg along the left edge, so the corner where they meet
        /// is at (-width/2, -depth/2) rather than at the origin.
        /// </summary>
        protected Face3D GetLShapeProfileDef(LShapeProfileDef profileDef)
        {
            Face3D face = null;
            if (profileDef != null)
            {
                try
                {
                    double depth = Convert.ToDouble(profileDef.Depth);
                    double width = Convert.ToDouble(profileDef.Width);
                    double thickness = Convert.ToDouble(profileDef.Thickness);

                    // A zero width becomes equal to the depth, which draws an angle with equal
                    // legs.
                    if (width == 0)
                        width = depth;

                    // The six edges go counter-clockwise. For example, depth 100, width 0 (so 100)
                    // and thickness 10 give the corners (-50,-50), (50,-50), (50,-40), (-40,-40),
                    // (-40,50) and (-50,50).
                    face = new Face3D(new Path3D
                    {
                        Curves = {
                                        new Segment3D(-width / 2, -depth / 2, 0, width / 2, -depth / 2, 0),
                                        new Segment3D(width / 2, -depth / 2, 0, width / 2, -depth / 2 + thickness, 0),
                                        new Segment3D(width / 2, -depth / 2 + thickness, 0, -width / 2 + thickness, -depth / 2 + thickness, 0),
                                        new Segment3D(-width / 2 + thickness, -depth / 2 + thickness, 0, -width / 2 + thickness, depth / 2, 0),
                                        new Segment3D(-width / 2 + thickness, depth / 2, 0, -width / 2, depth / 2, 0),
                                        new Segment3D(-width / 2, depth / 2, 0, -width / 2, -depth / 2, 0)
                                    }
                    });
                }
                catch
                {
                }
            }
            // Callers must expect null for a null profile or after a swallowed exception.
            return (face);
        }

        /// <summary>
        /// This draws a channel with the web along the left edge and both flanges opening toward
        /// +x. FlangeWidth serves as the overall width of the bounding box.
        /// </summary>
        protected Face3D GetUShapeProfileDef(UShapeProfileDef profileDef)
        {
            Face3D face = null;
            if (profileDef != null)
            {
                try
                {
                    double depth = Convert.ToDouble(profileDef.Depth);
                    double width = Convert.ToDouble(profileDef.FlangeWidth);
                    double webThickness = Convert.ToDouble(profileDef.WebThickness);
                    double flangeThickness = Convert.ToDouble(profileDef.FlangeThickness);

                    // The eight edges go counter-clockwise, and the inner face of the web sits at
                    // x = -width/2 + webThickness. For example, depth 200, flange width 80, web 8
                    // and flange 12 put the inner web face at x = -32. The inner flange faces are
                    // at y ±88.
                    face = new Face3D(new Path3D
                    {
                        Curves = {
                                        new Segment3D(-width / 2, -depth / 2, 0, width / 2, -depth / 2, 0),
                                        new Segment3D(width / 2, -depth / 2, 0, width / 2, -depth / 2 + flangeThickness, 0),
                                        new Segment3D(width / 2, -depth / 2 + flangeThickness, 0, -width / 2 + webThickness, -depth / 2 + flangeThickness, 0),
                                        new Segment3D(-width / 2 + webThickness, -depth / 2 + flangeThickness, 0, -width / 2 + webThickness, depth / 2 - flangeThickness, 0),
                                        new Segment3D(-width / 2 + webThickness, depth / 2 - flangeThickness, 0, width / 2, depth / 2 - flangeThickness, 0),
                                        new Segment3D(width / 2, depth / 2 - flangeThickness, 0, width / 2, depth / 2, 0),
                                        new Segment3D(width / 2, depth / 2, 0, -width / 2, depth / 2, 0),
                                        new Segment3D(-width / 2, depth / 2, 0, -width / 2, -depth / 2, 0)
                                    }
                    });
                }
                catch
                {
                }
            }
            // The result is null if the profile is null or building failed.
            return (face);
        }

        /// <summary>
        /// This draws a lipped channel with one wall thickness throughout. The web lies along the
        /// left edge, flanges run along the top and bottom, and lips of length girth turn inward at
        /// the right edge.
        /// </summary>
        protected Face3D GetCShapeProfileDef(CShapeProfileDef profileDef)
        {
            Face3D face = null;
            if (profileDef != null)
            {
                try
                {
                    double depth = Convert.ToDouble(profileDef.Depth);
                    double width = Convert.ToDouble(profileDef.Width);
                    double wall = Convert.ToDouble(profileDef.WallThickness);
                    double girth = Convert.ToDouble(profileDef.Girth);

                    // The twelve edges start along the bottom, go up the outside of the bottom lip
                    // and across its end, then come back down its inside to the inner face of the
                    // bottom flange. From there they go along the web's inner face and up, then
                    // out along the inner face of the top flange, through the top lip, and finally
                    // along the top and down the left side. For example, width 75, depth 200, wall
                    // 3 and girth 20 put the lips between x 34.5 and 37.5, spanning y -100 to -80
                    // and 80 to 100.
                    face = new Face3D(new Path3D
                    {
                        Curves = {
                                        new Segment3D(-width / 2, -depth / 2, 0, width / 2, -depth / 2, 0),
                                        new Segment3D(width / 2, -depth / 2, 0, width / 2, -depth / 2 + girth, 0),
                                        new Segment3D(width / 2, -depth / 2 + girth, 0, width / 2 - wall, -depth / 2 + girth, 0),
                                        new Segment3D(width / 2 - wall, -depth / 2 + girth, 0, width / 2 - wall, -depth / 2 + wall, 0),
                                        new Segment3D(width / 2 - wall, -depth / 2 + wall, 0, -width / 2 + wall, -depth / 2 + wall, 0),
                                        new Segment3D(-width / 2 + wall, -depth / 2 + wall, 0, -width / 2 + wall, depth / 2 - wall, 0),
                                        new Segment3D(-width / 2 + wall, depth / 2 - wall, 0, width / 2 - wall, depth / 2 - wall, 0),
                                        new Segment3D(width / 2 - wall, depth / 2 - wall, 0, width / 2 - wall, depth / 2 - girth, 0),
                                        new Segment3D(width / 2 - wall, depth / 2 - girth, 0, width / 2, depth / 2 - girth, 0),
                                        new Segment3D(width / 2, depth / 2 - girth, 0, width / 2, depth / 2, 0),
                                        new Segment3D(width / 2, depth / 2, 0, -width / 2, depth / 2, 0),
                                        new Segment3D(-width / 2, depth / 2, 0, -width / 2, -depth / 2, 0)
                                    }
                    });
                }
                catch
                {
                }
            }
            // Callers get null when the profile is null or the try block threw.
            return (face);
        }

    }
}
