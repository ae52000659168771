/*
 * Describes a section of constant wall thickness from five values (height H, web spacing B, wall
 * A, lip extent C and fillet R) and answers the queries of the Profile base from them. Width,
 * thickness and contour are worked out again on each call, so any setter change shows up in every
 * later query. GetContour draws the section at X = 0 in the ZY plane, as straight segments or with
 * R fillets. GetTransformation2D and GetHiddenLinesAxis place the four faces that HasFace accepts
 * on that same frame.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.BaseData
{
public class W_Profile : Profile
{
	/// <summary>
	/// Wall thickness, returned as both web and flange thickness and used as the offset between the
	/// outer and inner contour lines.
	/// </summary>
	protected double a;

	/// <summary>
	/// Overall height; the contour spans Y from -h/2 to h/2.
	/// </summary>
	protected double h;

	/// <summary>
	/// Distance between the outer web faces, which the contour places at Z = ±b/2.
	/// </summary>
	protected double b;

	/// <summary>
	/// Lip extent, set so that each lip's outer edge lies at Z = ±(b/2 + c - a).
	/// </summary>
	protected double c;

	/// <summary>
	/// Fillet radius, added to a near the corners and drawn as arcs only by the real contour.
	/// </summary>
	protected double r;

	public double A
	{
		get
		{
			return a;
		}
		set
		{
			a = value;
		}
	}

	public double H
	{
		get
		{
			return h;
		}
		set
		{
			h = value;
		}
	}

	public double B
	{
		get
		{
			return b;
		}
		set
		{
			b = value;
		}
	}

	public double C
	{
		get
		{
			return c;
		}
		set
		{
			c = value;
		}
	}

	public double R
	{
		get
		{
			return r;
		}
		set
		{
			r = value;
		}
	}

	public W_Profile()
	{
		type = SectionType.W;
		subType = SectionSubType.Default;
		h = 0d;
		b = 0d;
		a = 0d;
		c = 0d;
		r = 0d;
	}

	/// <summary>
	/// Reads h, b, a, c, r in that order. A null or empty array keeps the zeros set by this(). Each
	/// missing trailing entry takes its own index as its value, so (100, 50) gives h=100, b=50,
	/// a=2, c=3, r=4. Extra entries are ignored.
	/// </summary>
	public W_Profile(params double[] values)
		: this()
	{
		if (values != null && values.Length != 0)
		{
			h = ((values.Length <= 0) ? 0.0 : values[0]);
			b = ((values.Length <= 1) ? 1.0 : values[1]);
			a = ((values.Length <= 2) ? 2.0 : values[2]);
			c = ((values.Length <= 3) ? 3.0 : values[3]);
			r = ((values.Length <= 4) ? 4.0 : values[4]);
		}
	}

	/// <summary>
	/// The base constructor copies the shared Profile state, then the five dimensions are copied.
	/// </summary>
	public W_Profile(W_Profile clone)
		: base(clone)
	{
		a = clone.A;
		h = clone.H;
		b = clone.B;
		c = clone.C;
		r = clone.R;
	}

	public override bool HasRealProfile()
	{
		return true;
	}

	public override double GetHeight()
	{
		return H;
	}

	/// <summary>
	/// Span from one lip edge to the other. For example, B=60, c=20 and a=5 put the lips at
	/// ±(30+20-5), giving 60+40-10 = 90.
	/// </summary>
	public override double GetWidth()
	{
		return B + 2.0 * c - 2.0 * a;
	}

	public override double GetWebThickness(bool includeRadius)
	{
		if (includeRadius)
		{
			return a + r;
		}
		return a;
	}

	public override double GetFlangeThickness(bool removeRadius)
	{
		return a;
	}

	public override double GetMinFlangeThickness(bool removeRadius)
	{
		return a;
	}

	public override double GetMaxFlangeThickness(bool includeRadius)
	{
		if (includeRadius)
		{
			return a + r;
		}
		return a;
	}

	public override double GetWebRadius()
	{
		return r;
	}

	/// <summary>
	/// Web planes and flange planes get separate rules, and any other plane returns 0.
	/// </summary>
	public override double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile)
	{
		double result = 0.0;
		switch (plane)
		{
		case PartPlane.FrontWeb:
		case PartPlane.BackWeb:
			// For the real profile, a point whose |Y| plus radius stays within h/2 - (a + r) gets
			// a, and otherwise it gets a + r. For example, h=100, a=5 and r=3 give a limit of 42,
			// so Y=40 with radius 1 gives 5 and Y=42 with radius 1 gives 8.
			result = (useRealProfile ? ((!(Math.Abs(point.Y) + radius <= h / 2.0 - GetMaxFlangeThickness(true))) ? GetWebThickness(true) : GetWebThickness(false)) : GetWebThickness(includeRadius: false));
			break;
		case PartPlane.TopFlange:
		case PartPlane.BottomFlange:
			if (!useRealProfile)
			{
				result = GetFlangeThickness(removeRadius: false);
				break;
			}
			// GetFlangeThickness returns a for either flag, so this Z test does not change the
			// result.
			result = ((!(Math.Abs(point.Z + radius) <= Math.Abs(b / 2.0 - GetWebThickness(true)))) ? GetFlangeThickness(removeRadius: true) : GetFlangeThickness(removeRadius: false));
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns true only for another W_Profile whose five dimensions each differ by strictly less
	/// than precision. Any other type, or null, returns false.
	/// </summary>
	public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
	{
		if (otherProfile is W_Profile)
		{
			W_Profile w_Profile = (W_Profile)otherProfile;
			if (Math.Abs(c - w_Profile.C) < precision && Math.Abs(b - w_Profile.B) < precision && Math.Abs(h - w_Profile.H) < precision && Math.Abs(a - w_Profile.A) < precision && Math.Abs(r - w_Profile.R) < precision)
			{
				return true;
			}
		}
		return false;
	}

	protected internal override Face3D GetContour(bool useRealProfile, double precision = 1E-06)
	{
		// Straight-edged outline with no fillets.
		if (!useRealProfile)
		{
			Face3D face3D = new Face3D();
			List<ICurve3D> list = new List<ICurve3D>();
			// H/2, B/2, A and C are rounded to 1e-6 before use; R plays no part in this branch.
			double num = ValvoNia.Base.Tools.Math.Round(H / 2.0, 1.0E-06, false);
			double num2 = ValvoNia.Base.Tools.Math.Round(B / 2.0, 1.0E-06, false);
			double num3 = ValvoNia.Base.Tools.Math.Round(A, 1.0E-06, false);
			double num5 = ValvoNia.Base.Tools.Math.Round(C, 1.0E-06, false);
			// The twelve segments run up the left outer web, across the top, down the right outer
			// web, out along the right lip, back along the bottom, then up the inner webs and
			// under the top, and return to the start. This gives a closed loop of wall thickness
			// a.
			list.Add(new Segment3D(0.0, 0.0 - num, 0.0 - num2 - num5 + num3, 0.0, 0.0 - num + num3, 0.0 - num2 - num5 + num3));
			list.Add(new Segment3D(0.0, 0.0 - num + num3, 0.0 - num2 - num5 + num3, 0.0, 0.0 - num + num3, 0.0 - num2));
			list.Add(new Segment3D(0.0, 0.0 - num + num3, 0.0 - num2, 0.0, num, 0.0 - num2));
			list.Add(new Segment3D(0.0, num, 0.0 - num2, 0.0, num, num2));
			list.Add(new Segment3D(0.0, num, num2, 0.0, 0.0 - num + num3, num2));
			list.Add(new Segment3D(0.0, 0.0 - num + num3, num2, 0.0, 0.0 - num + num3, num2 + num5 - num3));
			list.Add(new Segment3D(0.0, 0.0 - num + num3, num2 + num5 - num3, 0.0, 0.0 - num, num2 + num5 - num3));
			list.Add(new Segment3D(0.0, 0.0 - num, num2 + num5 - num3, 0.0, 0.0 - num, num2 - num3));
			list.Add(new Segment3D(0.0, 0.0 - num, num2 - num3, 0.0, num - num3, num2 - num3));
			list.Add(new Segment3D(0.0, num - num3, num2 - num3, 0.0, num - num3, 0.0 - num2 + num3));
			list.Add(new Segment3D(0.0, num - num3, 0.0 - num2 + num3, 0.0, 0.0 - num, 0.0 - num2 + num3));
			list.Add(new Segment3D(0.0, 0.0 - num, 0.0 - num2 + num3, 0.0, 0.0 - num, 0.0 - num2 - num5 + num3));
			face3D.Outline = new Path3D(list, isOpened: true);
			// Rounds the finished outline to the requested precision.
			face3D.Outline.Round(precision);
			return face3D;
		}
		// Same loop as above, with a quarter arc of radius R at each of the eight corners.
		Face3D face3D2 = new Face3D();
		List<ICurve3D> list2 = new List<ICurve3D>();
		double value = H / 2.0;
		double value2 = B / 2.0;
		double value3 = A;
		double value4 = R;
		double value5 = C;
		list2.Add(new Segment3D(0.0, 0.0 - value, 0.0 - value2 - value5 + value3, 0.0, 0.0 - value + value3, 0.0 - value2 - value5 + value3));
		list2.Add(new Segment3D(0.0, 0.0 - value + value3, 0.0 - value2 - value5 + value3, 0.0, 0.0 - value + value3, 0.0 - value2 - value4));
		// Each arc is added only when r is positive. With r = 0 the endpoints of neighbouring
		// segments already meet, so the outline stays connected.
		if (value4 > 0.0)
		{
			list2.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, 0.0 - value + value3 + value4, 0.0 - value2 - value4), value4, 4.71238898038469, 6.283185307179586));
		}
		list2.Add(new Segment3D(0.0, 0.0 - value + value3 + value4, 0.0 - value2, 0.0, value - value4, 0.0 - value2));
		if (value4 > 0.0)
		{
			list2.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, value - value4, 0.0 - value2 + value4), value4, 1.5707963267948966, Math.PI));
		}
		list2.Add(new Segment3D(0.0, value, 0.0 - value2 + value4, 0.0, value, value2 - value4));
		if (value4 > 0.0)
		{
			list2.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, value - value4, value2 - value4), value4, 0.0, 1.5707963267948966));
		}
		list2.Add(new Segment3D(0.0, value - value4, value2, 0.0, 0.0 - value + value3 + value4, value2));
		if (value4 > 0.0)
		{
			list2.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, 0.0 - value + value3 + value4, value2 + value4), value4, Math.PI, 4.71238898038469));
		}
		list2.Add(new Segment3D(0.0, 0.0 - value + value3, value2 + value4, 0.0, 0.0 - value + value3, value2 + value5 - value3));
		list2.Add(new Segment3D(0.0, 0.0 - value + value3, value2 + value5 - value3, 0.0, 0.0 - value, value2 + value5 - value3));
		list2.Add(new Segment3D(0.0, 0.0 - value, value2 + value5 - value3, 0.0, 0.0 - value, value2 - value3 + value4));
		if (value4 > 0.0)
		{
			list2.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, 0.0 - value + value4, value2 - value3 + value4), value4, Math.PI, 4.71238898038469));
		}
		list2.Add(new Segment3D(0.0, 0.0 - value + value4, value2 - value3, 0.0, value - value3 - value4, value2 - value3));
		if (value4 > 0.0)
		{
			list2.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, value - value3 - value4, value2 - value3 - value4), value4, 0.0, 1.5707963267948966));
		}
		list2.Add(new Segment3D(0.0, value - value3, value2 - value3 - value4, 0.0, value - value3, 0.0 - value2 + value3 + value4));
		if (value4 > 0.0)
		{
			list2.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, value - value3 - value4, 0.0 - value2 + value3 + value4), value4, 1.5707963267948966, Math.PI));
		}
		list2.Add(new Segment3D(0.0, value - value3 - value4, 0.0 - value2 + value3, 0.0, 0.0 - value + value4, 0.0 - value2 + value3));
		if (value4 > 0.0)
		{
			list2.Add(new Arc3D(PlanarSurface.ZY, new Point3D(0.0, 0.0 - value + value4, 0.0 - value2 + value3 - value4), value4, 4.71238898038469, 6.283185307179586));
		}
		// Bottom edge of the left lip, which ends where the first segment starts.
		list2.Add(new Segment3D(0.0, 0.0 - value, 0.0 - value2 + value3 - value4, 0.0, 0.0 - value, 0.0 - value2 - value5 + value3));
		face3D2.Outline = new Path3D(list2, isOpened: true);
		return face3D2;
	}

	/// <summary>
	/// Each tuple holds a line type and two coordinates for one axis line on the given face.
	/// </summary>
	public override List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
	{
		// Stays null for any plane HasFace rejects, so callers must check for null.
		List<Tuple<LineType, double, double>> list = null;
		if (HasFace(plane))
		{
			list = new List<Tuple<LineType, double, double>>();
			switch (plane)
			{
			case PartPlane.FrontWeb:
				// For example, H=100, a=5 and width 90 give (Dashed, 45, 45) and (Continuous, -45,
				// 45).
				list.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0 - GetFlangeThickness(removeRadius: false), GetWidth() / 2.0));
				list.Add(new Tuple<LineType, double, double>(LineType.Continuous, (0.0 - GetHeight()) / 2.0 + GetFlangeThickness(removeRadius: false), GetWidth() / 2.0));
				break;
			case PartPlane.BackWeb:
				list.Add(new Tuple<LineType, double, double>(LineType.Continuous, GetHeight() / 2.0 - GetFlangeThickness(removeRadius: false), (0.0 - GetWidth()) / 2.0));
				list.Add(new Tuple<LineType, double, double>(LineType.Dashed, (0.0 - GetHeight()) / 2.0 + GetFlangeThickness(removeRadius: false), (0.0 - GetWidth()) / 2.0));
				break;
			case PartPlane.TopFlange:
				list.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0, B / 2.0 - A));
				list.Add(new Tuple<LineType, double, double>(LineType.Dashed, GetHeight() / 2.0, (0.0 - B) / 2.0 + A));
				break;
			case PartPlane.BottomFlange:
				list.Add(new Tuple<LineType, double, double>(LineType.Continuous, (0.0 - GetHeight()) / 2.0, B / 2.0 - A));
				list.Add(new Tuple<LineType, double, double>(LineType.Continuous, (0.0 - GetHeight()) / 2.0, (0.0 - B) / 2.0 + A));
				// The bottom flange also gets dashed lines at the outer web faces, ±B/2.
				list.Add(new Tuple<LineType, double, double>(LineType.Dashed, (0.0 - GetHeight()) / 2.0, B / 2.0));
				list.Add(new Tuple<LineType, double, double>(LineType.Dashed, (0.0 - GetHeight()) / 2.0, (0.0 - B) / 2.0));
				break;
			}
		}
		return list;
	}

	/// <summary>
	/// Maps the XY plane into a frame on the chosen face. X always runs along the part's X axis,
	/// and each face sets its own origin and normal.
	/// </summary>
	public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0.0, double width = 0.0)
	{
		if (plane != PartPlane.FrontSection && plane != PartPlane.BackSection)
		{
			double num = GetHeight() / 2.0;
			double value = GetWidth() / 2.0;
			double webThickness = GetWebThickness(includeRadius: false) / 2.0;
			double flangeThickness = GetFlangeThickness(removeRadius: false);
			Point3D point3D = null;
			Vector3D zAxis = null;
			Vector3D xAxis = Vector3D.AxisX;
			switch (plane)
			{
			case PartPlane.FrontWeb:
				point3D = new Point3D(0.0, 0.0 - num, value);
				zAxis = Vector3D.AxisY;
				break;
			case PartPlane.TopFlange:
				point3D = new Point3D(0.0, num, 0.0);
				zAxis = Vector3D.NegativeAxisZ;
				break;
			case PartPlane.BottomFlange:
				point3D = new Point3D(0.0, 0.0 - num, 0.0);
				zAxis = Vector3D.AxisZ;
				break;
			case PartPlane.BackWeb:
				point3D = new Point3D(0.0, num, 0.0 - value);
				zAxis = Vector3D.NegativeAxisY;
				break;
			}
			// FrontSection, BackSection and any plane without a case leave point3D null and return
			// null.
			if (point3D != null && xAxis != null && zAxis != null)
			{
				return PlanarSurface.XY.CS.ToAnotherCS(new CoordinateSystem3D(point3D, xAxis, zAxis));
			}
		}
		return null;
	}

	public override Profile_Category GetProfileCategory()
	{
		return Profile_Category.W;
	}

	/// <summary>
	/// Only the two flanges and the two webs count as faces.
	/// </summary>
	public override bool HasFace(PartPlane face)
	{
		switch (face)
		{
		case PartPlane.BottomFlange:
		case PartPlane.TopFlange:
		case PartPlane.BackWeb:
		case PartPlane.FrontWeb:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Goes through the copy constructor, so the base state and all five dimensions carry over.
	/// </summary>
	public override object Clone()
	{
		return new W_Profile(this);
	}
}
}
