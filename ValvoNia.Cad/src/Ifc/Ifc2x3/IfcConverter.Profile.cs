/*
 * Converts IFC 2x3 profile definitions into the program's own section profile objects, with
 * lengths converted and rounded. Profile picks a converter from the runtime type of the
 * definition. IShape, LShape and UShape first ask FindSubType, using the profile name and the
 * options, which variant to build. Each dimension then goes through IfcData.ConvertLengthMeasure
 * and is rounded to the options' Precision. A null definition yields null, and profile types with
 * no converter raise ConvertIFCException.
 */
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.MaterialResource;
using System;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Macro;
using static ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
	public static partial class IfcConverter
	{
		#region -Profile-
		/// <summary>
		/// Returns null for a null definition and throws ConvertIFCException for any type it cannot
		/// map, so a non-null result always comes from one of the shape converters.
		/// </summary>
		private static Profile Profile(Xbim.Ifc2x3.ProfileResource.IfcProfileDef p0, IfcData p1, IfcConverterOptions p2)
		{
			if (p0 != null)
			{
				// Case order matters because derived profile types must be tested before their
				// base types. AsymmetricIShape comes before IShape, CircleHollow before Circle,
				// RectangleHollow and RoundedRectangle before Rectangle, and
				// ArbitraryProfileWithVoids before ArbitraryClosedProfile. Otherwise the base case
				// would catch them first.
				switch (p0)
				{
					#region - AsymmetricIShape-
					case IfcAsymmetricIShapeProfileDef l_1:
						return ConvertAsymmetricIShapeProfile(l_1, p1, p2);
					#endregion - end AsymmetricIShape

					#region - IShape -
					case IfcIShapeProfileDef l_1:
						return IShape(l_1, p1, p2);
					#endregion - end IShape

					#region - LShape-
					case IfcLShapeProfileDef l_1:
						return LShape(l_1, p1, p2);
					#endregion - end LShape

					#region - UShape-
					case IfcUShapeProfileDef l_1:
						return UShape(l_1, p1, p2);
					#endregion - end UShape

					#region - TShape-
					case IfcTShapeProfileDef l_1:
						return ConvertTShapeProfile(l_1, p1, p2);
					#endregion - end TShape

					#region - ZShape-
					case IfcZShapeProfileDef l_1:
						return ConvertZShapeProfile(l_1, p1, p2);
					#endregion - end ZShape

					#region - CShape-
					case IfcCShapeProfileDef l_1:
						return ConvertCShapeProfile(l_1, p1, p2);
					#endregion - end CShape

					#region - CircleHollow-
					case IfcCircleHollowProfileDef l_1:
						return ConvertCircleHollowProfile(l_1, p1, p2);
					#endregion - end CircleHollow

					#region - Circle-
					case IfcCircleProfileDef l_1:
						return ConvertCircleProfile(l_1, p1, p2);
					#endregion - end Circle

					#region - RectangleHollow-
					case IfcRectangleHollowProfileDef l_1:
						return ConvertRectangleHollowProfile(l_1, p1, p2);
					#endregion - end RectangleHollow

					#region - RoundedRectangle-
					case IfcRoundedRectangleProfileDef l_1:
						// Rounded rectangles are rejected here on purpose. Without this case they
						// would fall through to the plain Rectangle case below and lose their
						// corner radius.
						throw new ConvertIFCException("'" + p0.GetType().ToString() + "' Matching function is not defined");
					#endregion - end RoundedRectangle

					#region - Rectangle -
					case IfcRectangleProfileDef l_1:
						return ConvertRectangleProfile(l_1, p1, p2);
					#endregion - end Rectangle

					#region - Ellipse-
					case IfcEllipseProfileDef l_1:
						throw new ConvertIFCException("'" + p0.GetType().ToString() + "' Matching function is not defined");
					#endregion - end Ellipse
					#region - Trapezium-
					case IfcTrapeziumProfileDef l_1:
						throw new ConvertIFCException("'" + p0.GetType().ToString() + "' Matching function is not defined");
					#endregion - end Trapezium

					#region - ArbitraryProfileWithVoids-
					case IfcArbitraryProfileDefWithVoids l_1:
						return ConvertArbitraryProfileWithVoids(l_1, p1, p2);
					#endregion - end ArbitraryProfileWithVoids

					#region - ArbitraryClosedProfile -
					case IfcArbitraryClosedProfileDef l_1:
						return ConvertArbitraryClosedProfile(l_1, p1, p2);
					#endregion  - end ArbitraryClosedProfile

					#region - Derived -
					case IfcDerivedProfileDef l_1:
						return ConvertDerivedProfile(l_1, p1, p2);
					#endregion - end Derived

					#region - CenterLineProfileDef-
					case IfcCenterLineProfileDef l_1:
						throw new ConvertIFCException("'" + p0.GetType().ToString() + "' Matching function is not defined");
					#endregion - end CenterLineProfileDef

					#region - ArbitraryOpenProfileDef -
					case IfcArbitraryOpenProfileDef l_1:
						throw new ConvertIFCException("'" + p0.GetType().ToString() + "' Matching function is not defined");
					#endregion - end ArbitraryOpenProfileDef

					#region - CompositeProfileDef-
					case IfcCompositeProfileDef l_1:
						throw new ConvertIFCException("'" + p0.GetType().ToString() + "' Matching function is not defined");
					#endregion - end CompositeProfileDef

					// Reached by any profile type not listed above. Its message differs from the
					// "not defined" cases, which separates unknown types from known but
					// unsupported ones.
					default:
						throw new ConvertIFCException("Not found '" + p0.GetType().ToString() + "' ");
				}
			}
			// A null definition is not an error here. Callers must be ready for a null profile.
			return null;
		}

		#region - IShape-
		private static I_Profile IShape(IfcIShapeProfileDef p0, IfcData p1, IfcConverterOptions p2)
		{
			if (p0 != null)
			{
				// The fillet radius is optional in IFC. When it is absent, R keeps the default of
				// the new profile object in both variants.
				var yz = p0.FilletRadius;
				// Only an explicit I2 result builds an I2_Profile. Every other subtype, including
				// unrelated ones, falls to the I1 default.
				switch (FindSubType(p0.ProfileName, p2))
				{
					#region - I2 -
					case SectionSubType.I2:

						{
							var obj_01 = new I2_Profile();
							obj_01.B = Round(p1.ConvertLengthMeasure(p0.OverallWidth), p2.Precision);
							obj_01.H = Round(p1.ConvertLengthMeasure(p0.OverallDepth), p2.Precision);
							obj_01.A = Round(p1.ConvertLengthMeasure(p0.WebThickness), p2.Precision);
							obj_01.E = Round(p1.ConvertLengthMeasure(p0.FlangeThickness), p2.Precision);
							if (yz != null)
								obj_01.R = Round(p1.ConvertLengthMeasure(yz.Value), p2.Precision);
							// PRC is set to the fixed value 14.0 only on the I2 branch, whatever
							// the source data says. The I1 branch never touches PRC.
							obj_01.PRC = 14.0d;
							return obj_01;
						}
					#endregion - I2

					#region - I1 -
					default:
						{
							var obj_02 = new I1_Profile();
							obj_02.B = Round(p1.ConvertLengthMeasure(p0.OverallWidth), p2.Precision);
							obj_02.H = Round(p1.ConvertLengthMeasure(p0.OverallDepth), p2.Precision);
							obj_02.A = Round(p1.ConvertLengthMeasure(p0.WebThickness), p2.Precision);
							obj_02.E = Round(p1.ConvertLengthMeasure(p0.FlangeThickness), p2.Precision);
							if (yz != null)
								obj_02.R = Round(p1.ConvertLengthMeasure(yz.Value), p2.Precision);
							return obj_02;
						}
						#endregion - I1
				}
			}
			return null;
		}
		#endregion - IShape -

		#region - LShape-
		/// <summary>
		/// Both variants take the same leg and thickness data. Only L1 also carries EdgeRadius, as
		/// R1.
		/// </summary>
		private static L_Profile LShape(IfcLShapeProfileDef p0, IfcData p1, IfcConverterOptions p2)
		{
			if (p0 != null)
			{
				switch (FindSubType(p0.ProfileName, p2))
				{
					#region - L2 -
					case SectionSubType.L2:
						{
							var obj_01 = new L2_Profile();
							// Width is optional for IFC angles. When it is missing, the leg width
							// is taken from Depth, so a Depth of 100 with no Width gives B = 100
							// and H = 100, an equal-leg angle.
							if (p0.Width != null)
								obj_01.B = Round(p1.ConvertLengthMeasure(p0.Width.Value), p2.Precision);
							else
								obj_01.B = Round(p1.ConvertLengthMeasure(p0.Depth), p2.Precision);
							obj_01.H = Round(p1.ConvertLengthMeasure(p0.Depth), p2.Precision);
							obj_01.A = Round(p1.ConvertLengthMeasure(p0.Thickness), p2.Precision);
							if (p0.FilletRadius != null)
								obj_01.R = Round(p1.ConvertLengthMeasure(p0.FilletRadius.Value), p2.Precision);
							return obj_01;
						}
					#endregion - L2

					#region - L1 -
					// Any subtype other than L2 lands here, so an unrecognised name still yields
					// an L1_Profile rather than an error.
					default:
						{
							var obj_02 = new L1_Profile();
							if (p0.Width != null)
								obj_02.B = Round(p1.ConvertLengthMeasure(p0.Width.Value), p2.Precision);
							else
								obj_02.B = Round(p1.ConvertLengthMeasure(p0.Depth), p2.Precision);
							obj_02.H = Round(p1.ConvertLengthMeasure(p0.Depth), p2.Precision);
							obj_02.A = Round(p1.ConvertLengthMeasure(p0.Thickness), p2.Precision);
							if (p0.FilletRadius != null)
								obj_02.R = Round(p1.ConvertLengthMeasure(p0.FilletRadius.Value), p2.Precision);
							// EdgeRadius, the rounding at the leg tips, is copied only for L1. An
							// L2 built from the same data drops it.
							if (p0.EdgeRadius != null)
								obj_02.R1 = Round(p1.ConvertLengthMeasure(p0.EdgeRadius.Value), p2.Precision);
							return obj_02;
						}
						#endregion - L1
				}
			}
			return null;
		}
		#endregion - LShape-

		#region - UShape-
		private static U_Profile UShape(IfcUShapeProfileDef p0, IfcData p1, IfcConverterOptions p2)
		{
			if (p0 != null)
			{
				var ty = FindSubType(p0.ProfileName, p2);
				// U1 needs both a U1 subtype and no flange slope. A sloped flange always produces
				// a U2, even when the name resolves to U1, so the slope is not lost.
				if (p0.FlangeSlope == null && ty == SectionSubType.U1)
				{
					{
						// The U1 variant has no R1 or PRC. EdgeRadius and FlangeSlope are not read
						// on this path.
						var obj_01 = new U1_Profile();
						obj_01.H = Round(p1.ConvertLengthMeasure(p0.Depth), p2.Precision);
						obj_01.B = Round(p1.ConvertLengthMeasure(p0.FlangeWidth), p2.Precision);
						obj_01.A = Round(p1.ConvertLengthMeasure(p0.WebThickness), p2.Precision);
						obj_01.E = Round(p1.ConvertLengthMeasure(p0.FlangeThickness), p2.Precision);

						if (p0.FilletRadius != null)
							obj_01.R = Round(p1.ConvertLengthMeasure(p0.FilletRadius.Value), p2.Precision);
						return obj_01;
					}
				}
				{
					var xx = p0.FilletRadius;
					{
						// Reached for every non-U1 subtype and for any profile with a flange
						// slope. The dimension mapping matches U1, with the edge radius and slope
						// added.
						var obj_02 = new U2_Profile();
						obj_02.H = Round(p1.ConvertLengthMeasure(p0.Depth), p2.Precision);
						obj_02.B = Round(p1.ConvertLengthMeasure(p0.FlangeWidth), p2.Precision);
						obj_02.A = Round(p1.ConvertLengthMeasure(p0.WebThickness), p2.Precision);
						obj_02.E = Round(p1.ConvertLengthMeasure(p0.FlangeThickness), p2.Precision);
						if (xx != null)
							obj_02.R = Round(p1.ConvertLengthMeasure(xx.Value), p2.Precision);
						if (p0.EdgeRadius != null)
							obj_02.R1 = Round(p1.ConvertLengthMeasure(p0.EdgeRadius.Value), p2.Precision);
						// The flange slope is copied as a raw number, without length conversion or
						// rounding, and a missing slope becomes 0. For example, FlangeSlope 0.14
						// gives PRC = 0.14, and a U1-named profile with no slope never reaches
						// this line.
						obj_02.PRC = p0.FlangeSlope == null ? 0 : (double)p0.FlangeSlope.Value;
						return obj_02;
					}
				}
			}
			// Null input yields null, the same as in Profile, IShape and LShape.
			return null;
		}
		#endregion - UShape-
		#endregion -Profile-
	}
}
