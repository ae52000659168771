/*
 * Describes a bent Z section whose top and bottom flanges may each end in a lip, keeping both lip
 * heights in the inherited dimensions dictionary beside the BentZ values. GetContours turns these
 * dimensions into one closed outline in the ZY plane, centered on y = 0 with the web centered on z
 * = 0. The top flange runs toward negative z and the bottom flange toward positive z. The outline
 * is built as an ordered chain of segments and arcs, each arc starting at the end point of the
 * curve before it, and the last arc ends on the first point.
 */
using System.Text.Json.Serialization;
using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using NormeLin.Lib.Enums;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// ReSharper disable once InconsistentNaming
/// <summary>
/// Represents a Z-shape profile with a top and bottom flange lips
/// </summary>
[JsonConverter(typeof(Cam3DItemJsonConverter<BentZz>))]
public sealed class BentZz : BentZ
{
	/// <inheritdoc cref="Profile.Category"/>
	public override ProfileCategory? Category => ProfileCategory.ZzBentProfile;

	/// <summary>
	/// Height of the top flange lips
	/// </summary>
	public double TopFlangeLipsHeight
	{
		get => TryGetDim(ProfileDimensions.TopFlangeLipsHeight, 0.0);
		set
		{
			// The early return skips the write when nothing changes; if TryGetDim yields the 0.0
			// fallback for a missing key, assigning 0.0 also returns here without adding the key.
			if (value == TopFlangeLipsHeight)
			{
				return;
			}

			// Overwrites an existing entry or adds a new one, so the dictionary holds at most one
			// value per dimension.
			if (dimensions.ContainsKey(ProfileDimensions.TopFlangeLipsHeight))
			{
				dimensions[ProfileDimensions.TopFlangeLipsHeight] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.TopFlangeLipsHeight, value);
			}
		}
	}

	/// <summary>
	/// Height of the bottom flange lips
	/// </summary>
	public double BottomFlangeLipsHeight
	{
		get => TryGetDim(ProfileDimensions.BottomFlangeLipsHeight, 0.0);
		set
		{
			if (value == BottomFlangeLipsHeight)
			{
				return;
			}

			if (dimensions.ContainsKey(ProfileDimensions.BottomFlangeLipsHeight))
			{
				dimensions[ProfileDimensions.BottomFlangeLipsHeight] = value;
			}
			else
			{
				dimensions.Add(ProfileDimensions.BottomFlangeLipsHeight, value);
			}
		}
	}

	/// <inheritdoc />
	public BentZz()
		: this(string.Empty)
	{
	}

	/// <inheritdoc />
	public BentZz(string name) : base(name)
	{
		// Both lips start at zero height, which makes GetContours draw square flange ends until a
		// lip taller than FlangeThickness is set.
		TopFlangeLipsHeight = 0.0;
		BottomFlangeLipsHeight = 0.0;
	}

	/// <inheritdoc />
	public BentZz(BentZz clone) : base(clone)
	{
	}

	/// <inheritdoc />
	public override object Clone() => new BentZz(this);

	/// <inheritdoc />
	public override double? GetWidth()
	{
		// BentZz overall width is the top flange plus the bottom flange minus the web thickness.
		return TopFlangeWidth + BottomFlangeWidth - WebThickness;
	}

	/// <inheritdoc />
	public override double? GetTopFlangeWidth() => TopFlangeWidth;

	/// <inheritdoc />
	public override double? GetBottomFlangeWidth() => BottomFlangeWidth;

	/// <inheritdoc />
	public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
	{
		// Geometry is only built from dimensions that pass the inherited validity check; otherwise
		// the method throws instead of returning a partial outline.
		if (!HasValidDimensions())
		{
			throw new InvalidProfileDimensionException(null);
		}

		var curves = new List<ITrimmedCurve>();

		// Half the height puts the top face at y = round and the bottom face at y = -round; every
		// input is rounded to precision so that shared corner coordinates match exactly.
		var round = MathHelper.Round(Height / 2.0, precision);
		var bottomWidth = MathHelper.Round(BottomFlangeWidth, precision);
		var topWidth = MathHelper.Round(TopFlangeWidth, precision);
		// webThickness holds half of Thickness, so the web spans z = -webThickness to z =
		// +webThickness.
		var webThickness = MathHelper.Round(Thickness / 2.0, precision);
		var flangeThickness = MathHelper.Round(FlangeThickness, precision);
		// With radius 0 each corner arc has its center, start and end on the same point, giving
		// sharp corners.
		var radius = useRealProfile ? MathHelper.Round(Radius, precision) : 0.0;
		var bottomLipHeight = MathHelper.Round(BottomFlangeLipsHeight, precision);
		var topLipHeight = MathHelper.Round(TopFlangeLipsHeight, precision);
		// Inner web face, going up. Example: Height 200, Thickness 2, FlangeThickness 2, Radius 3
		// give round 100 and webThickness 1, so this runs from y = -97 to y = 95 at z = -1.
		curves.Add(new Segment(0.0, -round + radius, -webThickness, 0.0, round - flangeThickness - radius, -webThickness));
		// Inner bend into the top flange; with the example numbers the center is (95, -4) and the
		// arc ends at (98, -4) on the underside of the flange.
		curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0.0, round - flangeThickness - radius, -webThickness - radius),
			new Point3D(curves.Last().EndPoint), new Point3D(0.0, round - flangeThickness, -webThickness - radius),
			CurveOrientationType.Trigonometric));

		// A lip is drawn only when it is taller than the flange thickness; otherwise the flange
		// gets a plain square end.
		if (topLipHeight > flangeThickness)
		{
			// Underside of the top flange, stopping short of the lip by flangeThickness + radius;
			// with TopFlangeWidth 70 and the example numbers it ends at z = -64.
			curves.Add(new Segment(0.0, round - flangeThickness, -webThickness - radius, 0.0, round - flangeThickness,
				-topWidth + webThickness + flangeThickness + radius));

			if (radius > 0)
			{
				curves.Add(new Arc(PlanarSurface.ZY,
					new Point3D(0.0, round - flangeThickness - radius, -topWidth + webThickness + flangeThickness + radius),
					new Point3D(curves.Last().EndPoint),
					new Point3D(0.0, round - flangeThickness - radius, -topWidth + webThickness + flangeThickness),
					CurveOrientationType.Trigonometric));
			}

			// Down the inner face of the lip to y = round - topLipHeight, then across the lip end
			// and up its outer face at z = -topWidth + webThickness.
			curves.Add(new Segment(0.0, round - flangeThickness - radius, -topWidth + webThickness + flangeThickness, 0.0,
				round - topLipHeight, -topWidth + webThickness + flangeThickness));
			curves.Add(new Segment(0.0, round - topLipHeight, -topWidth + webThickness + flangeThickness, 0.0,
				round - topLipHeight, -topWidth + webThickness));
			curves.Add(new Segment(0.0, round - topLipHeight, -topWidth + webThickness, 0.0, round - radius,
				-topWidth + webThickness));

			if (radius > 0)
			{
				curves.Add(new Arc(PlanarSurface.ZY,
					new Point3D(0.0, round - radius, -topWidth + webThickness + radius),
					new Point3D(curves.Last().EndPoint), new Point3D(0.0, round, -topWidth + webThickness + radius),
					CurveOrientationType.Clockwise));
			}

			// Top face back toward the web, stopping one radius before the outer web face.
			curves.Add(new Segment(0.0, round, -topWidth + webThickness + radius, 0.0, round, webThickness - radius));
		}
		else
		{
			// Square flange end: underside out to the tip, up the tip edge, then the top face back
			// toward the web.
			curves.Add(new Segment(0.0, round - flangeThickness, -webThickness - radius, 0.0, round - flangeThickness,
				-topWidth + webThickness));
			curves.Add(new Segment(0.0, round - flangeThickness, -topWidth + webThickness, 0.0, round,
				-topWidth + webThickness));
			curves.Add(new Segment(0.0, round, -topWidth + webThickness, 0.0, round, webThickness - radius));
		}

		// Outer bend from the top face onto the outer web face at z = +webThickness.
		curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0.0, round - radius, webThickness - radius),
			new Point3D(curves.Last().EndPoint), new Point3D(0.0, round - radius, webThickness),
			CurveOrientationType.Clockwise));

		curves.Add(new Segment(0.0, round - radius, webThickness, 0.0, -round + flangeThickness + radius,
			webThickness));
		// Bend into the bottom flange, mirrored from the top one: the flange runs toward positive
		// z and its inner face is at y = -round + flangeThickness.
		curves.Add(new Arc(PlanarSurface.ZY,
			new Point3D(0.0, -round + flangeThickness + radius, webThickness + radius),
			new Point3D(curves.Last().EndPoint), new Point3D(0.0, -round + flangeThickness, webThickness + radius),
			CurveOrientationType.Trigonometric));

		// Same lip rule as the top flange, using the bottom lip height.
		if (bottomLipHeight > flangeThickness)
		{
			curves.Add(new Segment(0.0, -round + flangeThickness, webThickness + radius, 0.0, -round + flangeThickness,
				bottomWidth - webThickness - flangeThickness - radius));

			if (radius > 0)
			{
				curves.Add(new Arc(PlanarSurface.ZY,
					new Point3D(0.0, -round + flangeThickness + radius,
						bottomWidth - webThickness - flangeThickness - radius),
					new Point3D(curves.Last().EndPoint), new Point3D(0.0, -round + flangeThickness + radius,
						bottomWidth - webThickness - flangeThickness), CurveOrientationType.Trigonometric));
			}

			curves.Add(new Segment(0.0, -round + flangeThickness + radius, bottomWidth - webThickness - flangeThickness,
				0.0, -round + bottomLipHeight, bottomWidth - webThickness - flangeThickness));
			curves.Add(new Segment(0.0, -round + bottomLipHeight, bottomWidth - webThickness - flangeThickness, 0.0,
				-round + bottomLipHeight, bottomWidth - webThickness));
			curves.Add(new Segment(0.0, -round + bottomLipHeight, bottomWidth - webThickness, 0.0,
				-round + radius, bottomWidth - webThickness));

			if (radius > 0)
			{
				curves.Add(new Arc(PlanarSurface.ZY,
					new Point3D(0.0, -round + radius, bottomWidth - webThickness - radius),
					new Point3D(curves.Last().EndPoint), new Point3D(0.0, -round, bottomWidth - webThickness - radius),
					CurveOrientationType.Clockwise));
			}

			// Bottom face back toward the web, ending at z = -webThickness + radius where the
			// closing arc begins.
			curves.Add(new Segment(0.0, -round, bottomWidth - webThickness - radius, 0.0, -round, -webThickness + radius));
		}
		else
		{
			curves.Add(new Segment(0.0, -round + flangeThickness, webThickness + radius, 0.0, -round + flangeThickness,
				bottomWidth - webThickness));
			curves.Add(new Segment(0.0, -round + flangeThickness, bottomWidth - webThickness, 0.0, -round,
				bottomWidth - webThickness));
			curves.Add(new Segment(0.0, -round, bottomWidth - webThickness, 0.0, -round, -webThickness + radius));
		}

		// Closing bend, ending at (-round + radius, -webThickness), the start point of the first
		// segment.
		curves.Add(new Arc(PlanarSurface.ZY, new Point3D(0.0, -round + radius, -webThickness + radius),
			new Point3D(curves.Last().EndPoint), new Point3D(0.0, -round + radius, -webThickness),
			CurveOrientationType.Clockwise));

		var result = new Path(curves);
		// Removal runs with the same precision used for rounding, which matters for the arcs that
		// collapse to a point when radius is 0.
		result.RemoveNullElements(precision);
		return new List<Path> { result };
	}
}
