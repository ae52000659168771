/*
 * Converts the openings cut into an IFC2x3 element, read through Xbim, into this library's CAD
 * geometry objects. For each void relationship that really belongs to the given part, it builds an
 * OpeningElement carrying the object type, a local placement (2D or 3D axis placement with every
 * coordinate rounded to `precision`), and one converted shape representation.
 * GetShapeRepresentation accepts a representation only in a matching geometric context and
 * converts only body geometry of certain types. It then hands the first geometric item to
 * GetGeometricRepresentation, which dispatches to the boolean-result or solid-model converter. The
 * same `precision` value is passed down through every call.
 */
using g = ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using ifc = Xbim.Ifc2x3;
namespace ValvoNia.Cad.Ifc.Ifc4 {
  internal partial class IfcHelper {

    /// <summary>
    /// Returns null when the part has no HasOpenings collection at all, but returns an empty list
    /// when the collection exists and no relationship qualifies. Callers must handle both cases.
    /// </summary>
    internal static System.Collections.Generic.List<g.Element> GetPartFeatureGeometries( ifc.ProductExtension.IfcElement ifcPart, double precision=1.0E-06 ) {
           // Throws ArgumentNullException for a null part; the cast only gives the null-coalescing
           // operand a common type and changes nothing at runtime.
           if( (ifcPart??(ifc.Kernel.IfcRoot)null)==null )
        { throw new System.ArgumentNullException(jm.fwd(31109)); }
      if( ifcPart.HasOpenings!=null ) {
        var openings = new System.Collections.Generic.List<g.Element>();
                foreach ( var ifcVoid in ifcPart.HasOpenings ) {
                    // Relationships with no relating element, relationships owned by another
                    // element, and relationships whose opening is missing or not an
                    // IfcOpeningElement are skipped silently. The returned list can therefore be
                    // shorter than HasOpenings.
                    if ( ifcVoid.RelatingBuildingElement==null )
            { continue; }
          // The GlobalId comparison ensures that only voids whose relating element is this same
          // part are converted.
          if( ifcVoid.RelatingBuildingElement.GlobalId!=ifcPart.GlobalId )
            { continue; }
          if( ifcVoid.RelatedOpeningElement==null )
            { continue; }
                    if ( ifcVoid.RelatedOpeningElement is not ifc.ProductExtension.IfcOpeningElement Source )
            { continue; }
          // Each accepted relationship yields exactly one OpeningElement, even when its placement
          // or representation cannot be converted; those properties then stay unset.
          var opening = new g.OpeningElement(); 
          if( Source.ObjectType!=null )
            { opening.ObjectType=Source.ObjectType.Value; }
          if( Source.ObjectPlacement!=null ) {
            // Only IfcLocalPlacement is converted. Any other placement kind leaves the opening's
            // ObjectPlacement unset.
            if( Source.ObjectPlacement is ifc.GeometricConstraintResource.IfcLocalPlacement ) {
              opening.ObjectPlacement=new g.LocalPlacement();
              ((g.LocalPlacement)opening.ObjectPlacement).PlacementRelTo=null;
              if( ((ifc.GeometricConstraintResource.IfcLocalPlacement)Source.ObjectPlacement).RelativePlacement!=null ) {
                // A 2D axis placement gets a location and a reference direction but no axis. Any
                // relative placement that is neither 2D nor 3D leaves RelativePlacement unset.
                if( ((ifc.GeometricConstraintResource.IfcLocalPlacement)Source.ObjectPlacement).RelativePlacement is ifc.GeometryResource.IfcAxis2Placement2D ) {
                  var Source_ObjectPlacement_RelativePlacement_ifcToBeConverted = (ifc.GeometryResource.IfcAxis2Placement2D)((ifc.GeometricConstraintResource.IfcLocalPlacement)Source.ObjectPlacement).RelativePlacement;
                  var Source_ObjectPlacement_RelativePlacement_cadConverted = new g.Axis2Placement2D(); 
                  ((g.LocalPlacement)opening.ObjectPlacement).RelativePlacement=Source_ObjectPlacement_RelativePlacement_cadConverted;
                  if( Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location!=null ) {
                    var Source_ObjectPlacement_RelativePlacement_Location_cadConverted = new g.CartesianPoint(); 
                    // Coordinates are appended in X, Y, Z order, so the list length follows the
                    // point's dimension. For example, a point with Dim 2 gives two entries and a
                    // point with Dim 3 gives three, each passed through Round with `precision`.
                    Source_ObjectPlacement_RelativePlacement_Location_cadConverted.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location.X,precision));
                    Source_ObjectPlacement_RelativePlacement_Location_cadConverted.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location.Y,precision));
                    if(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location.Dim==3)
                      { Source_ObjectPlacement_RelativePlacement_Location_cadConverted.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location.Z,precision)); }
                    Source_ObjectPlacement_RelativePlacement_cadConverted.Location=Source_ObjectPlacement_RelativePlacement_Location_cadConverted;
                  }
                  // When RefDirection is absent, it stays null on the converted placement instead
                  // of receiving a default direction.
                  if( Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection!=null ) {
                    var Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted = new g.Direction(); 
                    Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection.X,precision));
                    Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection.Y,precision));
                    if(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection.Dim==3)
                      { Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection.Z,precision)); }
                    Source_ObjectPlacement_RelativePlacement_cadConverted.RefDirection=Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted;
                  }
                } else {
                  // The 3D branch converts Location and RefDirection the same way as the 2D branch
                  // and additionally copies Axis.
                  if( ((ifc.GeometricConstraintResource.IfcLocalPlacement)Source.ObjectPlacement).RelativePlacement is ifc.GeometryResource.IfcAxis2Placement3D ) {
                    var Source_ObjectPlacement_RelativePlacement_ifcToBeConverted = (ifc.GeometryResource.IfcAxis2Placement3D)((ifc.GeometricConstraintResource.IfcLocalPlacement)Source.ObjectPlacement).RelativePlacement;
                    var Source_ObjectPlacement_RelativePlacement_cadConverted = new g.Axis2Placement3D(); 
                    ((g.LocalPlacement)opening.ObjectPlacement).RelativePlacement=Source_ObjectPlacement_RelativePlacement_cadConverted;
                    if( Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location!=null ) {
                      var Source_ObjectPlacement_RelativePlacement_Location_cadConverted = new g.CartesianPoint(); 
                      Source_ObjectPlacement_RelativePlacement_Location_cadConverted.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location.X,precision));
                      Source_ObjectPlacement_RelativePlacement_Location_cadConverted.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location.Y,precision));
                      if(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location.Dim==3)
                        { Source_ObjectPlacement_RelativePlacement_Location_cadConverted.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Location.Z,precision)); }
                      Source_ObjectPlacement_RelativePlacement_cadConverted.Location=Source_ObjectPlacement_RelativePlacement_Location_cadConverted;
                    }
                    if( Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection!=null ) {
                      var Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted = new g.Direction(); 
                      Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection.X,precision));
                      Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection.Y,precision));
                      if(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection.Dim==3)
                        { Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.RefDirection.Z,precision)); }
                      Source_ObjectPlacement_RelativePlacement_cadConverted.RefDirection=Source_ObjectPlacement_RelativePlacement_RefDirection_cadConverted;
                    }
                    // Axis direction ratios follow the same dimension rule as the location
                    // coordinates, so a 3D axis yields three rounded ratios.
                    if( Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Axis!=null ) {
                      var Source_ObjectPlacement_RelativePlacement_Axis_cadConverted = new g.Direction(); 
                      Source_ObjectPlacement_RelativePlacement_Axis_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Axis.X,precision));
                      Source_ObjectPlacement_RelativePlacement_Axis_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Axis.Y,precision));
                      if(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Axis.Dim==3)
                        { Source_ObjectPlacement_RelativePlacement_Axis_cadConverted.DirectionRatios.Add(ValvoNia.Base.Tools.Math.Round(Source_ObjectPlacement_RelativePlacement_ifcToBeConverted.Axis.Z,precision)); }
                      Source_ObjectPlacement_RelativePlacement_cadConverted.Axis=Source_ObjectPlacement_RelativePlacement_Axis_cadConverted;
                    }
                  }
                }
              }
            }
          }
          // A representation is created only for an IfcProductDefinitionShape. Without one,
          // Representation stays unset.
          if( Source.Representation!=null && Source.Representation is ifc.RepresentationResource.IfcProductDefinitionShape ) {
            opening.Representation=new g.ProductDefinitionShape();
            if( Source.Representation.Representations!=null && Source.Representation.Representations.Count>0 ) {
              // The Representations list is allocated only when the source holds at least one
              // representation, so it is null for an empty source.
              opening.Representation.Representations=new System.Collections.Generic.List<g.Representation>();
              foreach( var i in Source.Representation.Representations ) {
                // Only the first IfcShapeRepresentation is considered, and both branches break out
                // of the loop. If that conversion returns null, the list stays empty even when
                // later shape representations exist.
                if( i is ifc.RepresentationResource.IfcShapeRepresentation ) {
                  var r=GetShapeRepresentation((ifc.RepresentationResource.IfcShapeRepresentation)i,precision);
                  if( r==null )
                    { break; }
                  opening.Representation.Representations.Add(r);
                  break;
                }
              }
            }
          }
          // The opening is added whether or not its placement or representation was converted.
          openings.Add(opening);
        }
        return openings;
      }
      return null;
        }

    /// <summary>
    /// Returns null unless the context is a geometric representation context with the expected
    /// identifier and type, and the representation has both an identifier and a type. Otherwise it
    /// returns a ShapeRepresentation, which may carry no Items.
    /// </summary>
    internal static g.ShapeRepresentation GetShapeRepresentation( ifc.RepresentationResource.IfcShapeRepresentation ifcRep, double precision=1.0E-06 ) {
      g.RepresentationIdentifier RepIdent=g.RepresentationIdentifier.NULL;
      g.RepresentationType RepType=g.RepresentationType.NULL;
           // Throws ArgumentNullException for a null representation.
           if( (ifcRep??(ifc.RepresentationResource.IfcRepresentation)null)==null )
        { throw new System.ArgumentNullException(jm.fwd(18131)); }
      if( ifcRep.ContextOfItems!=null ) {
                if ( ifcRep.ContextOfItems is ifc.RepresentationResource.IfcGeometricRepresentationContext Context ) {
                    // The context identifier and context type are compared case-insensitively by
                    // upper-casing them and comparing to fixed strings.
                    if ( Context.ContextIdentifier.ToString().ToUpper() == jm.fwd( 18172 ) ) {
                        if ( Context.ContextType.ToString().ToUpper() == jm.fwd( 17924 ) ) {
                            if ( ifcRep.RepresentationIdentifier.HasValue ) {
                                if ( ifcRep.RepresentationType.HasValue ) {
                                    var shapeRepresentation = new g.ShapeRepresentation();

                                    // When TryParse fails, its out value becomes the enum's
                                    // default (zero) value, which need not be NULL. If the
                                    // identifier parse fails, the type parse never runs and
                                    // RepType keeps its NULL initial value.
                                    if ( System.Enum.TryParse<g.RepresentationIdentifier>( ifcRep.RepresentationIdentifier.ToString().ToUpper(), out RepIdent ) ) {
                                        if ( System.Enum.TryParse<g.RepresentationType>( ifcRep.RepresentationType.ToString().ToUpper(), out RepType ) ) {
                                            // Items are converted only when the representation
                                            // identifier equals the context identifier, ignoring
                                            // case, and parses to BODY.
                                            if ( ifcRep.RepresentationIdentifier.ToString().ToUpper() == Context.ContextIdentifier.ToString().ToUpper() && RepIdent==g.RepresentationIdentifier.BODY) {
                                                // Only SWEPTSOLID, CLIPPING and BREP lead to item
                                                // conversion. Every other type leaves Items null.
                                                switch(RepType) {
                                                    case g.RepresentationType.SWEPTSOLID:
                                                    case g.RepresentationType.CLIPPING:
                                                    case g.RepresentationType.BREP: {
                                                            if(ifcRep.Items != null && ifcRep.Items.Count>0 ) {
                                                                shapeRepresentation.Items=new System.Collections.Generic.List<g.RepresentationItem>(); 
                                                                // Only the first IfcGeometricRepresentationItem is
                                                                // converted, because both branches break out of the
                                                                // loop. Non-geometric items before it are skipped,
                                                                // and any later items are ignored.
                                                                foreach ( var item in ifcRep.Items ) {
                                                                    if ( item is ifc.GeometryResource.IfcGeometricRepresentationItem ) {
                                                                        var geometry = GetGeometricRepresentation( (ifc.GeometryResource.IfcGeometricRepresentationItem)item, precision );
                                                                        if(geometry==null )
                                                                            { break; }
                                                                        shapeRepresentation.Items.Add( (g.GeometricRepresentationItem)geometry );
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            break;
                                                        }
                                                    default:
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    // The parsed identifier and type are stored even when no items
                                    // were converted, so callers should check Items rather than
                                    // assume geometry is present.
                                    shapeRepresentation.RepresentationIdentifier=RepIdent;
                                    shapeRepresentation.RepresentationType=RepType;
                                    return shapeRepresentation;
                                }
                            }
                        }
                    }
                }
      }
      return null;
        }

    /// <summary>
    /// Tries the boolean-result converter first and the solid-model converter second, keeping the
    /// first non-null result.
    /// </summary>
    internal static g.GeometricRepresentationItem GetGeometricRepresentation( ifc.GeometryResource.IfcGeometricRepresentationItem ifcGeometry, double precision=1.0E-06 ) {
           // Throws ArgumentNullException for a null geometry item.
           if( (ifcGeometry??(ifc.GeometryResource.IfcRepresentationItem)null)==null )
        { throw new System.ArgumentNullException(jm.fwd(17683)); }
      g.GeometricRepresentationItem geometricRepresentationItem=null;
      if( geometricRepresentationItem==null ) {
        if( ifcGeometry is ifc.GeometricModelResource.IfcBooleanResult )
          { geometricRepresentationItem=GetBooleanResult((ifc.GeometricModelResource.IfcBooleanResult)ifcGeometry,precision); }
      }
      if( geometricRepresentationItem==null ) {
        if( ifcGeometry is ifc.GeometricModelResource.IfcSolidModel )
          { geometricRepresentationItem=GetSolidModel((ifc.GeometricModelResource.IfcSolidModel)ifcGeometry,precision); }
      }
      // Null when the item matches neither kind or when the chosen converter returns null.
      return geometricRepresentationItem;
        }
  }
}
