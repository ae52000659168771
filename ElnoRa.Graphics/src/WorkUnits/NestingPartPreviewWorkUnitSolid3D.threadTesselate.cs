using System.Collections.Generic;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using Solid = devDept.Eyeshot.Entities.Solid;

namespace ElnoRa.Graphics.WorkUnits
{
	public sealed partial class NestingPartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
	{
		/// <summary>
		/// Turns macrosCollection's solids into entities collected in macros. Extruded and swept solids also cut
		/// into parts, and the whole step runs only when macrosCollection has at least one solid.
		/// </summary>
		void threadTesselate()
		{
			if ((macrosCollection != null) && (macrosCollection.Solids != null) && (macrosCollection.Solids.Count > 0))
			{
				SetProgressBarText(Traduction.TradWord("Générer"));
				if (RefreshProgressBar())
				{
					// This replaces any earlier list, so macros holds only this run's entities.
					macros = new List<Entity>();
					foreach (SolidData data in macrosCollection.Solids)
					{
						if (data.Solid != null)
						{
							if (data.ElementData != null)
							{
								// The element is skipped only when machined solids are shown and
								// it is virtual; with that option off, virtual elements are drawn
								// as well.
								if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !data.ElementData.IsVirtual)
								{
									PrimitiveSolid s = data.Solid;
									if (s is ExtrudedSolid || s is SweptSolid)
									{
										List<Solid> list = s.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
										if ((list != null) && (list.Count > 0))
										{
											foreach (Solid macro in list)
											{
												macros.Add(macro);
												if (data.ElementData.Color != Color.Empty)
												{
													macro.ColorMethod = colorMethodType.byEntity;
													macro.Color = data.ElementData.Color;
													if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													{
														// Alpha 127 keeps the element's RGB and makes it
														// about half transparent. This happens only when the
														// element has a non-empty color.
														macro.Color = Color.FromArgb(127, macro.Color);
													}
												}
												// Each solid is subtracted from every entry of parts
												// in turn, and a non-null result replaces that
												// entry, so later solids cut the already-cut result.
												// A null result leaves the tool as it was.
												for (int i = 0; i < parts.Count; i++)
												{
													Solid product = EyeshotHelper.GetSolidByRemove(parts[i], macro, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
													if (product != null)
													{
														parts[i] = product;
													}
												}
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMacros)
												{
													// Adding to the model goes through
													// multiThreading.InvokeMethod, and only the
													// collection changes are marshalled. The Boolean
													// cuts above stay on the worker thread.
													multiThreading.InvokeMethod(delegate
													{
														viewport.Entities.Add(macro);
													});
												}
												// Cancellation is checked after each produced solid,
												// so a cancel leaves whatever was already added and
												// cut in place.
												if (IsCanceled())
												{
													return;
												}
											}
										}
									}
									else
									{
										var planarSolid = s as PlanarSolid;
										if (planarSolid != null)
										{
											List<Entity> list2 = planarSolid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
											if ((list2 != null) && (list2.Count > 0))
											{
												foreach (Entity macro in list2)
												{
													if (data.ElementData.Color != Color.Empty)
													{
														macro.ColorMethod = colorMethodType.byEntity;
														macro.Color = data.ElementData.Color;
														if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
														{
															macro.Color = Color.FromArgb(127, macro.Color);
														}
													}
													macros.Add(macro);
													// Planar entities are always added to the view,
													// unlike the solids above, which depend on
													// ShowMacros. They are never cut out of parts.
													multiThreading.InvokeMethod(delegate
													{
														viewport.Entities.Add(macro);
													});
													if (IsCanceled())
													{
														return;
													}
												}
											}
										}
									}
								}
							}
						}
						// The progress bar advances once per SolidData, including skipped ones,
						// and a false return stops the work.
						if (!UpdateProgressBar())
						{
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same flow as threadTesselate for chamfersCollection, filling chamfers. Only swept solids cut into
		/// parts, and planar shapes become pins.
		/// </summary>
		void threadDrawChamfers()
		{
			if ((chamfersCollection != null) && (chamfersCollection.Solids != null) && (chamfersCollection.Solids.Count > 0))
			{
				SetProgressBarText(Traduction.TradWord("Chanfrein"));
				if (RefreshProgressBar())
				{
					chamfers = new List<Entity>();
					foreach (SolidData data in chamfersCollection.Solids)
					{
						if (data.Solid != null)
						{
							if (data.ElementData != null)
							{
								if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || !data.ElementData.IsVirtual)
								{
									PrimitiveSolid solid = data.Solid;
									if (solid is SweptSolid)
									{
										List<Solid> list = ((SweptSolid) solid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
										if ((list != null) && (list.Count > 0))
										{
											foreach (Solid chamfer in list)
											{
												if (data.ElementData.Color != Color.Empty)
												{
													chamfer.ColorMethod = colorMethodType.byEntity;
													chamfer.Color = data.ElementData.Color;
													if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
													{
														chamfer.Color = Color.FromArgb(127, chamfer.Color);
													}
												}
												chamfers.Add(chamfer);
												for (int i = 0; i < parts.Count; i++)
												{
													Solid product = EyeshotHelper.GetSolidByRemove(parts[i], chamfer, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
													if (product != null)
													{
														parts[i] = product;
													}
												}
												// The chamfer has already been cut out of parts,
												// whether or not it is shown.
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowChamfers)
												{
													multiThreading.InvokeMethod(delegate
													{
														viewport.Entities.Add(chamfer);
													});
												}
												if (IsCanceled())
												{
													return;
												}
											}
										}
									}
									else
									{
										var planarSolid = solid as PlanarSolid;
										if (planarSolid != null)
										{
											List<Entity> list2 = planarSolid.GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance);
											if ((list2 != null) && (list2.Count > 0))
											{
												foreach (Entity pt1 in list2)
												{
													// The pin runs from the macrosCollection to the last vertex of
													// each planar entity. The entity must have at least
													// one vertex, or First() throws.
													var entities = CreatePin(data, pt1.Vertices.First(), pt1.Vertices.Last(), false, 0.65,
														Color.LightGray, data.ElementData.Color);
													chamfers.AddRange(entities);
													multiThreading.InvokeMethod(delegate
													{
														viewport.Entities.AddRange(entities);
													});
													if (IsCanceled())
													{
														return;
													}
												}
											}
										}
									}
								}
							}
						}
						if (!UpdateProgressBar())
						{
							return;
						}
					}
				}
			}
		}
	}
}
