/*
 * Converts Xbim Ifc2x3 profile definitions into this program's own profile model objects, rounding
 * each copied number to the given precision. GetParameterizedProfileDef tests the concrete
 * parameterized shapes one after another, hands the first match to its shape converter, and then
 * copies the optional 2D placement. The derived and composite converters recurse through
 * GetProfileDef for their parent or member profiles. The curve-based converters pass their curves
 * to GetBoundedCurve or GetCurve. The methods are static and share no state: each throws
 * ArgumentNullException on a null input and otherwise builds a new result object.
 */
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.IO;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;


namespace ValvoNia.Cad.Ifc.Ifc4
{
	internal partial class IfcHelper
	{
	
		#region IfcProfileDef

			#region IfcParameterizedProfileDef
					#region IfcParameterizedProfileDef
        //Atributes
				//ProfileType : IfcProfileTypeEnum;
        //Label   : OPTIONAL IfcLabel;
        //Attributes
        //Position     : OPTIONAL IfcAxis2Placement2D;
        /// <summary>
				///     create a parameterized profile definition for the supplied parameters 
        /// </summary>
				internal static ParameterizedProfileDef GetParameterizedProfileDef(IfcParameterizedProfileDef ifcProfile,  double precision = 1e-06) 
				{            
				  // A null input is rejected before any type test, so the null result at the end
				  // means only "no known shape matched", never "no input".
				  if (ifcProfile == null)                throw new System.ArgumentNullException("ifcProfile");

					// Starting at null makes the first guard always true; every later block runs
					// only while no earlier converter has produced a result, so the first matching
					// type wins.
					ParameterizedProfileDef profile = null;

					if (profile == null)
          {
            // In the IFC schema IfcAsymmetricIShapeProfileDef is a subtype of IfcIShapeProfileDef,
            // so it must be tested first; swapping the two blocks would route asymmetric profiles
            // to the plain I-shape converter.
            if (ifcProfile is IfcAsymmetricIShapeProfileDef)
						{
							profile = GetAsymmetricIShapeProfileDef((IfcAsymmetricIShapeProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcIShapeProfileDef)
						{
							profile = GetIShapeProfileDef((IfcIShapeProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcLShapeProfileDef)
						{
							profile = GetLShapeProfileDef((IfcLShapeProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcUShapeProfileDef)
						{
							profile = GetUShapeProfileDef((IfcUShapeProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcCShapeProfileDef)
						{
							profile = GetCShapeProfileDef((IfcCShapeProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcZShapeProfileDef)
						{
							profile = GetZShapeProfileDef((IfcZShapeProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcTShapeProfileDef)
						{
							profile = GetTShapeProfileDef((IfcTShapeProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcCircleHollowProfileDef)
						{
							profile = GetCircleHollowProfileDef((IfcCircleHollowProfileDef)ifcProfile, precision);
						}
					}
          // IfcCircleHollowProfileDef derives from IfcCircleProfileDef and is handled just above,
          // so only solid circles reach this block.
          if (profile == null)
          {
            if (ifcProfile is IfcCircleProfileDef)
						{
							profile = GetCircleProfileDef((IfcCircleProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcEllipseProfileDef)
						{
							profile = GetEllipseProfileDef((IfcEllipseProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcRectangleHollowProfileDef)
						{
							profile = GetRectangleHollowProfileDef((IfcRectangleHollowProfileDef)ifcProfile, precision);
						}
					}
          if (profile == null)
          {
            if (ifcProfile is IfcRoundedRectangleProfileDef)
						{
							profile = GetRoundedRectangleProfileDef((IfcRoundedRectangleProfileDef)ifcProfile, precision);
						}
					}
          // IfcRectangleHollowProfileDef and IfcRoundedRectangleProfileDef both derive from
          // IfcRectangleProfileDef, which is why they are checked first and the plain rectangle
          // comes after them.
          if (profile == null)
          {
            if (ifcProfile is IfcRectangleProfileDef)
						{
							profile = GetRectangleProfileDef((IfcRectangleProfileDef)ifcProfile, precision);
						}
					}
          // Trapezium is the last shape tried; any other parameterized subtype leaves the profile
          // null.
          if (profile == null)
          {
            if (ifcProfile is IfcTrapeziumProfileDef)
						{
							profile = GetTrapeziumProfileDef((IfcTrapeziumProfileDef)ifcProfile, precision);
						}
					}


         	// The placement is only copied onto a profile that a shape converter actually
         	// returned; an unmatched input returns null with no placement work done.
         	if (profile != null)
          {
            if (ifcProfile.Position != null)
            {
              var placement = new Axis2Placement2D();
              
						  // The placement is attached before its parts are filled, so a Position
						  // with neither Location nor RefDirection still gives the result an empty
						  // Axis2Placement2D rather than none.
						  profile.Position = placement;

						  if (ifcProfile.Position.Location != null)
              {
								var location = new CartesianPoint();
								// Coordinates are appended in X, Y order, each rounded separately,
								// so the list index matches the axis.
								location.Coordinates.Add(Base.Tools.Math.Round(ifcProfile.Position.Location.X, precision));
								location.Coordinates.Add(Base.Tools.Math.Round(ifcProfile.Position.Location.Y, precision));
								// The location is cast to IfcPoint to read its dimension; a 3D
								// point adds a rounded Z as a third coordinate even though the
								// placement is 2D.
								if (((IfcPoint)(ifcProfile.Position.Location)).Dim == 3)
								{
									location.Coordinates.Add(Base.Tools.Math.Round(ifcProfile.Position.Location.Z, precision));
								}
								placement.Location = location;
							}

							if (ifcProfile.Position.RefDirection != null)
              {
								var direction = new Direction();
								direction.DirectionRatios.Add(Base.Tools.Math.Round(ifcProfile.Position.RefDirection.X, precision));
								direction.DirectionRatios.Add(Base.Tools.Math.Round(ifcProfile.Position.RefDirection.Y, precision));
								// Same dimension rule as the location: a third ratio is appended
								// only when the source direction reports three dimensions.
								if (ifcProfile.Position.RefDirection.Dim == 3)
								{
									direction.DirectionRatios.Add(Base.Tools.Math.Round(ifcProfile.Position.RefDirection.Z, precision));
								}
								placement.RefDirection = direction;
							}
						}
          }

          // Null here means the input was not one of the thirteen shape types tested above.
          return profile;
				}
				#endregion
        #region IfcDerivedProfileDef
        //Atributes
        //ParentProfile : IfcProfileDef;
        //Operator      : IfcCartesianTransformationOperator2D;
        /// <summary>
        ///     create a derived profile definition for the supplied parameters 
        /// </summary>
        internal static DerivedProfileDef GetDerivedProfileDef(IfcDerivedProfileDef ifcProfile,  double precision = 1e-06)
        {
          // The same null guard as the other converters, raised before any result object is
          // created.
          if (ifcProfile == null)                throw new System.ArgumentNullException("ifcProfile");
          
          var profile = new DerivedProfileDef();
          
          // The parent profile is converted recursively through GetProfileDef with the same
          // precision; without a parent the result's ParentProfile stays unset.
          if (ifcProfile.ParentProfile != null)
          {
            profile.ParentProfile = GetProfileDef(ifcProfile.ParentProfile, precision); 
          }
				  
          if (ifcProfile.Operator != null)
          {
					  // The nonuniform operator is tested first because it is a subtype of the 2D
					  // operator; creating the matching model type here is what lets the Scale2
					  // cast further down succeed.
					  if (ifcProfile.Operator is IfcCartesianTransformationOperator2DnonUniform)
            {
              profile.Operator = new CartesianTransformationOperator2DnonUniform();
            }
            else
            {
              profile.Operator = new CartesianTransformationOperator2D();
            }

            // Scale is optional in the source; when absent, the new operator keeps whatever
            // default its constructor gives.
            if (ifcProfile.Operator.Scale.HasValue)
            {
					    profile.Operator.Scale = Base.Tools.Math.Round(ifcProfile.Operator.Scale.Value,precision);
            }

				    // LocalOrigin is rebuilt point by point rather than shared, following the same
				    // X, Y, optional Z pattern used for placements.
				    if (ifcProfile.Operator.LocalOrigin != null)
					  {
              profile.Operator.LocalOrigin = new CartesianPoint();
						  // The operator is cast to the common IfcCartesianTransformationOperator
						  // base to read LocalOrigin; both 2D variants derive from it.
						  profile.Operator.LocalOrigin.Coordinates.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).LocalOrigin.X, precision));
						  profile.Operator.LocalOrigin.Coordinates.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).LocalOrigin.Y, precision));
						  if (((IfcPoint)(ifcProfile.Operator.LocalOrigin)).Dim == 3)
						  {
							  profile.Operator.LocalOrigin.Coordinates.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).LocalOrigin.Z, precision));
						  }
					  }

            // Axis1 and Axis2 are each optional and copied independently, so either axis can be
            // present without the other.
            if (ifcProfile.Operator.Axis1 != null)
            {
				      profile.Operator.Axis1 = new Direction();
						  profile.Operator.Axis1.DirectionRatios.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).Axis1.X, precision));
						  profile.Operator.Axis1.DirectionRatios.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).Axis1.Y, precision));
						  if (((IfcCartesianTransformationOperator)(ifcProfile.Operator)).Axis1.Dim == 3)
						  {
							  profile.Operator.Axis1.DirectionRatios.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).Axis1.Z, precision));
						  }
            }

				    // Axis2 follows the Axis1 pattern: two rounded ratios, plus a third only for a
				    // three-dimensional direction.
				    if (ifcProfile.Operator.Axis2 != null)
				    {
					    profile.Operator.Axis2 = new Direction();
					    profile.Operator.Axis2.DirectionRatios.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).Axis2.X, precision));
					    profile.Operator.Axis2.DirectionRatios.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).Axis2.Y, precision));
					    if (((IfcCartesianTransformationOperator)(ifcProfile.Operator)).Axis2.Dim == 3)
					    {
						    profile.Operator.Axis2.DirectionRatios.Add(Base.Tools.Math.Round(((IfcCartesianTransformationOperator)(ifcProfile.Operator)).Axis2.Z, precision));
					    }
				    }

            // The second scale is copied last, only for the nonuniform case. The cast on the
            // result is valid because the same type test chose
            // CartesianTransformationOperator2DnonUniform when the operator was created.
            if (ifcProfile.Operator is IfcCartesianTransformationOperator2DnonUniform)
            {
              ((CartesianTransformationOperator2DnonUniform)(profile.Operator)).Scale2 = Base.Tools.Math.Round(((IfcCartesianTransformationOperator2DnonUniform)(ifcProfile.Operator)).Scale2,precision);
            }
          }

					// An absent label becomes null rather than an empty string.
					profile.Label                       = ifcProfile.Label.HasValue ? (string)ifcProfile.Label.Value : null;

					return profile;
				}
				#endregion
        #region IfcCompositeProfileDef
        //Atributes
        //Profiles : SET [2:?] OF IfcProfileDef;
        //Label    : OPTIONAL IfcLabel;
        /// <summary>
        ///     create a composite profile definition for the supplied parameters 
        /// </summary>
        internal static CompositeProfileDef GetCompositeProfileDef(IfcCompositeProfileDef ifcProfile,  double precision = 1e-06)
        {
          // The guard fires before the result list is created, so a null input never yields a
          // partly built composite.
          if (ifcProfile == null)
            throw new System.ArgumentNullException("ifcProfile");

						var profile = new CompositeProfileDef();

						// When the source has no Profiles collection, the result's Profiles is
						// left unset rather than set to an empty list.
						if (ifcProfile.Profiles != null)
						{
								profile.Profiles = new List<ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.ProfileDef>();

								// Members are converted in enumeration order through the general
								// GetProfileDef dispatcher, so each member can be any supported
								// profile kind, including another composite.
								foreach (var ifcProfileDef in ifcProfile.Profiles)
								{
								  profile.Profiles.Add(GetProfileDef(ifcProfileDef, precision));
								}
						}

						// The label is copied the same way as in the derived profile: null when
						// the source has none.
						profile.Label = ifcProfile.Label.HasValue ? (string)ifcProfile.Label.Value : null;

						return profile;
				}
        #endregion
				#endregion
				#region IfcCurveBoundedProfileDef
        #region IfcCenterLineProfileDef
        //Atributes
        //Thickness : PositiveLengthMeasure;
        //Family Inherited
        //Curve          :  IfcCurve;
        //Label    : OPTIONAL IfcLabel;
        /// <summary>
        ///     create a IfcCenterLineProfileDef for the supplied parameters 
        /// </summary>
        internal static CenterLineProfileDef GetCenterLineProfileDef(IfcCenterLineProfileDef ifcProfile,  double precision = 1e-06)
        {
          // The same null guard as the other converters, applied before anything is read from the
          // input.
          if (ifcProfile == null)
            throw new System.ArgumentNullException("ifcProfile");

          var profile             = new CenterLineProfileDef();
          // Thickness is always read and rounded; only the curve is optional here.
          profile.Thickness       = Base.Tools.Math.Round(ifcProfile.Thickness, precision);
          // The centre line goes through GetBoundedCurve, not GetCurve, matching the open-profile
          // converter below.
          if (ifcProfile.Curve != null) profile.Curve = GetBoundedCurve(ifcProfile.Curve, precision);

          return profile;
        }
        #endregion
        #region IfcArbitraryOpenProfileDef
        //Atributes
        //Curve          :  IfcCurve;
        //Label    : OPTIONAL IfcLabel;
        /// <summary>
        ///     create a IfcArbitraryOpenProfileDef for the supplied parameters 
        /// </summary>
        internal static ArbitraryOpenProfileDef GetArbitraryOpenProfileDef(IfcArbitraryOpenProfileDef ifcProfile,  double precision = 1e-06)
          {
            // A null input is rejected; any other input returns a new open profile even when it
            // has no curve.
            if (ifcProfile == null)
              throw new System.ArgumentNullException("ifcProfile");

            var profile = new ArbitraryOpenProfileDef();
         
            // Without a source curve the result keeps an unset Curve.
            if (ifcProfile.Curve != null) profile.Curve = GetBoundedCurve(ifcProfile.Curve, precision);
            
            return profile;
          }
          #endregion
        #region IfcArbitraryProfileDefWithVoids
        //Atributes
        //OuterCurve    :  IfcCurve;
        //InnerCurves   : SET [1:?] OF IfcCurve;
        //Label    : OPTIONAL IfcLabel;
        /// <summary>
        ///     create a IfcArbitraryProfileDefWithVoids for the supplied parameters 
        /// </summary>
        internal static ArbitraryProfileDefWithVoids GetArbitraryProfileDefWithVoids(IfcArbitraryProfileDefWithVoids ifcProfile,  double precision = 1e-06)
          {
            // The same null guard as the other converters, checked before the outer or inner
            // curves are read.
            if (ifcProfile == null)
              throw new System.ArgumentNullException("ifcProfile");

            var profile = new ArbitraryProfileDefWithVoids();

            // The outer boundary is converted with GetCurve; a missing outer curve leaves
            // OuterCurve unset and does not stop the voids from being copied.
            if (ifcProfile.OuterCurve != null) profile.OuterCurve = GetCurve(ifcProfile.OuterCurve, precision);

            // The InnerCurves list is only created when the source has inner curves, so callers
            // may see an unset list rather than an empty one.
            if (ifcProfile.InnerCurves != null)
            {
              profile.InnerCurves = new List<Curve>();

              // Each void is converted in source order and appended, so the count and order of the
              // voids are preserved.
              foreach (var ifcModelItem in ifcProfile.InnerCurves)
              {
                profile.InnerCurves.Add(GetCurve(ifcModelItem, precision));
              }
            }

            return profile;
          }
          #endregion
				#endregion 
			#region IfcArbitraryClosedProfileDef
      //Atributes
      //OuterCurve    :  IfcCurve;
      /// <summary>
      ///     create a arbitrary closed profile definition for the supplied parameters 
      /// </summary>
      internal static ArbitraryClosedProfileDef GetArbitraryClosedProfileDef(IfcArbitraryClosedProfileDef ifcProfile,  double precision = 1e-06)
      {
        // The same null guard as the other converters, raised before a result object exists.
        if (ifcProfile == null)
          throw new System.ArgumentNullException("ifcProfile");

        var profile = new ArbitraryClosedProfileDef();

        // The closed outer boundary uses GetCurve, as the outer curve of the profile with voids
        // does; an absent curve leaves OuterCurve unset.
        if (ifcProfile.OuterCurve != null) profile.OuterCurve = GetCurve(ifcProfile.OuterCurve, precision);

        return profile;
      }
			#endregion 

		#endregion 
	}// End of IfcHelper
}// End of Ifc4 Namespace 
