/*
 * Turns the first building element found among the IFC 2x3 object's geometries into Eyeshot solids
 * and supplies a placement matrix for them. The constructor picks that element into part; Run then
 * builds the part's body, cut planes and openings, followed by welds when Param.Welds is set.
 * BuildPart walks the element's BODY representations, both directly held and mapped, creates a
 * solid for each supported geometric item, and stores each geometric item it visits in
 * shapeGeometry, so the last one remains there. GetMatrix combines the extrusion position and the
 * profile placement taken from that shapeGeometry, so its result depends on what BuildPart or the
 * clone constructor left in the field.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Array;
using System;
using System.Linq;
using devDept.Eyeshot;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Jalvavel.Graphics.Cad.Ifc;
using devDept.Eyeshot.Entities;
using Element = ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Element;

namespace Jalvavel.Graphics.Cad.Ifc2x3
{
    /// <summary>
    /// Defines a model.
    /// </summary>
    public partial class IfcModeler : Ifc.IfcModeler, ICloneable
    {
#region Private Fields

		/// <summary>
		/// The part instance
		/// </summary>
		protected ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Element part;

		/// <summary>
		/// The Shape Geometry
		/// </summary>
		protected GeometricRepresentationItem shapeGeometry;

#endregion

#region Public Properties
		/// <summary>
		/// Part property
		/// </summary>
		public ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Element Part
		{
			get
			{
				return part;
			}
		}

#endregion

#region Constructors	
        /// <summary>
        /// The constructor.
        /// </summary>
        public IfcModeler(IfcObject cadObject) : base(cadObject)
        {
			// Geometries comes from the base constructor; when it is null, part stays null. The
			// foreach casts each entry to IfcCad3D.
			if (Geometries != null)
            {
                foreach (ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.IfcCad3D fig in Geometries)
                {
                    // Only the first geometry whose type is one of these building elements, or a
                    // building element proxy, becomes the part; the break makes later matches be
                    // ignored. Both branches store the same cast.
                    if (fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcSlab ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcColumn ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcPlate ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcWall ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcDoor ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcMember ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcCurtainWall ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcBeam ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcRailing ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcStair ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcStairFlight ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcRampFlight ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcRoof ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcRamp ||
                        fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcDiscreteAccessory)
                    {
                        part = (Element)fig;
                        break;
                    }
                    else if (fig.CadType == ValvoNia.Cad.Geometry.CadGeometryType.IfcBuildingElementProxy)
                    {
                        part = (Element)fig;
                        break;
                    }
                }
            }
        }
		
		/// <summary>
		/// The clone constructor.
		/// </summary>
		public IfcModeler(IfcModeler clone) : base(clone)
		{
			// The clone receives the same part and shapeGeometry values as the source, so it can
			// answer GetMatrix without running BuildPart first.
			part = clone.part;
			shapeGeometry = clone.shapeGeometry;
        }
		
#endregion

#region Class Functions
		/// <summary>
		/// Run the module
		/// </summary>
		internal override void Run()
		{
			// Nothing is built without both a part and a CAD object. BuildPart runs before cut
			// planes and openings, and welds are built only when Param.Welds is true.
			if (part != null)
			{
				if (cadObject != null)
				{
					BuildPart();
					BuildCutPlanes();
					BuildOpenings();
					if (Param.Welds)
					{
						BuildWelds();
					}
				}
			}
		}

		/// <summary>
		/// Returns the transformation matrix.
		/// </summary>
		internal override Matrix GetMatrix()
		{
			Matrix axisMatrix = null;
			// Without a part the result is this 4x4 identity.
			Matrix matrix = Matrix.Identity(4);

			if (part != null)
			{
				// position
				Matrix extMatrix = GetSolidMatrix(shapeGeometry);
				// A null matrix from either helper is treated as identity, so a missing extrusion
				// or profile placement leaves only the other term in effect.
				if (extMatrix == null)
					extMatrix = Matrix.Identity(4);

				// lcs starts as the default system and is moved by the extrusion matrix;
				// FromAnotherCS then expresses it relative to an untouched default system, giving
				// gct.
				CoordinateSystem3D globalCs = new CoordinateSystem3D();
				CoordinateSystem3D lcs = new CoordinateSystem3D();
				Transformation3D rotateToExtrusionAxis = new Transformation3D(extMatrix);
				lcs.TransformBy(rotateToExtrusionAxis);

				Transformation3D gct = lcs.FromAnotherCS(globalCs);

				axisMatrix = GetProfileDefMatrix(shapeGeometry);
				if (axisMatrix == null)
					axisMatrix = Matrix.Identity(4);

				// combined
				matrix = axisMatrix * gct.Matrix;
			}
			return matrix;
		}

		/// <summary>
		/// Builds the part.
		/// </summary>
		protected virtual void BuildPart()
		{
			if (part != null)
			{
				if (part.Representation != null)
				{
					// Only a ProductDefinitionShape is read; within it, only representations that
					// have items and the BODY identifier produce solids.
					if (part.Representation is ProductDefinitionShape)
                    {
						if (part.Representation.Representations != null)
						{
							if (part.Representation.Representations.Count > 0)
							{
								foreach (Representation rep in part.Representation.Representations)
								{
									if (rep.Items != null)
									{
										if (rep.Items.Count > 0)
										{
											if (rep.RepresentationIdentifier == RepresentationIdentifier.BODY)
											{
												foreach (RepresentationItem item in rep.Items)
												{
													// Directly held geometric items are dispatched on
													// CadType: extruded area solids, boolean and
													// clipping results (both read as BooleanResult) and
													// faceted breps. Any other type leaves solid null
													// and adds nothing, yet still replaces
													// shapeGeometry.
													if (item is GeometricRepresentationItem)
													{
														shapeGeometry = (GeometricRepresentationItem)item;
														if (shapeGeometry != null)
														{
															Solid solid = null;
															if (shapeGeometry.CadType == CadGeometryType.IfcExtrudedAreaSolid)
															{
																solid = CreateSolid((ExtrudedAreaSolid)shapeGeometry);
															}
															else if (shapeGeometry.CadType == CadGeometryType.IfcBooleanClippingResult
																|| shapeGeometry.CadType == CadGeometryType.IfcBooleanResult)
															{
																solid = CreateSolid((BooleanResult)shapeGeometry);
															}
															else if (shapeGeometry.CadType == CadGeometryType.IfcFacetedBrep)
															{
																solid = CreateSolid((FacetedBrep)shapeGeometry);
															}
															if (solid != null)
															{
																// Each solid is registered as a part profile item,
																// one per geometric item, in item order.
																AddCadSolid(solid, shapeGeometry, ElementType.ProfileItem, ElementSubtype.PartProfileItem);
															}
														}
													}
													else if (item is MappedItem)
													{
														// A mapped item is only expanded when its source,
														// its target and a non-empty BODY
														// ShapeRepresentation are all present; its geometric
														// items go through the same dispatch as direct
														// items.
														MappedItem mapped = (MappedItem)item;
														if (mapped != null)
														{
															if (mapped.MappingSource != null)
															{
																if (mapped.MappingTarget != null)
																{
																	if (mapped.MappingSource.MappedRepresentation != null)
																	{
																		if (mapped.MappingSource.MappedRepresentation is ShapeRepresentation)
																		{
																			if (mapped.MappingSource.MappedRepresentation.Items != null)
																			{
																				if (mapped.MappingSource.MappedRepresentation.Items.Count > 0)
																				{
																					if (mapped.MappingSource.MappedRepresentation.RepresentationIdentifier == RepresentationIdentifier.BODY)
																					{
																						foreach (RepresentationItem mappedItem in mapped.MappingSource.MappedRepresentation.Items)
																						{
																							// Non-geometric items inside the mapped
																							// representation are skipped.
																							if (!(mappedItem is GeometricRepresentationItem))
																								continue;

																							shapeGeometry = (GeometricRepresentationItem)mappedItem;
																							if (shapeGeometry != null)
																							{
																								Solid solid = null;
																								if (shapeGeometry.CadType == CadGeometryType.IfcExtrudedAreaSolid)
																								{
																									solid = CreateSolid((ExtrudedAreaSolid)shapeGeometry);
																								}
																								else if (shapeGeometry.CadType == CadGeometryType.IfcBooleanClippingResult
																								   || shapeGeometry.CadType == CadGeometryType.IfcBooleanResult)
																								{
																									solid = CreateSolid((BooleanResult)shapeGeometry);
																								}
																								else if (shapeGeometry.CadType == CadGeometryType.IfcFacetedBrep)
																								{
																									solid = CreateSolid((FacetedBrep)shapeGeometry);
																								}
																								if (solid != null)
																								{
																									if (mapped.MappingTarget != null)
																									{
																										// Before it is added, the solid is moved by the
																										// mapping target's local-to-global transformation,
																										// so it lands where the mapped item places it; a
																										// null or identity transformation leaves it
																										// unchanged. The matrix is handed to Eyeshot as its
																										// element array.
																										ValvoNia.Cad.Geometry.Geometry3D.CoordinateSystem3D mappingTargetCoordinateSystem3D = this.GetMappingTargetCS(mapped.MappingTarget);
																										if (mappingTargetCoordinateSystem3D != null)
																										{
																											ValvoNia.Cad.Geometry.Geometry3D.Transformation3D mappedItemTarget = mappingTargetCoordinateSystem3D.FromLocalToGlobal();
																											if (mappedItemTarget != null && !mappedItemTarget.IsIdentity)
																											{
																												solid.TransformBy(new devDept.Geometry.Transformation(mappedItemTarget.Matrix.ToArray()));
																											}
																										}
																									}
																									AddCadSolid(solid, shapeGeometry, ElementType.ProfileItem, ElementSubtype.PartProfileItem);
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
