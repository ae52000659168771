/*
 * Chooses which prebuilt solid sets of a part are shown in the 3D preview, based on the viewport
 * modeling options, and stores each choice in a field of this work unit. The work runs in two
 * stages. The preload stage picks the profile, the plate or beam features and the brep. The last
 * stage picks leadcuts, toolpaths, folds, scribings, holes, pocketings, markings and hole legends.
 * Complete mode runs both stages in one call, while PartialFirstStep and PartialLastStep split
 * them across two calls. profileDefined, set in the first stage, links the two stages and decides
 * between the deformed and flat feature sets.
 */
using System;
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using ObjectType = Jalvavel.Graphics.ObjectType;
using DeformationState = Jalvavel.Graphics.DeformationState;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;

namespace ElnoRa.Graphics.WorkUnits
{
	public partial class PartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
	{
		#region Methods

		// Protected
		protected override bool LoadGraphicsData()
		{
			// The progress text is set before either stage, so it appears in every mode, including
			// a PartialLastStep call.
			SetProgressBarText(Traduction.TradWord("LoadGraphics"));

			// Preload
			if (mode == ModelingMode.Complete ||
				mode == ModelingMode.PartialFirstStep)
			{
				// RefreshProgressBar is evaluated first. If it returns false, or the object is not
				// a part, the preload stage is skipped, and in Complete mode control still falls
				// through to the last stage.
				if (RefreshProgressBar() &&
					graphics.Type == ObjectType.Part)
				{
					var part = (PartObject) graphics;

					if (part.Entities != null &&
						part.Part != null)
					{
						var p = part.Part;

						// Real mode, or Fast mode with ShowRealProfileSolids set, may use real
						// profile solids. Plain Fast mode only ever picks fast ones.
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
							(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast &&
							 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealProfileSolids))
						{
							if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids)
							{
								// With deformation shown, the order of preference is RealDeformed,
								// FastDeformed, Real, then Fast, and the first non-null set wins.
								// For example, if only RealPartProfileSolids and
								// FastPartProfileSolids exist, the real one is chosen. If all four
								// are null, partGraphics ends null.
								partGraphics = p.RealDeformedPartProfileSolids;

								if (partGraphics == null)
								{
									partGraphics = p.FastDeformedPartProfileSolids;
								}

								if (partGraphics == null)
								{
									partGraphics = p.RealPartProfileSolids;
								}

								if (partGraphics == null)
								{
									partGraphics = p.FastPartProfileSolids;
								}
							}
							else
							{
								// Without ShowDeformedSolids the deformed sets are never
								// considered, even when they exist.
								partGraphics = p.RealPartProfileSolids;

								if (partGraphics == null)
								{
									partGraphics = p.FastPartProfileSolids;
								}
							}
						}
						else
						{
							if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids)
							{
								partGraphics = p.FastDeformedPartProfileSolids;

								if (partGraphics == null)
								{
									partGraphics = p.FastPartProfileSolids;
								}
							}
							else
							{
								partGraphics = p.FastPartProfileSolids;
							}
						}

						// profileType is read whether or not a profile solid was found. It decides
						// which features follow: outlines, inlines and chamfers only for Plate,
						// and breaks and macros only for Beam.
						profileType = p.GetProfileType();

						if (partGraphics != null)
						{
							// ako follows the deformation state of the profile actually loaded,
							// not the ShowDeformedSolids option, so a flat fallback profile makes
							// every later feature load flat. When partGraphics is null, ako keeps whatever
							// value it already had.
							profileDefined = partGraphics.ItemData.Deformation == DeformationState.Deformed;
						}

						// Each feature load is bracketed by a cancellation check. Returning false
						// here keeps the fields assigned so far and leaves the rest as they were
						// before the call.
						if (IsCanceled())
						{
							return false;
						}

						// Outline, inline and chamfer choices key on profileDefined rather than
						// ShowDeformedSolids, so they follow the profile actually picked above.
						// With a deformed profile, the deformed set is preferred and the flat set
						// is the fallback.
						if (profileType == ProfileType.Plate &&
							viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateOutlines)
						{
							if (profileDefined)
							{
								outlineGraphics = p.DeformedOutlineSolids;

								if (outlineGraphics == null)
								{
									outlineGraphics = p.OutlineSolids;
								}
							}
							else
							{
								outlineGraphics = p.OutlineSolids;
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						if (profileType == ProfileType.Plate &&
							viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateInlines)
						{
							if (profileDefined)
							{
								inlineGraphics = p.DeformedInlineSolids;

								if (inlineGraphics == null)
								{
									inlineGraphics = p.InlineSolids;
								}
							}
							else
							{
								inlineGraphics = p.InlineSolids;
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						if (profileType == ProfileType.Plate &&
							viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateChamfers)
						{
							if (profileDefined)
							{
								chamferGraphics = p.DeformedChamferSolids;

								if (chamferGraphics == null)
								{
									chamferGraphics = p.ChamferSolids;
								}
							}
							else
							{
								chamferGraphics = p.ChamferSolids;
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						// Breaks and macros have no deformed or real/fast variants, so a single
						// property is taken as is.
						if (profileType == ProfileType.Beam &&
							viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateBreaks)
						{
							cutGraphics = p.BreakSolids;
						}

						if (IsCanceled())
						{
							return false;
						}

						if (profileType == ProfileType.Beam &&
							viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMacros)
						{
							macroGraphics = p.MacroSolids;
						}

						if (IsCanceled())
						{
							return false;
						}

						// The brep is loaded whatever the profile type or modeling options, as
						// long as this parameter is set.
						if (Param.ComplexPartManagement)
						{
							brepGraphics = p.PartProfileBrep;
						}

						if (IsCanceled())
						{
							return false;
						}

						// PartialFirstStep ends here with success. The later PartialLastStep call
						// depends on the profileDefined value left in the field by this call.
						if (mode == ModelingMode.PartialFirstStep)
						{
							return true;
						}
					}
				}
			}

			// Last
			if (mode == ModelingMode.Complete ||
				mode == ModelingMode.PartialLastStep)
			{
				// The part preconditions are checked again because a PartialLastStep call reaches
				// this stage without passing through the preload stage.
				if (RefreshProgressBar() &&
					graphics.Type == ObjectType.Part)
				{
					var part = (PartObject) graphics;

					if (part.Entities != null &&
						part.Part != null)
					{
						var p = part.Part;

						if (IsCanceled())
						{
							return false;
						}

						// As with every option-gated load in this method, a disabled option leaves
						// the field holding whatever it had before the call. Leadcuts have only a
						// deformed/flat split and no real/fast choice.
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateLeadcuts)
						{
							if (profileDefined)
							{
								leadcutGraphics = p.DeformedLeadcutSolids;

								if (leadcutGraphics == null)
								{
									leadcutGraphics = p.LeadcutSolids;
								}
							}
							else
							{
								leadcutGraphics = p.LeadcutSolids;
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						// Toolpaths have a single set, loaded whatever the deformation state.
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateToolpaths)
						{
							toolpathGraphics = p.ToolpathSolids;
						}

						if (IsCanceled())
						{
							return false;
						}

						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateFolds)
						{
							// Folds are only loaded for a flat profile. With a deformed profile
							// foldGraphics is not assigned here.
							if (!profileDefined)
							{
								foldGraphics = p.FoldSolids;
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						// Scribings, holes, pocketings and markings share one pattern. Real solids
						// are allowed in Real mode, or in Fast mode with that feature's ShowReal
						// flag set. A deformed profile then tries RealDeformed, FastDeformed,
						// Real, then Fast. Example: Fast mode with ShowRealScribingsSolids off,
						// profileDefined true and FastDeformedScribingSolids null yields
						// FastScribingSolids.
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateScribings)
						{
							if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
								(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast &&
								 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids))
							{
								if (profileDefined)
								{
									scribingGraphics = p.RealDeformedScribingSolids;

									if (scribingGraphics == null)
									{
										scribingGraphics = p.FastDeformedScribingSolids;
									}

									if (scribingGraphics == null)
									{
										scribingGraphics = p.RealScribingSolids;
									}

									if (scribingGraphics == null)
									{
										scribingGraphics = p.FastScribingSolids;
									}
								}
								else
								{
									scribingGraphics = p.RealScribingSolids;

									if (scribingGraphics == null)
									{
										scribingGraphics = p.FastScribingSolids;
									}
								}
							}
							else
							{
								// Plain Fast mode never reads the real scribing sets, even if the
								// fast ones are all null.
								if (profileDefined)
								{
									scribingGraphics = p.FastDeformedScribingSolids;

									if (scribingGraphics == null)
									{
										scribingGraphics = p.FastScribingSolids;
									}
								}
								else
								{
									scribingGraphics = p.FastScribingSolids;
								}
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						// Holes follow the same chain as scribings, gated by ShowRealHolesSolids
						// in Fast mode.
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
						{
							if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
								(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast &&
								 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids))
							{
								if (profileDefined)
								{
									holeGraphics = p.RealDeformedHoleSolids;

									if (holeGraphics == null)
									{
										holeGraphics = p.FastDeformedHoleSolids;
									}

									if (holeGraphics == null)
									{
										holeGraphics = p.RealHoleSolids;
									}

									if (holeGraphics == null)
									{
										holeGraphics = p.FastHoleSolids;
									}
								}
								else
								{
									holeGraphics = p.RealHoleSolids;

									if (holeGraphics == null)
									{
										holeGraphics = p.FastHoleSolids;
									}
								}
							}
							else
							{
								if (profileDefined)
								{
									holeGraphics = p.FastDeformedHoleSolids;

									if (holeGraphics == null)
									{
										holeGraphics = p.FastHoleSolids;
									}
								}
								else
								{
									holeGraphics = p.FastHoleSolids;
								}
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						// The pocketings option fills millingGraphics from the milling sets, gated
						// by ShowRealPocketingsSolids in Fast mode.
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivatePocketings)
						{
							if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
								(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast &&
								 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids))
							{
								if (profileDefined)
								{
									millingGraphics = p.RealDeformedMillingSolids;

									if (millingGraphics == null)
									{
										millingGraphics = p.FastDeformedMillingSolids;
									}

									if (millingGraphics == null)
									{
										millingGraphics = p.RealMillingSolids;
									}

									if (millingGraphics == null)
									{
										millingGraphics = p.FastMillingSolids;
									}
								}
								else
								{
									millingGraphics = p.RealMillingSolids;

									if (millingGraphics == null)
									{
										millingGraphics = p.FastMillingSolids;
									}
								}
							}
							else
							{
								if (profileDefined)
								{
									millingGraphics = p.FastDeformedMillingSolids;

									if (millingGraphics == null)
									{
										millingGraphics = p.FastMillingSolids;
									}
								}
								else
								{
									millingGraphics = p.FastMillingSolids;
								}
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						// Markings follow the same chain, gated by ShowRealMarkingsSolids in Fast
						// mode.
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateMarkings)
						{
							if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Real ||
								(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Fast &&
								 viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealMarkingsSolids))
							{
								if (profileDefined)
								{
									markingGraphics = p.RealDeformedMarkingSolids;

									if (markingGraphics == null)
									{
										markingGraphics = p.FastDeformedMarkingSolids;
									}

									if (markingGraphics == null)
									{
										markingGraphics = p.RealMarkingSolids;
									}

									if (markingGraphics == null)
									{
										markingGraphics = p.FastMarkingSolids;
									}
								}
								else
								{
									markingGraphics = p.RealMarkingSolids;

									if (markingGraphics == null)
									{
										markingGraphics = p.FastMarkingSolids;
									}
								}
							}
							else
							{
								if (profileDefined)
								{
									markingGraphics = p.FastDeformedMarkingSolids;

									if (markingGraphics == null)
									{
										markingGraphics = p.FastMarkingSolids;
									}
								}
								else
								{
									markingGraphics = p.FastMarkingSolids;
								}
							}
						}

						if (IsCanceled())
						{
							return false;
						}

						// Hole legends reuse the ActivateHoles flag and ignore SolidsMode and
						// deformation. They load whenever holes are enabled, even if holeGraphics
						// ended null.
						if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ActivateHoles)
						{
							legendGraphics = p.HoleLegends;
						}

						if (IsCanceled())
						{
							return false;
						}

						// This is the only success exit for Complete and PartialLastStep, and it
						// is reached only after every cancellation check has passed.
						return true;
					}
				}
			}

			// Reached in these cases: the object is not a part, Entities or Part is null, or
			// RefreshProgressBar returns false in the last stage. It is also reached in
			// PartialFirstStep when the preload preconditions fail, since that mode never enters
			// the last stage.
			return false;
		}

		#endregion
	}
}
