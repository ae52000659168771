/*
 * Builds the 3D geometry set for one part from IFC data that has already been read, keyed by the
 * IFC ids that were registered under the part's name. The ids come from data.PartByNames and are
 * resolved through data.Parts. If an id has toolings in data.OtherGeometries, those are attached
 * to the part, the part and its assemblies are marked as faulty, and the method stops with null.
 * Otherwise the shape geometry and any feature geometries for each id are wrapped into PartCad3D
 * objects and grouped under a normalized id key. Any exception is logged to the file and to the
 * global log, and null is returned.
 */
using Xbim.IO;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.UtilityResource;
#region references

using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.ProjectStructure;

#endregion

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
	public static partial class IfcConverter
	{
		#region methods

		#region private static

		private static Dictionary<string, PartGeometries3D> GetPartsGeometries(Part p, IfcFile file, IfcData data, IfcConverterOptions o)
		{
			if (null != data)
			{
				if (null != data.Project)
				{
					try
					{
						List<IfcGloballyUniqueId> ids = null;
						// A part name that is missing from PartByNames, or whose id list is empty,
						// falls through to the final null.
						if (data.PartByNames.ContainsKey(p.Name) && data.PartByNames[p.Name].Count > 0)
						{
							var geometries = new Dictionary<string, PartGeometries3D>();
							ids = data.PartByNames[p.Name];
							if (null != ids && ids.Count > 0)
							{
								foreach (var Id in ids)
								{
									if (data.Parts.ContainsKey(Id))
									{
										if (data.Parts[Id] != null)
										{
											if (data.OtherGeometries.ContainsKey(Id))
											{
												var toolings = data.OtherGeometries[Id].GetToolings();
												if (null != toolings && toolings.Count > 0)
												{
													foreach (PartTooling item in data.OtherGeometries[Id].GetToolings())
													{
														var tooling = item.Clone() as PartTooling;
														if (null != tooling)
														{
															p.AddTooling(tooling, -1);
															// Every attached tooling sets the open-shell error
															// and invalidates every assembly of the part.
															p.PartErrorTypeValue = PartErrorTypeValue.OpenShell;
															foreach (var assembly in p.GetAssemblies())
															{
																p.GetAssembly(assembly.Name).IsValid = false;
															}
															if (tooling.ToolingType == ToolingType.Contour)
															{
																if (tooling is PartContour contour && contour.Type == default)
																{
																	if (null != p.GetPartProfileItem())
																	{
																		// Profile size is copied only when the part's length
																		// is below 0.0001, so a length of 0 is replaced and
																		// a length of 0.5 is kept.
																		if (null != data.OtherGeometries[Id].GetPartProfileItem() && p.GetPartProfileItem().Length < 0.0001)
																		{
																			p.GetPartProfileItem().Length = data.OtherGeometries[Id].GetPartProfileItem().Length;
																			p.GetPartProfileItem().Width = data.OtherGeometries[Id].GetPartProfileItem().Width;
																		}
																	}
																}
															}
														}
													}
													// Returns after the first id that has toolings, so
													// later ids are never processed and no solid
													// geometry is returned for the part.
													return null;
												}
											}
											var list = new List<PartGeometry3D>();
											// Both geometry lookups use the same tolerance of
											// 1e-07.
											var ShapeGeometry = IfcHelper.GetPartShapeGeometry(data.Parts[Id], data, 1e-07);
											if (null != ShapeGeometry)
											{
												var g = new PartCad3D(ShapeGeometry);
												list.Add(g);
											}
											else throw new ConvertIFCException(string.Concat("Error in DataIfc conversion for Part: ", p.Name, ".IfcProductDefinitionShape is null."));
											var Feautures = IfcHelper.GetPartFeatureGeometries(data.Parts[Id], data, 1e-07);
											if (null != Feautures && Feautures.Count > 0)
											{
												foreach (var s in Feautures)
												{
													var g = new PartCad3D(s);
													list.Add(g);
												}
											}
											if (list.Count > 0)
											{

												var partG = new PartGeometries3D(list);
												var idstr = string.Empty;
												// An id that parses as a Guid is keyed by the Guid's
												// standard hyphenated lowercase form. Any other id
												// keeps its own text.
												if (!Guid.TryParse(Id, out var testid))
												{
													idstr = Id.ToString();
												}
												else
												{
													idstr = testid.ToString();
												}
												// If two ids map to the same key, the first geometry
												// is kept.
												if (!geometries.ContainsKey(idstr))
												{
													geometries.Add(idstr, partG);
												}
											}
										}
									}
								}
								return geometries;
							}
						}
					}
					catch (Exception ex)
					{
						file.AppendLog(ex.GetType() + ": " + ex.Message);
						Log.WriteLog(ex, string.Concat("Error in IFC data conversion for Part: ", p.Name, "."), "IFC_CONVERSION", false);
					}
				}
			}
			// Reached when data or its Project is null, or after a logged exception.
			return null;
		}

		#endregion

		#endregion
	}
}
