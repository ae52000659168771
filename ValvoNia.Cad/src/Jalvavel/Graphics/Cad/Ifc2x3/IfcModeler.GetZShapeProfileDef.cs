/*
 * Converts IFC 2x3 parametric profile definitions into planar Face3D outlines that lie in the XY
 * plane and are centred on the origin. Each method returns null for a null profile, and the try
 * blocks swallow any exception from conversion or construction. The circle and rectangle methods
 * first check for more specific subtypes and hand those to their own methods. The hollow variants
 * add the inner boundary to the face's Inlines list.
 */
using Xbim.IO;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.PresentationOrganizationResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.UtilityResource;
using System;
using System.Collections.Generic;



using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;




namespace Jalvavel.Graphics.Cad.Ifc2x3
{
	public partial class IfcModeler : Jalvavel.Graphics.Cad.Ifc.IfcModeler, ICloneable
	{
		#region Methods

		protected Face3D GetZShapeProfileDef(ZShapeProfileDef profileDef)
		{
			Face3D face = null;

			if (profileDef != null)
			{
				try
				{
					// B1 spans both flange tips and B2 is the web. Example: FlangeWidth 80 and
					// WebThickness 10 give B1 = 150, so each flange runs from the web's far face
					// to a tip 75 out, a total of 80.
					double D = Convert.ToDouble(profileDef.Depth);
					double B1 = Convert.ToDouble(profileDef.FlangeWidth * 2 - profileDef.WebThickness);
					double B2 = Convert.ToDouble(profileDef.WebThickness);
					double T = Convert.ToDouble(profileDef.FlangeThickness);

					// The eight segments run anticlockwise from the bottom-left of the web. The
					// bottom flange extends to +x and the top flange to −x. With Depth 200 and T
					// 12, the bottom flange lies between y = −100 and −88, and the top flange
					// between 88 and 100.
					face = new Face3D(new Path3D() { Curves = {
						new Segment3D(-B2 / 2, -D / 2, 0, B1/ 2, -D / 2, 0),
						new Segment3D(B1/ 2, -D / 2, 0, B1/ 2, - D / 2 + T, 0),
						new Segment3D(B1/ 2, - D / 2 + T, 0, B2 / 2, -D / 2 + T, 0),
						new Segment3D(B2 / 2, -D / 2 + T, 0, B2 / 2, D / 2, 0),
						new Segment3D(B2 / 2, D / 2, 0, -B1/ 2, D /2, 0),
						new Segment3D(-B1/ 2, D /2, 0, -B1/ 2, D / 2 - T, 0 ),
						new Segment3D(-B1/ 2, D / 2 - T, 0, -B2 / 2, D / 2 - T, 0 ),
						new Segment3D(-B2 / 2, D / 2 - T, 0, -B2 / 2, -D / 2, 0 ),
					} });
				}
				catch { }
			}


			return face;
		}

		protected Face3D GetTShapeProfileDef(TShapeProfileDef profileDef)
		{
			Face3D face = null;

			if (profileDef != null)
			{
				try
				{
					double D = Convert.ToDouble(profileDef.Depth);
					double W = Convert.ToDouble(profileDef.FlangeWidth);
					double tf = Convert.ToDouble(profileDef.FlangeThickness);
					double tw = Convert.ToDouble(profileDef.WebThickness);

					// The web runs from y = −D/2 up to the flange underside, and the flange spans
					// the full width W at the top. Example: D 100, W 80, tf 10 and tw 8 give a web
					// at x = ±4 from y = −50 to 40, and a flange at x = ±40 from 40 to 50.
					face = new Face3D(new Path3D() { Curves = {
						new Segment3D(-tw / 2, -D / 2, 0, tw / 2, -D / 2, 0),
						new Segment3D(tw / 2, -D / 2, 0, tw / 2, D / 2 - tf, 0),
						new Segment3D(tw / 2, D / 2 - tf, 0, W / 2, D / 2 - tf, 0),
						new Segment3D(W / 2, D / 2 - tf, 0, W / 2, D / 2, 0),
						new Segment3D(W / 2, D / 2, 0, -W / 2, D / 2, 0),
						new Segment3D(-W / 2, D / 2, 0, -W / 2, D / 2 - tf, 0),
						new Segment3D(-W / 2, D / 2 - tf, 0, -tw / 2, D / 2 - tf, 0),
						new Segment3D(-tw / 2, D / 2 - tf, 0, -tw / 2, -D / 2, 0),
					} });
				}
				catch { }
			}


			return face;
		}

		protected Face3D GetCircleProfileDef(CircleProfileDef profileDef)
		{
			Face3D face = null;

			if (profileDef != null)
			{
				if(face == null)
				{
					// Hollow circles are detected before the solid case so that they get their
					// inner boundary, and the method returns at once without building a plain
					// disc.
					if(profileDef is CircleHollowProfileDef)
					{
						face = GetCircleHollowProfileDef((CircleHollowProfileDef)profileDef);
						return face;
					}
				}

				try
				{
					double radius = Convert.ToDouble(profileDef.Radius);

					face = new Face3D(new Path3D() { Curves = {
						new Circle3D(PlanarSurface.XY, Point3D.Origin, radius),
					} });
				}
				catch { }
			}


			return face;
		}

		protected Face3D GetCircleHollowProfileDef(CircleHollowProfileDef profileDef)
		{
			Face3D face = null;

			if (profileDef != null)
			{
				try
				{
					double radius = Convert.ToDouble(profileDef.Radius);

					// The outer face is assigned before WallThickness is converted. If that
					// conversion throws, the swallowed exception leaves this solid disc as the
					// result, with no inner boundary.
					face = new Face3D(new Path3D() { Curves = {
						new Circle3D(PlanarSurface.XY, Point3D.Origin, radius),
					} });

					double thickness = Convert.ToDouble(profileDef.WallThickness);

					Path3D inline = new Path3D();
					// The inner circle's radius is the outer radius minus the wall, for example 50
					// − 5 = 45.
					inline.Curves.Add(new Circle3D(PlanarSurface.XY, Point3D.Origin, radius - thickness));

					face.Inlines = new List<Path3D>();
					face.Inlines.Add(inline);
				}
				catch { }
			}


			return face;
		}

		protected Face3D GetEllipseProfileDef(EllipseProfileDef profileDef)
		{
			return null;
		}

		protected Face3D GetRectangleProfileDef(RectangleProfileDef profileDef)
		{
			Face3D face = null;

			if (profileDef != null)
			{
				if(face == null)
				{
					// Hollow rectangles are checked first, then rounded ones, and only a plain
					// RectangleProfileDef reaches the four-segment outline below.
					if(profileDef is RectangleHollowProfileDef)
					{
						face = GetRectangleHollowProfileDef((RectangleHollowProfileDef)profileDef);
						return face;
					}
				}

				if(face == null)
				{
					if(profileDef is RoundedRectangleProfileDef)
					{
						face = GetRoundedRectangleProfileDef( (RoundedRectangleProfileDef)profileDef );
						return face;
					}
				}

				try
				{
					double W = Convert.ToDouble(profileDef.XDim);
					double H = Convert.ToDouble(profileDef.YDim);

					// The outline runs anticlockwise around corners at (±W/2, ±H/2). For example,
					// W 100 and H 60 put the corners at (±50, ±30).
					face = new Face3D(new Path3D() { Curves = {
						new Segment3D(-W / 2, -H / 2, 0, W / 2, -H / 2, 0),
						new Segment3D(W / 2, -H / 2, 0, W / 2, H / 2, 0),
						new Segment3D(W / 2, H / 2, 0, -W / 2, H / 2, 0),
						new Segment3D(-W / 2, H / 2, 0, -W / 2, -H / 2, 0),
					} });
				}
				catch { }
			}

			return face;
		}



		protected Face3D GetRectangleHollowProfileDef(RectangleHollowProfileDef profileDef)
		{
			Face3D face = null;

			if (profileDef != null)
			{
				try
				{
					double W = Convert.ToDouble(profileDef.XDim);
					double H = Convert.ToDouble(profileDef.YDim);
					// All three dimensions are converted before any geometry is built, so a
					// failing conversion here yields null rather than a partial face.
					double wT = Convert.ToDouble(profileDef.WallThickness);

					face = new Face3D(new Path3D() { Curves = {
						new Segment3D(-W / 2, -H / 2, 0, W / 2, -H / 2, 0),
						new Segment3D(W / 2, -H / 2, 0, W / 2, H / 2, 0),
						new Segment3D(W / 2, H / 2, 0, -W / 2, H / 2, 0),
						new Segment3D(-W / 2, H / 2, 0, -W / 2, -H / 2, 0),
					} });

					Path3D inline = new Path3D();
					// The inner rectangle is the outer one inset by wT on every side. W 100, H 60
					// and wT 5 give inner corners at (±45, ±25).
					inline.Curves.Add(new Segment3D(-W / 2 + wT, -H / 2 + wT, 0, W / 2 - wT, -H / 2 + wT, 0));
					inline.Curves.Add(new Segment3D(W / 2 - wT, -H / 2 + wT, 0, W / 2 - wT, H / 2 - wT, 0));
					inline.Curves.Add(new Segment3D(W / 2 - wT, H / 2 - wT, 0, -W / 2 + wT, H / 2 - wT, 0));
					inline.Curves.Add(new Segment3D(-W / 2 + wT, H / 2 - wT, 0, -W / 2 + wT, -H / 2 + wT, 0));

					face.Inlines = new List<Path3D>();
					face.Inlines.Add(inline);
				}
				catch { }
			}

			return face;
		}
		#endregion
	}
}
