/*
 * Turns the scribing and pocketing shapes of a nesting part preview into Eyeshot entities, colours
 * them from their element data and adds them to the viewport through multiThreading.InvokeMethod.
 * Planar shapes only become drawn entities, while swept scribings and extruded pocketings are also
 * subtracted from every solid in parts, which both methods replace in place. Each method sets the
 * progress text, needs RefreshProgressBar to return true before it starts, advances the bar once
 * per SolidData, and checks IsCanceled after each generated entity. Either a false
 * UpdateProgressBar or a cancellation ends the method early, leaving whatever was already added or
 * cut.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using devDept.Eyeshot.Entities;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;

namespace ElnoRa.Graphics.WorkUnits
{
	public sealed partial class NestingPartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
	{
		/// <summary>
		/// Adds the scribing shapes from scribingsCollection to the view and cuts swept ones out of the part solids
		/// in parts; scribings is rebuilt on every call that passes the progress check.
		/// </summary>
		private void ShowScribing()
		{
			// A null or empty collection skips everything, including the progress text, so
			// scribings is not reset in that case.
			if (this.scribingsCollection != null && this.scribingsCollection.Solids != null && this.scribingsCollection.Solids.Count > 0)
			{
				this.SetProgressBarText(Traduction.TradWord("3673"));
				// When RefreshProgressBar returns false nothing is done and scribings keeps its earlier
				// contents.
				if (this.RefreshProgressBar())
				{
					this.scribings = new List<Entity>();
					foreach (SolidData solidData in this.scribingsCollection.Solids)
					{
						// The condition reduces to "ShowMachinedSolids is off, or the element is
						// not virtual": with ShowMachinedSolids on, a virtual element is skipped
						// entirely, neither drawn nor cut, but it still advances the progress bar
						// below.
						if (solidData.Solid != null && solidData.ElementData != null && (!this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids && !solidData.ElementData.IsVirtual)))
						{
							PrimitiveSolid solid = solidData.Solid;
							// Planar solids give plain 3D entities that are drawn but never
							// subtracted from parts.
							if (solid is PlanarSolid)
							{
								List<Entity> entities3D = solid.GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
								if (entities3D != null && entities3D.Count > 0)
								{
									foreach (Entity entity in entities3D)
									{
										Entity scriber = entity;
										this.scribings.Add(scriber);
										// Color.Empty means the entity keeps the colouring it came
										// with; only a set colour switches it to byEntity.
										if (solidData.ElementData.Color != Color.Empty)
										{
											scriber.ColorMethod = colorMethodType.byEntity;
											scriber.Color = solidData.ElementData.Color;
											if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
											{
												// FromArgb(127, colour) keeps the RGB and sets alpha
												// to 127 of 255, about half opacity.
												scriber.Color = Color.FromArgb(127, scriber.Color);
											}
										}
										// This check is independent of the colour block, so a
										// virtual entity gets LightGray even when its element
										// colour is Empty, and that grey replaces any transparent
										// colour set above. If the viewport has no such line type,
										// the entity keeps its colour and default line type.
										if (solidData.ElementData.IsVirtual && this.viewport.LineTypes.Contains("OutExclusions"))
										{
											scriber.LineTypeMethod = colorMethodType.byEntity;
											scriber.LineTypeName = "OutExclusions";
											scriber.Color = Color.LightGray;
										}
										// The add runs inside the delegate given to InvokeMethod;
										// scriber is a per-entity local, so each delegate captures
										// its own entity.
										this.multiThreading.InvokeMethod(new MethodInvoker(delegate()
										{
											this.viewport.Entities.Add(scriber);
										}));
										// Cancellation is checked after every entity, so a
										// cancelled run can leave scribings and the viewport holding only
										// part of one solid's entities.
										if (base.IsCanceled())
										{
											return;
										}
									}
								}
							}
							else if (solid is SweptSolid)
							{
								// Swept solids are expanded into Eyeshot Solid objects, which can
								// both be drawn and used as boolean tools.
								List<Solid> solids3D = solid.GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
								if (solids3D != null && solids3D.Count > 0)
								{
									foreach (Solid solid2 in solids3D)
									{
										Solid extruder = solid2;
										this.scribings.Add(extruder);
										if (solidData.ElementData.Color != Color.Empty)
										{
											extruder.ColorMethod = colorMethodType.byEntity;
											extruder.Color = solidData.ElementData.Color;
											if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
											{
												extruder.Color = Color.FromArgb(127, extruder.Color);
											}
											// Unlike the planar branch, the grey is applied only
											// inside the colour block, so a virtual swept solid
											// whose element colour is Empty keeps its default
											// colour.
											if (solidData.ElementData.IsVirtual)
											{
												extruder.Color = Color.LightGray;
											}
										}
										// The extruder is subtracted from every solid in parts even
										// when it is not added to the view below, so hidden
										// scribings still carve the part.
										for (int i = 0; i < this.parts.Count; i++)
										{
											// Each cut replaces parts[i] only when GetSolidByRemove
											// returns a solid; on null the previous solid stays,
											// so one failed subtraction leaves that part solid
											// uncut rather than empty.
											Solid solidByRemove = EyeshotHelper.GetSolidByRemove(this.parts[i], extruder, this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
											if (solidByRemove != null)
											{
												this.parts[i] = solidByRemove;
											}
										}
										// Drawing needs ShowScribings plus either SolidsMode.Both,
										// or SolidsMode.Open3D with ShowRealScribingsSolids; for
										// example Open3D with ShowRealScribingsSolids off draws
										// nothing, yet the cut above has already happened.
										if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowScribings && (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Both || (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Open3D && this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids)))
										{
											this.multiThreading.InvokeMethod(new MethodInvoker(delegate()
											{
												this.viewport.Entities.Add(extruder);
											}));
										}
										// Because this check follows the subtraction, a cancelled
										// run keeps every cut made so far in parts.
										if (base.IsCanceled())
										{
											return;
										}
									}
								}
							}
						}
						// Called once per SolidData, including ones skipped by the filter or
						// yielding no entities, so progress tracks the collection count; a false
						// return stops the loop as a cancellation does.
						if (!base.UpdateProgressBar())
						{
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same flow as ShowScribing for the pocketing shapes in millingsCollection, collected in millings; here only
		/// extruded solids are cut from parts, and drawing follows ShowPocketings and
		/// ShowRealPocketingsSolids.
		/// </summary>
		private void ShowMillings()
		{
			// As in ShowScribing, a missing or empty collection leaves millings untouched.
			if (this.millingsCollection != null && this.millingsCollection.Solids != null && this.millingsCollection.Solids.Count > 0)
			{
				this.SetProgressBarText(Traduction.TradWord("3672"));
				if (this.RefreshProgressBar())
				{
					// millings is replaced, not appended to, so entities from an earlier call are
					// dropped from this list, though not removed from the viewport here.
					this.millings = new List<Entity>();
					foreach (SolidData solidData in this.millingsCollection.Solids)
					{
						// Same filter as for scribings: with ShowMachinedSolids on, virtual
						// pocketing elements are skipped.
						if (solidData.Solid != null && solidData.ElementData != null && (!this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids || (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids && !solidData.ElementData.IsVirtual)))
						{
							PrimitiveSolid solid = solidData.Solid;
							if (solid is PlanarSolid)
							{
								List<Entity> entities3D = solid.GetEntities3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
								if (entities3D != null && entities3D.Count > 0)
								{
									foreach (Entity entity in entities3D)
									{
										Entity millingEnt = entity;
										this.millings.Add(millingEnt);
										if (solidData.ElementData.Color != Color.Empty)
										{
											millingEnt.ColorMethod = colorMethodType.byEntity;
											millingEnt.Color = solidData.ElementData.Color;
											if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
											{
												millingEnt.Color = Color.FromArgb(127, millingEnt.Color);
											}
										}
										// Virtual pocketing entities use this line type only if
										// the viewport defines it; otherwise they keep their
										// colour and default line type.
										if (solidData.ElementData.IsVirtual && this.viewport.LineTypes.Contains("ExclusionsPocketingFromBorders"))
										{
											millingEnt.LineTypeMethod = colorMethodType.byEntity;
											millingEnt.LineTypeName = "ExclusionsPocketingFromBorders";
											millingEnt.Color = Color.LightGray;
										}
										this.multiThreading.InvokeMethod(new MethodInvoker(delegate()
										{
											this.viewport.Entities.Add(millingEnt);
										}));
										if (base.IsCanceled())
										{
											return;
										}
									}
								}
							}
							else if (solid is ExtrudedSolid)
							{
								List<Solid> solids3D = solid.GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
								if (solids3D != null && solids3D.Count > 0)
								{
									foreach (Solid solid2 in solids3D)
									{
										Solid extruder = solid2;
										this.millings.Add(extruder);
										if (solidData.ElementData.Color != Color.Empty)
										{
											extruder.ColorMethod = colorMethodType.byEntity;
											extruder.Color = solidData.ElementData.Color;
											if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
											{
												extruder.Color = Color.FromArgb(127, extruder.Color);
											}
											// As with swept scribings, grey applies to a virtual
											// extruded solid only when its element colour is set.
											if (solidData.ElementData.IsVirtual)
											{
												extruder.Color = Color.LightGray;
											}
										}
										// Pocketing solids are cut from parts after any scribings
										// already removed there, so the part solids accumulate
										// both kinds of cut.
										for (int i = 0; i < this.parts.Count; i++)
										{
											// A null result leaves parts[i] as it was, so a failed
											// subtraction skips that one cut and the part keeps
											// its earlier geometry.
											Solid solidByRemove = EyeshotHelper.GetSolidByRemove(this.parts[i], extruder, this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
											if (solidByRemove != null)
											{
												this.parts[i] = solidByRemove;
											}
										}
										// The same visibility rule as for scribings, but driven by
										// ShowPocketings and ShowRealPocketingsSolids.
										if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowPocketings && (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Both || (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Open3D && this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids)))
										{
											this.multiThreading.InvokeMethod(new MethodInvoker(delegate()
											{
												this.viewport.Entities.Add(extruder);
											}));
										}
										// Cancellation is checked only after the cut, so parts
										// keeps every subtraction up to the current extruder.
										if (base.IsCanceled())
										{
											return;
										}
									}
								}
							}
						}
						// One progress step per pocketing SolidData; a false return ends the
						// method with the millings gathered so far.
						if (!base.UpdateProgressBar())
						{
							return;
						}
					}
				}
			}
		}
	}
}
