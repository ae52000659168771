/*
 * Validates and builds the 3D preview solids of a nesting part, in one pass or in two steps chosen
 * by the modeling mode. CheckGraphicsData walks each solid collection, rejects a missing solid or
 * a solid of an unexpected type, and grows the progress bar total by one per accepted item.
 * RunStartPartialModeling creates the contour and its holes, scribings, corner holes and
 * decorations, and RunEndPartialModeling generates holes, scribings, corner holes, decorations,
 * texts and legends for the parts. Every stage returns at the first cancellation, and the mode
 * decides which checks run and which method calls GenerateSolids.
 */
using devDept.Eyeshot.Control;
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using devDept.Eyeshot.Entities;
using devDept.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ElnoRa.Graphics.WorkUnits
{
	public sealed partial class NestingPartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
	{
		#region - Methods -

		#region protected override bool CheckGraphicsData()
		/// <summary>
		/// Returns true only when every collection the current mode checks holds usable data. The
		/// first null solid, wrong solid type, invalid legend or cancellation returns false at
		/// once. Each accepted item adds one to pgbTotal and re-initializes the progress bar, so
		/// the bar's range grows during the check. For example, a contour, three holes and two
		/// scribings raise pgbTotal by six.
		/// </summary>
		protected override bool CheckGraphicsData()
		{
			this.SetProgressBarText(Traduction.TradWord(Constant.IdGenerateGraphics));

			// Full runs this block and then the second one. PartialFirstStep runs only this block,
			// and PartialLastStep only the second. If RefreshProgressBar returns false here, the
			// whole block is skipped.
			if ((this.mode == ModelingMode.Full) || (this.mode == ModelingMode.PartialFirstStep))
			{
				if (this.RefreshProgressBar())
				{
					#region - Contours -
					// A null perimeterCollection skips every first-step check, so holes, scribings, corner holes
					// and decorations are validated only when a contour exists.
					if (this.perimeterCollection != null)
					{
						// The repeated null test on perimeterCollection is redundant after the outer check but
						// keeps the chain self-contained; Solids[0] is the only contour solid
						// inspected.
						if ((this.perimeterCollection == null) || (this.perimeterCollection.Solids == null) || (this.perimeterCollection.Solids.Count == 0) || (this.perimeterCollection.Solids[0] == null) || (this.perimeterCollection.Solids[0].Solid == null))
						{
							return false;
						}

						// The contour solid must be extruded or swept, and any other solid type
						// fails the check.
						if ((!(this.perimeterCollection.Solids[0].Solid is ExtrudedSolid)) && (!(this.perimeterCollection.Solids[0].Solid is SweptSolid)))
						{
							return false;
						}

						// The contour counts as one progress item, added before any of its child
						// collections.
						this.pgbTotal += 1;
						this.InitializeProgressBar(this.pgbTotal);
						if (this.IsCanceled())
						{
							return false;
						}

						#region - Holes -
						if (this.outlinesCollection != null)
						{
							if ((this.outlinesCollection.Solids != null) && (this.outlinesCollection.Solids.Count > 0))
							{
								foreach (SolidData sd in this.outlinesCollection.Solids)
								{
									if (sd.Solid == null)
									{
										return false;
									}

									if (!(sd.Solid is ExtrudedSolid))
									{
										return false;
									}

									this.pgbTotal += 1;
									this.InitializeProgressBar(this.pgbTotal);
									// The result of RefreshProgressBar is not tested inside the
									// loops, so cancellation is polled only once, after each whole
									// collection.
									this.RefreshProgressBar();
								}
							}
						}
						if (this.IsCanceled())
						{
							return false;
						}
						#endregion

						#region - Scribings -
						if (this.inlinesCollection != null)
						{
							if ((this.inlinesCollection.Solids != null) && (this.inlinesCollection.Solids.Count > 0))
							{
								foreach (SolidData sd in this.inlinesCollection.Solids)
								{
									if (sd.Solid == null)
									{
										return false;
									}

									if (!(sd.Solid is ExtrudedSolid))
									{
										return false;
									}

									this.pgbTotal += 1;
									this.InitializeProgressBar(this.pgbTotal);
									this.RefreshProgressBar();
								}
							}
						}
						if (this.IsCanceled())
						{
							return false;
						}
						#endregion

						#region - Corner holes -
						if (this.chamfersCollection != null)
						{
							if ((this.chamfersCollection.Solids != null) && (this.chamfersCollection.Solids.Count > 0))
							{
								foreach (SolidData sd in this.chamfersCollection.Solids)
								{
									if (sd.Solid == null)
									{
										return false;
									}

									// Corner holes accept swept or planar solids, while holes,
									// scribings and exterior decorations in this step must be
									// extruded.
									if ((!(sd.Solid is SweptSolid)) && (!(sd.Solid is PlanarSolid)))
									{
										return false;
									}

									this.pgbTotal += 1;
									this.InitializeProgressBar(this.pgbTotal);
									this.RefreshProgressBar();
								}
							}
						}
						if (this.IsCanceled())
						{
							return false;
						}
						#endregion

						#region - Decorations on exterior -
						if (this.cutsCollection != null)
						{
							if ((this.cutsCollection.Solids != null) && (this.cutsCollection.Solids.Count > 0))
							{
								foreach (SolidData sd in this.cutsCollection.Solids)
								{
									if (sd.Solid == null)
									{
										return false;
									}

									if (!(sd.Solid is ExtrudedSolid))
									{
										return false;
									}

									this.pgbTotal += 1;
									this.InitializeProgressBar(this.pgbTotal);
									this.RefreshProgressBar();
								}
							}
						}
						if (this.IsCanceled())
						{
							return false;
						}
						#endregion

						#region - Decorations on interior -
						if (this.macrosCollection != null)
						{
							if ((this.macrosCollection.Solids != null) && (this.macrosCollection.Solids.Count > 0))
							{
								foreach (SolidData sd in this.macrosCollection.Solids)
								{
									if (sd.Solid == null)
									{
										return false;
									}

									// Interior decorations are the most permissive collection in
									// this step and accept extruded, planar or swept solids.
									if ((!(sd.Solid is ExtrudedSolid)) && (!(sd.Solid is PlanarSolid)) && (!(sd.Solid is SweptSolid)))
									{
										return false;
									}

									this.pgbTotal += 1;
									this.InitializeProgressBar(this.pgbTotal);
									this.RefreshProgressBar();
								}
							}
						}
						if (this.IsCanceled())
						{
							return false;
						}
						#endregion

						// PartialFirstStep ends here with the refresh result, so last-step
						// collections are never checked in that mode. Without a contour,
						// PartialFirstStep skips this return and the second block, and falls
						// through to the final return false.
						if (this.mode == ModelingMode.PartialFirstStep)
						{
							return this.RefreshProgressBar();
						}
					}
					#endregion
				}
			}
			// In Full mode this block also runs when perimeterCollection was null, so a part
			// without a contour can pass on its last-step collections alone.
			if ((this.mode == ModelingMode.Full) || (this.mode == ModelingMode.PartialLastStep))
			{
				if (this.RefreshProgressBar())
				{
					#region - Holes -
					if (this.holesCollection != null)
					{
						if ((this.holesCollection.Solids != null) && (this.holesCollection.Solids.Count > 0))
						{
							foreach (SolidData sd in this.holesCollection.Solids)
							{
								if (sd.Solid == null)
								{
									return false;
								}

								// Real solids are expected when SolidsMode is AllSolids, or when
								// it is PartiallyBasedOnLevelOfDetail with ShowRealHolesSolids
								// set. Otherwise every hole must be a PlanarSolid. For example,
								// under PartiallyBasedOnLevelOfDetail with ShowRealHolesSolids
								// off, a ConeSolid hole makes the check fail.
								if ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.AllSolids) ||
									((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.PartiallyBasedOnLevelOfDetail) &&
									(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids)))
								{
									if ((!(sd.Solid is ExtrudedSolid)) && (!(sd.Solid is ConeSolid)) && (!(sd.Solid is SpringSolid)) && (!(sd.Solid is PlanarSolid)))
									{
										return false;
									}
								}
								else
								{
									if (!(sd.Solid is PlanarSolid))
									{
										return false;
									}
								}

								this.pgbTotal += 1;
								this.InitializeProgressBar(this.pgbTotal);
								this.RefreshProgressBar();
							}
						}
					}
					if (this.IsCanceled())
					{
						return false;
					}
					#endregion

					#region - Scribings -
					if (this.scribingsCollection != null)
					{
						if ((this.scribingsCollection.Solids != null) && (this.scribingsCollection.Solids.Count > 0))
						{
							foreach (SolidData sd in this.scribingsCollection.Solids)
							{
								if (sd.Solid == null)
								{
									return false;
								}

								// Scribings follow the same rule as holes, keyed on
								// ShowRealScribingsSolids. A real scribing must be swept, and
								// otherwise it must be planar.
								if ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.AllSolids) ||
									((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.PartiallyBasedOnLevelOfDetail) &&
									(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealScribingsSolids)))
								{
									if (!(sd.Solid is SweptSolid))
									{
										return false;
									}
								}
								else
								{
									if (!(sd.Solid is PlanarSolid))
									{
										return false;
									}
								}

								this.pgbTotal += 1;
								this.InitializeProgressBar(this.pgbTotal);
								this.RefreshProgressBar();
							}
						}
					}
					if (this.IsCanceled())
					{
						return false;
					}
					#endregion

					#region - Pocketings -
					if (this.millingsCollection != null)
					{
						if ((this.millingsCollection.Solids != null) && (this.millingsCollection.Solids.Count > 0))
						{
							foreach (SolidData sd in this.millingsCollection.Solids)
							{
								if (sd.Solid == null)
								{
									return false;
								}

								// Pocketings follow the same rule, keyed on
								// ShowRealPocketingsSolids. A real pocketing must be extruded, and
								// otherwise it must be planar.
								if ((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.AllSolids) ||
									((this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.PartiallyBasedOnLevelOfDetail) &&
									(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealPocketingsSolids)))
								{
									if (!(sd.Solid is ExtrudedSolid))
									{
										return false;
									}
								}
								else
								{
									if (!(sd.Solid is PlanarSolid))
									{
										return false;
									}
								}

								this.pgbTotal += 1;
								this.InitializeProgressBar(this.pgbTotal);
								this.RefreshProgressBar();
							}
						}
					}
					if (this.IsCanceled())
					{
						return false;
					}
					#endregion

					#region - Decorations on exterior -
					// Last-step decorations are checked only for ProfileType.Third; for other
					// profiles leadcutCollection is ignored and no cancel check is made here.
					if (this.profileType == ProfileType.Third)
					{
						if (this.leadcutCollection != null)
						{
							if ((this.leadcutCollection.Solids != null) && (this.leadcutCollection.Solids.Count > 0))
							{
								foreach (SolidData sd in this.leadcutCollection.Solids)
								{
									if (sd.Solid == null)
									{
										return false;
									}

									if (!(sd.Solid is PlanarSolid))
									{
										return false;
									}

									this.pgbTotal += 1;
									this.InitializeProgressBar(this.pgbTotal);
									this.RefreshProgressBar();
								}
							}
						}
						if (this.IsCanceled())
						{
							return false;
						}
					}
					#endregion

					#region - Decorations on interior -
					// Interior decorations are gated on ProfileType.Third in the same way as the
					// exterior ones, including the cancel check.
					if (this.profileType == ProfileType.Third)
					{
						if (this.toolpathCollection != null)
						{
							if ((this.toolpathCollection.Solids != null) && (this.toolpathCollection.Solids.Count > 0))
							{
								foreach (SolidData sd in this.toolpathCollection.Solids)
								{
									if (sd.Solid == null)
									{
										return false;
									}

									if (!(sd.Solid is PlanarSolid))
									{
										return false;
									}

									this.pgbTotal += 1;
									this.InitializeProgressBar(this.pgbTotal);
									this.RefreshProgressBar();
								}
							}
						}
						if (this.IsCanceled())
						{
							return false;
						}
					}
					#endregion

					#region - Texts on exterior -
					if (this.markingCollection != null)
					{
						if ((this.markingCollection.Solids != null) && (this.markingCollection.Solids.Count > 0))
						{
							foreach (SolidData sd in this.markingCollection.Solids)
							{
								if (sd.Solid == null)
								{
									return false;
								}

								// Exterior texts must be TextSolid, while interior texts below
								// accept only PlanarSolid.
								if (!(sd.Solid is TextSolid))
								{
									return false;
								}

								this.pgbTotal += 1;
								this.InitializeProgressBar(this.pgbTotal);
								this.RefreshProgressBar();
							}
						}
					}
					if (this.IsCanceled())
					{
						return false;
					}
					#endregion

					#region - Texts on interior -
					if (this.foldCollection != null)
					{
						if ((this.foldCollection.Solids != null) && (this.foldCollection.Solids.Count > 0))
						{
							foreach (SolidData sd in this.foldCollection.Solids)
							{
								if (sd.Solid == null)
								{
									return false;
								}

								if (!(sd.Solid is PlanarSolid))
								{
									return false;
								}

								this.pgbTotal += 1;
								this.InitializeProgressBar(this.pgbTotal);
								this.RefreshProgressBar();
							}
						}
					}
					if (this.IsCanceled())
					{
						return false;
					}
					#endregion

					#region - Legends on exterior -
					// Legends are checked by data rather than by solid type. Each legend still
					// counts as one progress item.
					if (this.legendsCollection != null)
					{
						if ((this.legendsCollection.Legends != null) && (this.legendsCollection.Legends.Count > 0))
						{
							foreach (LegendData ld in this.legendsCollection.Legends)
							{
								// A legend with a null or empty label fails the whole check.
								if (string.IsNullOrEmpty(ld.Label))
								{
									return false;
								}

								// System.Drawing.Color equality also compares the colour's state
								// and name, so only an unset Color matches Color.Empty. A fully
								// transparent colour built from ARGB values still passes.
								if (ld.Color == Color.Empty)
								{
									return false;
								}

								this.pgbTotal += 1;
								this.InitializeProgressBar(this.pgbTotal);
								this.RefreshProgressBar();
							}
						}
					}
					if (this.IsCanceled())
					{
						return false;
					}
					#endregion

					// This line is reached in Full and PartialLastStep once every last-step check
					// has passed. The method then returns the result of the final progress
					// refresh.
					return this.RefreshProgressBar();
				}
			}

			// This line is reached when a block's opening refresh fails or when the mode is none
			// of the three handled values. It is also reached in PartialFirstStep when there is no
			// contour.
			return false;
		}
		#endregion

		#region protected override void RunStartPartialModeling()
		/// <summary>
		/// Builds the first-step geometry in a fixed order and returns at the first cancellation.
		/// Nothing happens when the opening refresh fails or viewport is null.
		/// </summary>
		protected override void RunStartPartialModeling()
		{
			this.SetProgressBarText(Traduction.TradWord(Constant.IdStartPartialModeling));
			if (this.RefreshProgressBar())
			{
				if (this.viewport != null)
				{
					// CreateContour runs before CreateContourSolid, and both run before the
					// features placed on the contour.
					this.CreateContour();
					if (this.IsCanceled())
					{
						return;
					}

					this.CreateContourSolid();
					if (this.IsCanceled())
					{
						return;
					}

					this.CreateHoles();
					if (this.IsCanceled())
					{
						return;
					}

					this.CreateScribings();
					if (this.IsCanceled())
					{
						return;
					}

					this.CreateCornerHoles();
					if (this.IsCanceled())
					{
						return;
					}

					this.CreateDecorationsExterior();
					if (this.IsCanceled())
					{
						return;
					}

					this.CreateDecorationsInterior();
					if (this.IsCanceled())
					{
						return;
					}

					// Only PartialFirstStep generates solids here. In Full mode, solids are
					// generated once, at the end of RunEndPartialModeling.
					if (this.Mode == ModelingMode.PartialFirstStep)
					{
						this.GenerateSolids();
						if (this.IsCanceled())
						{
							return;
						}
					}
				}
			}
		}
		#endregion

		#region protected override void RunEndPartialModeling()
		/// <summary>
		/// Generates the remaining features in a fixed order and polls for cancellation after each
		/// step. Nothing happens when the opening refresh fails, viewport is null or there are no
		/// parts.
		/// </summary>
		protected override void RunEndPartialModeling()
		{
			if (this.RefreshProgressBar())
			{
				if (this.viewport != null)
				{
					#region Pour la fin de la génération partielle
					// Nothing is generated when parts is null or empty, even in Full mode.
					if ((this.parts != null) && (this.parts.Count > 0))
					{
						if (this.Mode == ModelingMode.PartialLastStep)
						{
							// In PartialLastStep only, EndPartialModelingMainStep is invoked
							// through multiThreading before any Generate call runs.
							this.multiThreading.InvokeMethod(new MethodInvoker(this.EndPartialModelingMainStep));
						}

						// The Generate calls run in this order: holes, scribings, corner holes,
						// exterior and interior decorations, exterior and interior texts, then
						// legends.
						this.GenerateHoles();
						if (this.IsCanceled())
						{
							return;
						}

						this.GenerateScribings();
						if (this.IsCanceled())
						{
							return;
						}

						this.GenerateCornerHoles();
						if (this.IsCanceled())
						{
							return;
						}

						this.GenerateDecorationsExterior();
						if (this.IsCanceled())
						{
							return;
						}

						this.GenerateDecorationsInterior();
						if (this.IsCanceled())
						{
							return;
						}

						this.GenerateTextsExterior();
						if (this.IsCanceled())
						{
							return;
						}

						this.GenerateTextsInterior();
						if (this.IsCanceled())
						{
							return;
						}

						this.GenerateLegendsExterior();
						if (this.IsCanceled())
						{
							return;
						}

						// Solids are generated here in Full and PartialLastStep. In any other mode
						// this method generates the features but no solids.
						if ((this.Mode == ModelingMode.Full) || (this.Mode == ModelingMode.PartialLastStep))
						{
							this.GenerateSolids();
							if (this.IsCanceled())
							{
								return;
							}
						}
					}
					#endregion
				}
			}
		}
		#endregion
		#endregion
	}
}
