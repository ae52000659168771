/*
 * Turns each part's machining solids, grouped by part key, into Eyeshot entities, colours them and
 * records them in per-key lists (chamfers for one source, scribings for the other). Swept solids
 * from either source are also subtracted from the shared parts dictionary, and each successful
 * subtraction replaces parts[key]. If both methods run, the second starts from the parts the first
 * already cut. RefreshProgressBar gates each stage, UpdateProgressBar runs after every SolidData
 * and IsCanceled after every entity. Any false result or cancellation returns at once and leaves
 * partial results.
 */
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Graphics;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics.Managers;
using ValvoNia.Base;
using System.Drawing.Drawing2D;
using Point = System.Drawing.Point;
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using Color = System.Drawing.Color;
using Point3D = devDept.Geometry.Point3D;
using Arc = devDept.Eyeshot.Entities.Arc;
using Circle = devDept.Eyeshot.Entities.Circle;
using Jalvavel.Fnc;
using devDept.Eyeshot.Control;
using ElnoRa.Graphics.Supervisor;

namespace ElnoRa.Graphics.WorkUnits
{
	public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
	{
		/// <summary>
		/// Builds the 3D chamfer shapes of each part from outlineCutSolids, colours them, stores them in chamfers under
		/// the part key and cuts the swept ones out of parts[key]. Only SweptSolid data produces
		/// shapes; other solid types are ignored.
		/// </summary>
		private void InitSolids3D()
		{
			// When outlineCutSolids is null or empty, or the first RefreshProgressBar returns
			// false, chamfers is not reassigned and keeps whatever it held before.
			if (outlineCutSolids != null && outlineCutSolids.Count > 0)
			{
				if (RefreshProgressBar())
				{
					// A new dictionary on every run, so chamfers built by an earlier call are
					// dropped rather than merged.
					chamfers = new Dictionary<int, List<Entity>>();

					foreach (int key in outlineCutSolids.Keys)
					{
						// The list is created before the collection is checked, so a key whose
						// collection is null or empty still ends up with an empty list in
						// chamfers.
						if (!chamfers.ContainsKey(key))
							chamfers.Add(key, new List<Entity>());

						SolidCollectionData solidCollectionData = outlineCutSolids[key];

						if (solidCollectionData != null)
						{
							if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								// The progress text is set once per key that has solids, not once
								// per solid.
								SetProgressBarText(Traduction.TradWord("3D chanfreins"));

								if (RefreshProgressBar())
								{
									foreach (SolidData solidData in solidCollectionData.Solids)
									{
										if (solidData.Solid != null)
										{
											if (solidData.ElementData != null)
											{
												// Virtual elements are skipped only while
												// ShowMachinedSolids is on. With it off, a virtual
												// element is cut and coloured like a real one.
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == true
													&& solidData.ElementData.IsVirtual == true)
												{
													// Nothing!
												}
												else
												{
													// The as cast yields null for anything that is not a
													// PrimitiveSolid, and the is test below then fails,
													// so such data is passed over without error.
													PrimitiveSolid solid = solidData.Solid as PrimitiveSolid;

													if (solid is SweptSolid)
													{
														// The viewport's tolerance drives the 3D conversion,
														// and one swept solid can produce several Solid
														// entities, each handled in turn.
														List<Solid> solids = ((SweptSolid)solid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (solids != null && solids.Count > 0)
														{
															foreach (Solid entity in solids)
															{

																#region Create chamfer SolidToRemove.

																var chamfer = entity;

																// The list keeps a reference to the entity, so the
																// colour set just below also shows in chamfers[key].
																chamfers[key].Add(chamfer);

																// Color.Empty means no element colour was given, so
																// the entity keeps the colour settings it was
																// created with.
																if (solidData.ElementData.Color != Color.Empty)
																{
																	chamfer.ColorMethod = colorMethodType.byEntity;
																	chamfer.Color = solidData.ElementData.Color;

																	// Alpha 127 out of 255 keeps the RGB of the element
																	// colour at roughly half opacity; for example,
																	// opaque red becomes ARGB (127, 255, 0, 0).
																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																		chamfer.Color = Color.FromArgb(127, chamfer.Color);
																}

																#endregion

																#region Remove chanfrein from solid3d.

																// Each cut starts from the current parts[key], so
																// successive cuts on the same key build on each
																// other. When the removal returns null the previous
																// solid is kept and that cut is dropped. parts must
																// already hold every key of outlineCutSolids, or the indexer
																// throws.
																Solid solidWithoutChamfer = EyeshotHelper.GetSolidByRemove(parts[key], chamfer, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);

																if (solidWithoutChamfer != null)
																	parts[key] = solidWithoutChamfer;
																#endregion

																#region Add to viewport

																if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowChamfers)
																{
																	multiThreading.InvokeMethod(delegate ()
																	{
																	});
																}
																#endregion

																// Cancelling here leaves parts[key] with only the cuts
																// made so far, and chamfers holds only the chamfers
																// reached.
																if (IsCanceled())
																	return;
															}
														}
													}
												}
											}
										}

										// This runs once per SolidData, including skipped and
										// non-swept ones, so the bar advances per item whatever
										// branch was taken. A false result abandons the remaining
										// keys as well.
										if (UpdateProgressBar() == false)
											return;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the 3D scribing shapes of each part from outlineCutPreviews and stores them in scribings. Planar
		/// scribings are only drawn, while swept scribings are also cut out of parts[key].
		/// </summary>
		private void InitScribings3D()
		{
			// As with chamfers, a null or empty source or a refused refresh leaves scribings as it
			// was.
			if (outlineCutPreviews != null && outlineCutPreviews.Count > 0)
			{
				if (RefreshProgressBar())
				{
					// A fresh dictionary each run, and each key reached gets a list even if its
					// collection is null or empty.
					scribings = new Dictionary<int, List<Entity>>();

					foreach (int key in outlineCutPreviews.Keys)
					{
						if (!scribings.ContainsKey(key))
							scribings.Add(key, new List<Entity>());

						SolidCollectionData solidCollectionData = outlineCutPreviews[key];

						if (solidCollectionData != null)
						{
							if (solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								SetProgressBarText(Traduction.TradWord("3D Rainurages"));

								if (RefreshProgressBar())
								{
									foreach (SolidData solidData in solidCollectionData.Solids)
									{
										if (solidData.Solid != null)
										{
											if (solidData.ElementData != null)
											{
												if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids == true
													&& solidData.ElementData.IsVirtual == true)
												{
													// Nothing!
												}
												else
												{
													PrimitiveSolid solid = solidData.Solid as PrimitiveSolid;

													// Planar entities are not removed from the part's
													// solid; only the swept branch below cuts into parts.
													if (solid is PlanarSolid)
													{
														// Planar data yields plain Entity objects rather
														// than Solid, which is why this branch adds them to
														// scribings but never subtracts them from parts.
														List<Entity> entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (entities != null && entities.Count > 0)
														{
															foreach (Entity entity in entities)
															{

																#region Create scribing SolidToRemove.

																var scribing = entity;

																scribings[key].Add(scribing);

																// The colour step matches the chamfer case: element
																// colour by entity, halved alpha when transparency
																// is shown.
																if (solidData.ElementData.Color != Color.Empty)
																{
																	scribing.ColorMethod = colorMethodType.byEntity;
																	scribing.Color = solidData.ElementData.Color;

																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																		scribing.Color = Color.FromArgb(127, scribing.Color);
																}

																// Virtual planar scribings become dashed light grey
																// only when the viewport defines a "Dash" line type.
																// Otherwise they keep the colour set above, and
																// setting LightGray also overrides any transparency
																// applied there.
																if (solidData.ElementData.IsVirtual)
																{
																	if (viewport.LineTypes.Contains("Dash"))
																	{
																		scribing.LineTypeMethod = colorMethodType.byEntity;
																		scribing.LineTypeName = "Dash";
																		scribing.Color = Color.LightGray;
																	}
																}


																#endregion

																#region Add to viewport

																multiThreading.InvokeMethod(delegate ()
																{
																});
																#endregion Add to viewport

																// Cancelling leaves scribings and parts holding only
																// what was reached so far.
																if (IsCanceled())
																	return;
															}
														}
													}
													else if (solid is SweptSolid)
													{
														// The cast to PrimitiveSolid reaches the same
														// GetSolids3D call as in the chamfer method, with
														// the same tolerance.
														List<Solid> solids = ((PrimitiveSolid)solid).GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (solids != null && solids.Count > 0)
														{
															foreach (Solid entity in solids)
															{
																#region Create scribing SolidToRemove.

																var scribing = entity;

																// The scribing is listed before the subtraction, so
																// it stays in scribings even when the cut returns
																// null and parts[key] is left unchanged.
																scribings[key].Add(scribing);

																if (solidData.ElementData.Color != Color.Empty)
																{
																	scribing.ColorMethod = colorMethodType.byEntity;
																	scribing.Color = solidData.ElementData.Color;

																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																		scribing.Color = Color.FromArgb(127, scribing.Color);

																	// Virtual swept scribings turn light grey only when
																	// an element colour is set. The grey replaces the
																	// half-transparent colour, so they end up opaque.
																	if (solidData.ElementData.IsVirtual)
																		scribing.Color = Color.LightGray;
																}

																#endregion

																#region Remove scribing from solid3d.

																// As for chamfers, a null result leaves parts[key] as
																// it was, and a missing key in parts throws.
																Solid solidWithoutScribing = EyeshotHelper.GetSolidByRemove(parts[key], scribing, Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);

																if (solidWithoutScribing != null)
																	parts[key] = solidWithoutScribing;

																#endregion Remove scribing from solid3d.

																#region Add to viewport

																if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowScribings)
																{
																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.AllForms
																		|| (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.RealMachinings
																		&& viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids))
																	{
																		multiThreading.InvokeMethod(delegate ()
																		{
																		});
																	}
																}
																#endregion Add to viewport

																// Checked after each entity, so a cancel can stop
																// midway through one SolidData's solids.
																if (IsCanceled())
																	return;
															}
														}
													}
												}
											}
										}

										// Progress advances once per SolidData here too, and a
										// false result ends the whole method.
										if (UpdateProgressBar() == false)
											return;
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
