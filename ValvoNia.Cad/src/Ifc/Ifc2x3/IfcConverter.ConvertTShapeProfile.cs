/*
 * Converts xbim IFC2x3 profile definitions into the program's own profile objects, with one
 * private static converter per IFC profile type. Each converter returns null for null input,
 * creates a new profile and fills its fields from the IFC dimensions. Each length read from data
 * goes through iData.ConvertLengthMeasure and then Math.Round with options.Precision. Optional IFC
 * values are copied only when present, so absent ones leave the matching field unassigned. The
 * derived-profile converter builds nothing itself and hands the parent profile to Profile.
 */
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.IO;
using System;

using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Macro.Ini;


using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
	public static partial class IfcConverter
    {
		/// <summary>
		/// Chooses the concrete T profile by whether WebSlope is present. With a slope it returns
		/// T2_Profile, which also gets the edge radii and the slope. Without one it returns
		/// T1_Profile. FlangeSlope is not read in either branch.
		/// </summary>
		private static T_Profile ConvertTShapeProfile( IfcTShapeProfileDef data, IfcData iData, IfcConverterOptions options)
        {
            if (data is null)
                return null;

			// WebSlope is optional and the is test is true only when it holds a value, so a slope
			// given as 0 still takes this branch.
			if (data.WebSlope is IfcPlaneAngleMeasure)
			{
				T2_Profile profile = new T2_Profile();

				profile.B = Math.Round(iData.ConvertLengthMeasure(data.FlangeWidth), options.Precision, false); //PFI
				profile.A = Math.Round(iData.ConvertLengthMeasure(data.WebThickness), options.Precision, false); //PW
				profile.E = Math.Round(iData.ConvertLengthMeasure(data.FlangeThickness), options.Precision, false); //TF
				profile.H = Math.Round(iData.ConvertLengthMeasure(data.Depth), options.Precision, false);//P

				// Each optional radius is converted only when set; the explicit double cast
				// unwraps the measure for ConvertLengthMeasure.
				if (data.FilletRadius is IfcPositiveLengthMeasure)
					profile.R = Math.Round(iData.ConvertLengthMeasure((double)data.FilletRadius), options.Precision, false);

				if (data.FlangeEdgeRadius is IfcPositiveLengthMeasure)
					profile.R1 = Math.Round(iData.ConvertLengthMeasure((double)data.FlangeEdgeRadius), options.Precision, false);

				if (data.WebEdgeRadius is IfcPositiveLengthMeasure)
					profile.R2 = Math.Round(iData.ConvertLengthMeasure((double)data.WebEdgeRadius), options.Precision, false);

				// The slope is an angle, so it is stored as a raw double with no length conversion
				// and no rounding.
				profile.PRC = (double)data.WebSlope;

				return profile;

			}
			else
			{
				// Without a web slope only the four main dimensions and the fillet radius are
				// copied; the flange and web edge radii are dropped even when the IFC data sets
				// them.
				T1_Profile profile = new T1_Profile();

				profile.B = Math.Round(iData.ConvertLengthMeasure(data.FlangeWidth), options.Precision, false); //PFI
				profile.A = Math.Round(iData.ConvertLengthMeasure(data.WebThickness), options.Precision, false); //PW
				profile.E = Math.Round(iData.ConvertLengthMeasure(data.FlangeThickness), options.Precision, false); //TF
				profile.H = Math.Round(iData.ConvertLengthMeasure( data.Depth), options.Precision, false);//P

				if (data.FilletRadius is IfcPositiveLengthMeasure)
					profile.R = Math.Round(iData.ConvertLengthMeasure((double)data.FilletRadius), options.Precision, false);

				return profile;
			}
        }

        private static Z_Profile ConvertZShapeProfile(IfcZShapeProfileDef data, IfcData iData, IfcConverterOptions options) 
        {
            if (data is null)
                return null;

            Z1_Profile profile = new Z1_Profile();

            profile.B = Math.Round(iData.ConvertLengthMeasure(data.FlangeWidth), options.Precision, false); //BL
            // IFC2x3 gives a Z section a single flange width, so the same converted FlangeWidth is
            // written to both B and C.
            profile.C = Math.Round(iData.ConvertLengthMeasure(data.FlangeWidth), options.Precision, false); //BR
            profile.H = Math.Round(iData.ConvertLengthMeasure( data.Depth), options.Precision, false);//D
            profile.A = Math.Round(iData.ConvertLengthMeasure( data.WebThickness), options.Precision, false);//T
            profile.E = Math.Round(iData.ConvertLengthMeasure(data.FlangeThickness), options.Precision, false);//TW

            if (data.FilletRadius is IfcPositiveLengthMeasure)
                profile.R = Math.Round(iData.ConvertLengthMeasure((double)data.FilletRadius), options.Precision, false);

            // EdgeRadius is optional and is stored in R1 only when set.
            if (data.EdgeRadius is IfcPositiveLengthMeasure)
                profile.R1 = Math.Round(iData.ConvertLengthMeasure((double)data.EdgeRadius), options.Precision, false);

            return profile;
        }

		private static C_Profile ConvertCShapeProfile(IfcCShapeProfileDef data, IfcData iData, IfcConverterOptions options)
        {
            if (data is null)
                return null;

			C2_Profile profile = new C2_Profile();

			profile.H = Math.Round(iData.ConvertLengthMeasure(data.Depth), options.Precision, false);//D
			profile.A = Math.Round(iData.ConvertLengthMeasure(data.WallThickness), options.Precision, false);//T
			profile.B = Math.Round(iData.ConvertLengthMeasure(data.Width), options.Precision, false);//B
			// Girth is converted and rounded like the other lengths and stored in C; only the
			// internal fillet radius below is optional.
			profile.C = Math.Round(iData.ConvertLengthMeasure(data.Girth), options.Precision, false);//F

			if (data.InternalFilletRadius is IfcPositiveLengthMeasure)
					profile.R = Math.Round(iData.ConvertLengthMeasure((double)data.InternalFilletRadius), options.Precision, false);

			return profile;
        }

		private static RU_Profile ConvertCircleProfile(IfcCircleProfileDef data, IfcData iData, IfcConverterOptions options)
        {
			if (data is null)
                return null;

			RU_Profile profile = new RU_Profile();

			// The IFC circle is given by its radius, so the converted radius is doubled before
			// rounding: a converted radius of 12.5 gives H = 25.
			profile.H = Math.Round(iData.ConvertLengthMeasure(data.Radius) * 2, options.Precision, false);//D

			return profile;
        }

		private static RO_Profile ConvertCircleHollowProfile(IfcCircleHollowProfileDef data, IfcData iData, IfcConverterOptions options)
        {
			if (data is null)
				return null;

			RO_Profile profile = new RO_Profile();

			// The outer size is doubled in the same way; the wall thickness is converted as given.
			profile.H = Math.Round(iData.ConvertLengthMeasure(data.Radius) * 2, options.Precision, false);//D
			profile.A = Math.Round(iData.ConvertLengthMeasure(data.WallThickness), options.Precision, false);//T

			return profile;
        }

		private static B_Profile ConvertRectangleProfile(IfcRectangleProfileDef data, IfcData iData, IfcConverterOptions options)
        {
			if (data is null)
				return null;

			B_Profile profile = new B_Profile();

			// XDim goes to A and YDim to H; this converter does not set B.
			profile.A = Math.Round(iData.ConvertLengthMeasure(data.XDim), options.Precision, false);//B
			profile.H = Math.Round(iData.ConvertLengthMeasure(data.YDim), options.Precision, false);//H

			return profile;
        }

		private static M_Profile ConvertRectangleHollowProfile(IfcRectangleHollowProfileDef data, IfcData iData, IfcConverterOptions options)
        {
			if (data is null)
				return null;

			M_Profile profile = new M_Profile();

			profile.B = Math.Round(iData.ConvertLengthMeasure(data.XDim), options.Precision, false);//B
			profile.H = Math.Round(iData.ConvertLengthMeasure(data.YDim), options.Precision, false);//H
			profile.A = Math.Round(iData.ConvertLengthMeasure(data.WallThickness), options.Precision, false);//T

			// Only the outer fillet radius is taken, and only when it is set.
			if (data.OuterFilletRadius is IfcPositiveLengthMeasure)
				profile.R = Math.Round(iData.ConvertLengthMeasure((double)data.OuterFilletRadius), options.Precision, false);//R

			return profile;
        }

		/// <summary>
		/// Top flange width goes to C and top flange thickness to E, with OverallWidth in B and the
		/// general FlangeThickness in E1.
		/// </summary>
		private static I_Profile ConvertAsymmetricIShapeProfile(IfcAsymmetricIShapeProfileDef data, IfcData iData, IfcConverterOptions options)
        {
			if (data is null)
				return null;

			I3_Profile profile = new I3_Profile();

			profile.B = Math.Round(iData.ConvertLengthMeasure(data.OverallWidth), options.Precision, false);//B
			profile.H = Math.Round(iData.ConvertLengthMeasure(data.OverallDepth), options.Precision, false);//H
			profile.A = Math.Round(iData.ConvertLengthMeasure(data.WebThickness), options.Precision, false);//T
			profile.C = Math.Round(iData.ConvertLengthMeasure(data.TopFlangeWidth), options.Precision, false);//RBD

			// TopFlangeThickness is optional; when it is absent E falls back to FlangeThickness,
			// so E and E1 end up equal.
			if (data.TopFlangeThickness is IfcPositiveLengthMeasure)
				profile.E = Math.Round(iData.ConvertLengthMeasure((double)data.TopFlangeThickness), options.Precision, false);//RBS
			else
				profile.E = Math.Round(iData.ConvertLengthMeasure(data.FlangeThickness), options.Precision, false);//RBS

			// E1 is always taken from FlangeThickness, whether or not a separate top thickness
			// exists.
			profile.E1 = Math.Round(iData.ConvertLengthMeasure(data.FlangeThickness), options.Precision, false);//LBS

			return profile;
		}

		private static Plate_Profile ConvertArbitraryClosedProfile(IfcArbitraryClosedProfileDef data, IfcData iData, IfcConverterOptions options)
        {
			if (data is null)
				return null;

			Plate_Profile profile = new Plate_Profile();

			// An IFC arbitrary profile is a curve with no thickness; here A is set to zero and
			// nothing else is read from data, so the result carries no size from the model.
			profile.A = 0;//T

			return profile;

		}

		private static Plate_Profile ConvertArbitraryProfileWithVoids(IfcArbitraryProfileDefWithVoids data, IfcData iData, IfcConverterOptions options)
		{
			if (data is null)
				return null;

			Plate_Profile profile = new Plate_Profile();

			// As with the closed profile, A is zero and neither the outer curve nor the voids are
			// read.
			profile.A = 0;//T

			return profile;

		}

		/// <summary>
		/// Resolves a derived profile to the conversion of its parent, but only when the operator
		/// does not scale it; the operator's translation and axes are not applied to the result.
		/// </summary>
		private static Profile ConvertDerivedProfile(IfcDerivedProfileDef data, IfcData iData, IfcConverterOptions options)
        {
			if (data is null)
				return null;

			// A missing operator or parent profile falls through to the final null.
			if (data.Operator != null)
			{
				if(data.ParentProfile != null)
				{
					// Scale is optional and an absent scale is handled like 1: no scale or 1
					// returns the parent's conversion, while a scale of 2 returns null.
					if(data.Operator.Scale != null)
                    {
						// The comparison is exact, so a scale such as 1.0000001 counts as scaled
						// and yields null.
						if(data.Operator.Scale == 1)
						{
							return Profile(data.ParentProfile, iData, options);
						}
						else
							return null;
					}                    
					else
						return Profile(data.ParentProfile, iData, options);
				}
			}

			// Reached when Operator or ParentProfile is null.
			return null;

		}
    }
}
