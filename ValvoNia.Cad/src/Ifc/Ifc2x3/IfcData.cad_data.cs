/*
 * Collects the elements contained in the model's spatial structure into shared dictionaries for
 * later CAD processing. A call with no argument walks every known site, building, storey and space
 * and recurses on each one. For one spatial element, each product related to it through a
 * containment relation is registered in assemblies, objects,
 * assembliesRelContainedInSpatialStructure and errors. If the element is not flagged as an error,
 * its properties are read and its placement is indexed in placements and placesObjects. Failures
 * are appended to the shared log instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json.Linq;


using ValvoNia.Base;
using ValvoNia.Cad.Ifc;
using ValvoNia.Cad.Ifc.Ifc2x3;

using ValvoNia.Cad;


using Newtonsoft.Json;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
	internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData
	{
		void cad_data(Xbim.Ifc2x3.ProductExtension.IfcSpatialStructureElement a = null)
		{

			// Nothing is collected when the model has no project.
			if (model.IfcProject != null)
			{
				try
				{
					// The spatial levels are visited in the order sites, buildings, storeys,
					// spaces. For example, an element contained in both storey S1 and space P1 is
					// registered under S1, and the later visit from P1 marks it as an error.
					if (null == a)
					{
						foreach (Xbim.Ifc2x3.ProductExtension.IfcSite site in sites.Values)
						{
							cad_data(site);
						}
						foreach (Xbim.Ifc2x3.ProductExtension.IfcBuilding building in buildings.Values)
						{
							cad_data(building);
						}
						foreach (Xbim.Ifc2x3.ProductExtension.IfcBuildingStorey storey in buildingStoreys.Values)
						{
							cad_data(storey);
						}
						foreach (Xbim.Ifc2x3.ProductExtension.IfcSpace space in spaces.Values)
						{
							cad_data(space);
						}
				}
				else
				{
					// Only relations whose relating structure has the same GlobalId as a are used,
					// so a relation that points at another structure is ignored.
					if (null != a.ContainsElements)
					{
						foreach (Xbim.Ifc2x3.ProductExtension.IfcRelContainedInSpatialStructure rel in a.ContainsElements)
						{
							if (rel.RelatingStructure != null)
							{
								if (rel.RelatingStructure.GlobalId == a.GlobalId)
								{
									if (null!= rel.RelatedElements && rel.RelatedElements.Count > 0)
									{
										// The enumerator is walked by hand and disposed in the
										// finally block, so it is released even when an element
										// throws.
										IEnumerator<Xbim.Ifc2x3.Kernel.IfcProduct> ienumerator = rel.RelatedElements.GetEnumerator();
										try
										{
											while (ienumerator.MoveNext())
											{
												Xbim.Ifc2x3.Kernel.IfcObject item = ienumerator.Current;

												if (item is Xbim.Ifc2x3.ProductExtension.IfcElement)
												{
													// The exact type is compared, so a subtype of
													// IfcElementAssembly takes the IfcValidElement path
													// below.
													if (item.GetType() == typeof(Xbim.Ifc2x3.ProductExtension.IfcElementAssembly))
													{
														// The name filter applies only in technical debug
														// mode. An empty filter accepts every name;
														// otherwise the trimmed names must match
														// case-insensitively.
														if (!Variables.IsModeDebugTech || (string.IsNullOrEmpty(Options.AssemblyNameFilter) || ( Options.AssemblyNameFilter.Trim().ToLower() == item.Name.ToString().Trim().ToLower())))
														{
															// The first structure that contains an element
															// records it with error false.
															if (!assemblies.ContainsKey(item.GlobalId)) 
															{
																if (!assembliesRelContainedInSpatialStructure.ContainsKey(item.GlobalId))
																	assembliesRelContainedInSpatialStructure.Add(item.GlobalId, a.GlobalId);
																if (!assemblies.ContainsKey(item.GlobalId))
																	assemblies.Add(item.GlobalId, (Xbim.Ifc2x3.ProductExtension.IfcElement)item);
																if (!objects.ContainsKey(item.GlobalId))
																	objects.Add(item.GlobalId, item);
																if (!errors.ContainsKey(item.GlobalId))
																	errors.Add(item.GlobalId, false);
															}
															else
															{
																// Finding an element that is already registered
																// marks it as an error. The properties and placement
																// read on its first visit stay in place.
																log += "Element " + item.GlobalId.ToString() + " is written as subpart of another" + System.Environment.NewLine;

																if (!errors.ContainsKey(item.GlobalId))
																	errors.Add(item.GlobalId, true);
																else
																	errors[item.GlobalId] = true;
															}

														}
													}
													else
													{
														// Elements other than assemblies are collected only
														// when IfcValidElement accepts them, and then pass
														// the same name filter.
														if (IfcValidElement((Xbim.Ifc2x3.ProductExtension.IfcElement)(item)))
														{
															if (!Variables.IsModeDebugTech || (string.IsNullOrEmpty(Options.AssemblyNameFilter) || (Options.AssemblyNameFilter.Trim().ToLower() == item.Name.ToString().Trim().ToLower())))
															{
																if (!assemblies.ContainsKey(item.GlobalId))
																{
																	if (!assembliesRelContainedInSpatialStructure.ContainsKey(item.GlobalId))
																		assembliesRelContainedInSpatialStructure.Add(item.GlobalId, a.GlobalId);
																	if (!assemblies.ContainsKey(item.GlobalId))
																		assemblies.Add(item.GlobalId, (Xbim.Ifc2x3.ProductExtension.IfcElement)item);
																	if (!objects.ContainsKey(item.GlobalId))
																		objects.Add(item.GlobalId, item);
																	if (!errors.ContainsKey(item.GlobalId))
																		errors.Add(item.GlobalId, false);
																}
																else
																{
																	log += "Element " + item.GlobalId.ToString() + " is a subpart of onther element" + System.Environment.NewLine;
																	if (!errors.ContainsKey(item.GlobalId))
																		errors.Add(item.GlobalId, true);
																	else
																		errors[item.GlobalId] = true;
																}
															}
														}
													}
												}

												// This runs for every related item, but only
												// registered items pass. Items with error true are
												// skipped, and that includes any item seen a second
												// time in the same loop.
												if (assemblies.ContainsKey(item.GlobalId))
												{
													if (!errors[item.GlobalId])
													{
														Xbim.Ifc2x3.ProductExtension.IfcElement entity = (Xbim.Ifc2x3.ProductExtension.IfcElement)item;
														try
														{
															// A failure while reading properties is logged, and
															// the placement step still runs.
															if (entity.IsDefinedByProperties != null)
															{
																ReadProperties(entity);
															}
														}
														catch (System.Exception ex)
														{
															log += "Could not read IfcRoot.GlobalId = " + entity.GlobalId.ToString() + " at Block [  ] " + System.Environment.NewLine + ex.GetType() + "	" + ex.Message + System.Environment.NewLine;
														}

														try
														{
															// Placement-sharing elements are grouped by the
															// placement's EntityLabel. Each GlobalId appears at
															// most once in a group.
															if (entity.ObjectPlacement != null && entity.ObjectPlacement is Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)
															{
																if(!placements.ContainsKey(entity.GlobalId))
																	placements.Add(entity.GlobalId, (Xbim.Ifc2x3.GeometricConstraintResource.IfcLocalPlacement)entity.ObjectPlacement);

																if(!placesObjects.ContainsKey(entity.ObjectPlacement.EntityLabel))
																	placesObjects.Add(entity.ObjectPlacement.EntityLabel, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
																if (!placesObjects[entity.ObjectPlacement.EntityLabel].Contains(entity.GlobalId))
																{
																	placesObjects[entity.ObjectPlacement.EntityLabel].Add(entity.GlobalId);
																}
															}
															else
															{
																// With no local placement, a null entry is stored,
																// and the element is grouped under its own
																// EntityLabel.
																if (!placements.ContainsKey(entity.GlobalId))
																	placements.Add(entity.GlobalId, null);

																if (!placesObjects.ContainsKey(entity.EntityLabel))
																	placesObjects.Add(entity.EntityLabel, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
																if (!placesObjects[entity.EntityLabel].Contains(entity.GlobalId))
																{
																	placesObjects[entity.EntityLabel].Add(entity.GlobalId);
																}
															}
														}
														catch (System.Exception ex21)
														{
															log += "Could not read IfcRoot.GlobalId = " + entity.GlobalId.ToString() + " at Block [  ] " + System.Environment.NewLine + ex21.GetType() + "	" + ex21.Message + System.Environment.NewLine;
														}
													}

												}
											}
										}
										finally
										{
											if (ienumerator != null)
											{
												ienumerator.Dispose();
											}
										}

									}
								}
							}
						}
					}
				}
				}
				catch (System.Exception ex1)
				{
					log += "Could not read IfcRoot.GlobalId = " + a.GlobalId.ToString() + " at Block [  ] " + System.Environment.NewLine + ex1.GetType() + "	" + ex1.Message + System.Environment.NewLine;
				}
			}
		}
	}
}
