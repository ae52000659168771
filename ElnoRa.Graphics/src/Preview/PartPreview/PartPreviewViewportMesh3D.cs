/*
 * Drives a part preview viewport. UpdateViewport pulls the mesh and profile data out of a part
 * graphics object, restarts the modeler and hands the object to a PartPreviewWorkUnitMesh3D, which
 * runs asynchronously or synchronously according to the Eyeshot options. When the work unit
 * completes or is cancelled, ReadWorkUnit copies its entity groups into the "00_Contour" layer in
 * a fixed order and checks isAborting between groups, then fills the legend, refreshes the view
 * and sets the warning toolbar button. Part errors, work-unit failures and caught exceptions are
 * stored in the exception field rather than thrown. The partial-view preview option decides how
 * SetGraphics triggers updates and whether a full view is requested.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Base;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.ComponentModel;
using System.Drawing;

namespace ElnoRa.Graphics.Preview.PartPreview
{

	[DesignTimeVisible(false)]
	public sealed class PartPreviewViewportMesh3D : ViewportMesh3D
	{
		/// <summary>
		/// The cast throws if workUnit holds another type and yields null when workUnit is null;
		/// BuildWorkUnit only ever assigns a PartPreviewWorkUnitMesh3D.
		/// </summary>
		public PartPreviewWorkUnitMesh3D WorkUnit => (PartPreviewWorkUnitMesh3D)this.workUnit;

		public PartPreviewViewportMesh3D(GraphicManager manager, string name = "") : base(manager, name)
		{

		}

		protected override void SetTimer()
		{
			// The base settings run first, so in asynchronous mode the waiting time and timer flag
			// set below are the values left in place.
			base.SetTimer();
			if (this.manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
			{
				this.timer.WaitingTime = 100;
				this.useTimer = true;

			}
		}

		protected override void SetLayersSettings()
		{
			base.SetLayersSettings();
			// Guarantees a "Default" layer exists, created in gray if absent.
			bool flag = !base.Layers.Contains("Default");
			if (flag)
			{
				base.Layers.Add("Default", Color.Gray);
			}
			// "00_Contour" is removed only when it sits at index 0 and at least one other layer
			// exists. For example, [00_Contour, Default] becomes [Default], while a "00_Contour"
			// at any other index is kept.
			bool flag2 = base.Layers.Count >= 2;
			if (flag2)
			{
				bool flag3 = base.Layers.Contains("00_Contour");
				if (flag3)
				{
					bool flag4 = base.Layers.IndexOf(base.Layers["00_Contour"]) == 0;
					if (flag4)
					{
						base.Layers.RemoveAt(0);
					}
				}
			}
		}

		protected override System.Collections.Generic.List<ToolBarButton> GetToolbarButtons(int vptIndex)
		{
			System.Collections.Generic.List<ToolBarButton> toolbarButtons = base.GetToolbarButtons(vptIndex);
			bool flag = toolbarButtons != null;
			if (flag)
			{
				// The name "toolbarButtonWorkUnitIndicator" must match the lookup in ReadWorkUnit,
				// which toggles this button's visibility. It is inserted first so it leads the
				// toolbar, and a null base list is returned unchanged.
				ToolBarButton item = new ToolBarButton(Properties.Resources.Warning_32.ToBitmap(), "toolbarButtonWorkUnitIndicator", Traduction.TradWord("AVERTISSEMENT"), ToolBarButton.styleType.ToggleButton, false, true);
				toolbarButtons.Insert(0, item);
			}
			return toolbarButtons;
		}



		protected internal override void WriteDump()
		{
			// The viewport dump is written only in technical debug mode; otherwise the method does
			// nothing.
			bool isModeDebugTech = Variables.IsModeDebugTech;
			if (isModeDebugTech)
			{
				GraphicWriter gw = new GraphicWriter("_PART_PREVIEW");
				gw.SaveViewport(this);
			}
		}

		public override void SetGraphics(GraphicsObject graphics, bool update = true)
		{
			this.graphics = graphics;
			bool flag = update;
			if (flag)
			{
				// With partial view on, fullUpdate is passed as false, which makes UpdateViewport
				// set GetFullView to false. With it off, UpdateViewport forces GetFullView to true
				// anyway.
				bool usePartialView = this.manager.Options.PreviewOptions.PartPreviewUsePartialView;
				if (usePartialView)
				{
					this.UpdateViewport(false, false);
				}
				else
				{
					this.UpdateViewport(false, true);
				}
			}
		}

		public override void UpdateViewport(bool force = false, bool fullUpdate = true)
		{
			PartGraphics partGraphics = null;
			MeshData meshData = null;
			GraphicsData partProfileBrep = null;
			try
			{
				// Any modeling still in progress is aborted before a new run is started.
				bool isModeling = this.IsModeling;
				if (isModeling)
				{
					this.AbortModeler();
				}
				this.StartModeler();
				// Data is extracted only for a Part-type object with non-null Entities and Part.
				// In every other case partGraphics, meshData and partProfileBrep stay null.
				bool flag = base.graphics != null;
				if (flag)
				{
					bool flag2 = base.graphics.Type == ObjectType.Part;
					if (flag2)
					{
						PartObject partObject = (PartObject)base.graphics;
						bool flag3 = partObject.Entities != null;
						if (flag3)
						{
							bool flag4 = partObject.Part != null;
							if (flag4)
							{
								partGraphics = partObject.Part;
								meshData = partGraphics.Mesh;
								partProfileBrep = partGraphics.PartProfileBrep;
							}
						}
					}
				}
				// An abort raised after StartModeler resets the modeler and returns without
				// setting any exception.
				bool isAborting = this.isAborting;
				if (isAborting)
				{
					this.ResetModeler();
					return;
				}
				bool flag5 = this.workUnit != null;
				if (flag5)
				{
					// Modeling needs a mesh, or a profile Brep when ComplexPartManagement is on.
					// Otherwise the viewport is cleared and the modeler ended.
					bool flag6 = meshData != null || (Param.ComplexPartManagement && partProfileBrep != null);
					if (flag6)
					{
						this.RunModeler();
						bool usePartialView = this.manager.Options.PreviewOptions.PartPreviewUsePartialView;
						if (!usePartialView)
						{
							this.WorkUnit.GetFullView = true;
						}
						else
						{
							// GetFullView is true only for a full, non-forced update.
							// fullUpdate=true with force=false gives true, force=true gives false,
							// and fullUpdate=false gives false.
							this.WorkUnit.GetFullView = (fullUpdate && !force);
						}
						bool isAsynchronous = this.manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous;
						if (isAsynchronous)
						{
							// A false result means no work was started, so the run is marked
							// Completed and ended here. On true the modeler is left running.
							bool flag7 = this.workUnit.WorkAsync(base.graphics, force);
							if (!flag7)
							{
								this.status = ModelerStatus.Completed;
								this.EndModeler();
							}
						}
						else
						{
							bool flag8 = this.workUnit.WorkSync(base.graphics, force);
							if (!flag8)
							{
								this.status = ModelerStatus.Completed;
								this.EndModeler();
							}
						}
					}
					else
					{
						this.ClearViewport(false);
						this.status = ModelerStatus.Completed;
						this.EndModeler();
					}
					// Error precedence is the part's ErrorType, then its Error object, then a
					// non-Part graphics type, then a missing part. For example, null graphics
					// leaves partGraphics null and falls through to EmptyPart. The exception is
					// set even when work was started.
					bool flag10 = partGraphics != null && partGraphics.ErrorType != Jalvavel.Graphics.EntityErrorType.None;
					if (flag10)
					{
						this.exception = new GraphicException(partGraphics.ErrorType, "");
					}
					else
					{
						bool flag11 = partGraphics != null && partGraphics.Error != null;
						if (flag11)
						{
							this.exception = new GraphicException(partGraphics.Error.ErrorType, partGraphics.Error.Details);
						}
						else
						{
							bool flag13 = base.graphics != null && base.graphics.Type != ObjectType.Part;
							if (flag13)
							{
								this.exception = new GraphicException(Jalvavel.Graphics.EntityErrorType.InvalidType, "");
							}
							else
							{
								bool flag14 = partGraphics == null;
								if (flag14)
								{
									this.exception = new GraphicException(Jalvavel.Graphics.EntityErrorType.EmptyPart, "");
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is recorded as UnknowError, and the viewport is cleared and the
				// modeler ended so it is not left running.
				this.exception = new GraphicException(Jalvavel.Graphics.EntityErrorType.UnknowError, ex, "");
				this.ClearViewport(false);
				this.status = ModelerStatus.Completed;
				this.EndModeler();
			}
		}

		protected override void WorkUnitCompleted()
		{
			// The work unit's entities are added before the base completion handling runs.
			this.ReadWorkUnit();
			base.WorkUnitCompleted();
		}

		protected override void WorkUnitFailed()
		{
			try
			{
				// Only a non-null work-unit exception replaces the stored one. Errors while
				// reading it are swallowed so base.WorkUnitFailed is always reached.
				bool flag = this.WorkUnit != null && this.WorkUnit.Exception != null;
				if (flag)
				{
					this.exception = this.WorkUnit.Exception;
				}
			}
			catch
			{
			}
			base.WorkUnitFailed();
		}

		protected override void WorkUnitCancelled()
		{
			// Whatever the work unit produced is still read in. ModelingCancelled then overwrites
			// any exception ReadWorkUnit may have set.
			this.ReadWorkUnit();
			this.exception = new GraphicException(EntityErrorType.ModelingCancelled, "");
			base.WorkUnitCancelled();
		}

		protected override void BuildWorkUnit()
		{
			this.workUnit = new PartPreviewWorkUnitMesh3D(this);
		}

		protected override void ReadWorkUnit()
		{
			try
			{
				bool flag = this.WorkUnit != null;
				if (flag)
				{
					// Parts are added only in Full or PartialFirstStep mode. All other groups are
					// added only in Full or PartialLastStep mode, so a partial run splits them
					// across two steps.
					bool flag2 = this.WorkUnit.Mode == ModelingMode.Full || this.WorkUnit.Mode == ModelingMode.PartialFirstStep;
					if (flag2)
					{
						bool flag3 = this.WorkUnit.Parts != null && this.WorkUnit.Parts.Count > 0;
						if (flag3)
						{
							base.Entities.AddRange(this.WorkUnit.Parts, "00_Contour");
						}
					}
					// After each group isAborting is checked. An abort resets the modeler and
					// skips the remaining groups, the legend, the completion call and the refresh.
					bool flag4 = this.isAborting;
					if (flag4)
					{
						this.ResetModeler();
					}
					else
					{
						bool flag5 = this.WorkUnit.Mode == ModelingMode.Full || this.WorkUnit.Mode == ModelingMode.PartialLastStep;
						if (flag5)
						{
							bool flag6 = this.WorkUnit.Macros != null && this.WorkUnit.Macros.Count > 0;
							if (flag6)
							{
								foreach (Entity item in this.WorkUnit.Macros)
								{
									base.Entities.Add(item, "00_Contour");
								}
							}
							bool flag7 = this.isAborting;
							if (flag7)
							{
								this.ResetModeler();
							}
							else
							{
								bool flag8 = this.WorkUnit.Scribings != null && this.WorkUnit.Scribings.Count > 0;
								if (flag8)
								{
									foreach (Entity item2 in this.WorkUnit.Scribings)
									{
										base.Entities.Add(item2, "00_Contour");
									}
								}
								bool flag9 = this.isAborting;
								if (flag9)
								{
									this.ResetModeler();
								}
								else
								{
									bool flag10 = this.WorkUnit.Holes != null && this.WorkUnit.Holes.Count > 0;
									if (flag10)
									{
										foreach (Entity item3 in this.WorkUnit.Holes)
										{
											base.Entities.Add(item3, "00_Contour");
										}
									}
									bool flag11 = this.isAborting;
									if (flag11)
									{
										this.ResetModeler();
									}
									else
									{
										bool flag12 = this.WorkUnit.Millings != null && this.WorkUnit.Millings.Count > 0;
										if (flag12)
										{
											foreach (Entity item4 in this.WorkUnit.Millings)
											{
												base.Entities.Add(item4, "00_Contour");
											}
										}
										bool flag13 = this.isAborting;
										if (flag13)
										{
											this.ResetModeler();
										}
										else
										{
											bool flag14 = this.WorkUnit.Leadcuts != null && this.WorkUnit.Leadcuts.Count > 0;
											if (flag14)
											{
												foreach (Entity item5 in this.WorkUnit.Leadcuts)
												{
													base.Entities.Add(item5, "00_Contour");
												}
											}
											bool flag15 = this.isAborting;
											if (flag15)
											{
												this.ResetModeler();
											}
											else
											{
												bool flag16 = this.WorkUnit.Toolpaths != null && this.WorkUnit.Toolpaths.Count > 0;
												if (flag16)
												{
													foreach (Entity item6 in this.WorkUnit.Toolpaths)
													{
														base.Entities.Add(item6, "00_Contour");
													}
												}
												bool flag17 = this.isAborting;
												if (flag17)
												{
													this.ResetModeler();
												}
												else
												{
													bool flag18 = this.WorkUnit.Markings != null && this.WorkUnit.Markings.Count > 0;
													if (flag18)
													{
														foreach (Entity item7 in this.WorkUnit.Markings)
														{
															base.Entities.Add(item7, "00_Contour");
														}
													}
													bool flag19 = this.isAborting;
													if (flag19)
													{
														this.ResetModeler();
													}
													else
													{
														bool flag20 = this.WorkUnit.Folds != null && this.WorkUnit.Folds.Count > 0;
														if (flag20)
														{
															foreach (Entity item8 in this.WorkUnit.Folds)
															{
																base.Entities.Add(item8, "00_Contour");
															}
														}
														bool flag21 = this.isAborting;
														if (flag21)
														{
															this.ResetModeler();
														}
														else
														{
															// A non-null HoleLegends always replaces the legend
															// list, so an empty one clears it. A null
															// HoleLegends leaves the previous legend in place.
															bool flag22 = this.WorkUnit.HoleLegends != null;
															if (flag22)
															{
																this.legend.Items = new System.Collections.Generic.List<GraphicLegendItem>();
																bool flag23 = this.WorkUnit.HoleLegends.Count > 0;
																if (flag23)
																{
																	foreach (GraphicLegendItem item9 in this.WorkUnit.HoleLegends)
																	{
																		this.legend.Items.Add(item9);
																	}
																}
															}
															bool flag24 = this.isAborting;
															if (flag24)
															{
																this.ResetModeler();
															}
															else
															{
																// Completion is signalled before the viewport is
																// refreshed.
																this.OnModelerCompleted();
																this.RefreshViewport(true);
																// The indicator's visibility is updated only when
																// the partial-view option is on, and it is shown
																// exactly when the work unit reports PartialView.
																// With the option off, the button is left untouched
																// here.
																bool flag25 = this.manager.Options.PreviewOptions.PartPreviewUsePartialView;
																if (flag25)
																{
																	bool flag26 = base.ActiveViewport != null;
																	if (flag26)
																	{
																		foreach (ToolBarButton toolBarButton in base.ActiveViewport.ToolBar.Buttons)
																		{
																			bool flag27 = toolBarButton.Name == "toolbarButtonWorkUnitIndicator";
																			if (flag27)
																			{
																				toolBarButton.Visible = this.WorkUnit.PartialView;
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
			catch (Exception ex)
			{
				// Exceptions are recorded as UnknowError and not rethrown. The modeler status is
				// not changed here.
				this.exception = new GraphicException(Jalvavel.Graphics.EntityErrorType.UnknowError, ex, "");
			}
		}


	}
}
