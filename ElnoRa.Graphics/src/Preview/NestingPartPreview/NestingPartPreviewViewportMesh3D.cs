/* OriginalPath="ElnoRa.Graphics/Viewports/Previews/NestingPartPreviewViewportMesh3D.cs" */
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ElnoRa.Graphics.Properties;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Preview.NestingPartPreview
{
	[DesignTimeVisible(false)]
	public sealed class NestingPartPreviewViewportMesh3D : ViewportMesh3D
	{
		/// <summary>
		/// The base workUnit field is cast to the type that BuildWorkUnit creates, which gives
		/// access to the preview-specific results such as Parts, Holes and GetFullView.
		/// </summary>
		public NestingPartPreviewWorkUnitMesh3D WorkUnit => (NestingPartPreviewWorkUnitMesh3D)workUnit;

		public NestingPartPreviewViewportMesh3D(GraphicManager manager, string name = "")
			: base(manager, name)
		{
		}

		protected override void SetTimer()
		{
			base.SetTimer();

			// Only in asynchronous mode does this override change the timer set up by the base: it
			// sets a 100.0 wait time and turns the timer on. Otherwise the base settings stand.
			if (manager.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous)
			{
				timer.WaitingTime = 100.0;
				useTimer = true;
			}
		}

		protected override void SetLayersSettings()
		{
			// chama base (ViewportMesh3D)
			base.SetLayersSettings();

			// The gray layer is added only when it is missing, so calling this again does not add
			// a second copy.
			if ((Layers.Contains(global::eu.bst(32332)) ? 1 : 0) == 0)
			{
				Layers.Add(global::eu.bst(32332), System.Drawing.Color.Gray);
			}

			// This runs after the add and removes whatever layer is at index 0 at that point.
			Layers.RemoveAt(index: 0);
		}

		protected override List<ToolBarButton> GetToolbarButtons(int vptIndex)
		{
			List<ToolBarButton> toolbarButtons = base.GetToolbarButtons(vptIndex);

			// When the base returns null, the null is passed through unchanged and no button is
			// added.
			if (!(toolbarButtons == null))
			{
				ToolBarButton toolBarButton = new ToolBarButton(Resources.Warning_32.ToBitmap(), global::eu.bst(32659), Traduction.TradWord(global::eu.bst(32641)), ToolBarButton.styleType.ToggleButton, false, true);
				// Inserting at index 0 puts the warning toggle first on the toolbar.
				toolbarButtons.Insert(0, toolBarButton);
			}

			return toolbarButtons;
		}

		public override void SetGraphics(GraphicsObject graphics, bool update = true)
		{
			this.graphics = graphics;

			// With the partial-view option on, the first update asks for a partial view. For
			// example, UpdateViewport receives fullUpdate false, so GetFullView becomes false.
			if (update)
			{
				if (manager.Options.PreviewOptions.PartPreviewUsePartialView)
				{
					UpdateViewport(force: false, fullUpdate: false);
					return;
				}

				UpdateViewport(force: false, fullUpdate: true);
			}
		}

		public override void UpdateViewport(bool force = false, bool fullUpdate = true)
		{
			NestingPartGraphics part = null;
			MeshData mesh = null;
			global::Jalvavel.Graphics.GraphicsData.GraphicsData brep = null;

			try
			{
				if (IsModeling)
				{
					// aborta o que estiver rodando
					AbortModeler();
				}

				StartModeler();

				// carrega mesh/brep do objeto atual (se existir)
				if (graphics != null && graphics.Type == ObjectType.NestingPart)
				{
					NestingPartObject nestingPartObject = (NestingPartObject)graphics;
					if (((GraphicsObject)nestingPartObject).Entities != null)
					{
						if (nestingPartObject.Part != null)
						{
							part = nestingPartObject.Part;
							mesh = part.Mesh;
							brep = part.PartProfileBrep;
						}
					}
				}

				if (isAborting)
				{
					ResetModeler();
				}
				else if (workUnit != null)
				{
					// Modeling runs when the part has a mesh, or when complex part management is
					// on and a profile brep exists. Otherwise the viewport is cleared and the run
					// is closed at once.
					if (mesh != null || (Param.ComplexPartManagement && brep != null))
					{
						RunModeler();

						// decide o modo da view
						if (!manager.Options.PreviewOptions.PartPreviewUsePartialView)
						{
							// With the partial-view option off, the work unit always builds the
							// full view, whatever fullUpdate and force are.
							WorkUnit.GetFullView = true;
						}
						else
						{
							// A full view is built only for an unforced full update. For example,
							// fullUpdate true with force true gives false, and fullUpdate false
							// gives false whatever force is.
							WorkUnit.GetFullView = fullUpdate && !force;
						}

						// When WorkAsync returns false, the run is marked completed and ended
						// here. When it returns true, EndModeler is not called in this method.
						if (!workUnit.WorkAsync(graphics, force))
						{
							status = ModelerStatus.Completed;
							EndModeler();
						}
					}
					else
					{
						ClearViewport(false);
						status = ModelerStatus.Completed;
						EndModeler();
					}

					// checagens pós-processamento + promoção para exception
					if (part != null && ((EntityGraphics)part).ErrorType != EntityErrorType.None)
					{
						exception = new GraphicException(((EntityGraphics)part).ErrorType);
					}
					else if (part != null && ((PartGraphics)part).Error != null)
					{
						exception = new GraphicException(((PartGraphics)part).Error.ErrorType, ((PartGraphics)part).Error.Details);
					}
					else if (graphics != null && graphics.Type != ObjectType.NestingPart)
					{
						exception = new GraphicException(EntityErrorType.InvalidGraphics);
					}
					else if (part == null)
					{
						exception = new GraphicException(EntityErrorType.GraphicNull);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is wrapped as Unknown. The viewport is cleared, the status is set
				// to Completed and the modeler is ended, so the run does not stay open.
				exception = new GraphicException(EntityErrorType.Unknown, ex);
				ClearViewport(false);
				status = ModelerStatus.Completed;
				EndModeler();
			}
		}


		protected override void WorkUnitCompleted()
		{
			// The work unit's results are read into Entities before the base completion handling
			// runs.
			ReadWorkUnit();
			base.WorkUnitCompleted();
		}

		protected override void WorkUnitFailed()
		{
			// Any error while reading the work unit's exception is swallowed, so
			// base.WorkUnitFailed is always reached.
			try
			{
				if (WorkUnit != null && WorkUnit.Exception != null)
				{
					exception = WorkUnit.Exception;
				}
			}
			catch
			{
			}

			base.WorkUnitFailed();
		}


		protected override void WorkUnitCancelled()
		{
			// Whatever results the work unit produced are still read before the cancellation
			// exception is recorded.
			ReadWorkUnit();

			exception = new GraphicException(EntityErrorType.ModelingCancelled);
			base.WorkUnitCancelled();
		}

		protected override void BuildWorkUnit()
		{
			workUnit = new NestingPartPreviewWorkUnitMesh3D(this);
		}

		/// <summary>
		/// Results are added according to the work unit's mode. Parts and brep are added in Full or
		/// PartialFirstStep. Scribings, holes, millings, leadcuts, toolpaths, markings, folds and
		/// hole legends are added in Full or PartialLastStep. All entities go under the same layer
		/// name. After each group a pending abort resets the modeler and returns, skipping
		/// OnModelerCompleted and the refresh.
		/// </summary>
		protected override void ReadWorkUnit()
		{
			try
			{
				if (WorkUnit == null)
				{
					return;
				}

				if (WorkUnit.Mode == ModelingMode.Full || WorkUnit.Mode == ModelingMode.PartialFirstStep)
				{
					List<Mesh> parts = WorkUnit.Parts;
					if (parts != null && parts.Count > 0)
					{
						base.Entities.AddRange(WorkUnit.Parts, global::eu.bst(32754));
					}
				}

				if (isAborting)
				{
					ResetModeler();
					return;
				}

				if (WorkUnit.Mode == ModelingMode.Full || WorkUnit.Mode == ModelingMode.PartialFirstStep)
				{
					if (WorkUnit.Brep != null)
					{
						base.Entities.Add((Entity)WorkUnit.Brep, global::eu.bst(32754));
					}
				}

				if (isAborting)
				{
					ResetModeler();
					return;
				}

				if (WorkUnit.Mode == ModelingMode.Full || WorkUnit.Mode == ModelingMode.PartialLastStep)
				{
					if (WorkUnit.Scribings != null && WorkUnit.Scribings.Count > 0)
					{
						foreach (Entity scribing in WorkUnit.Scribings)
						{
							base.Entities.Add(scribing, global::eu.bst(32754));
						}
					}

					if (isAborting)
					{
						ResetModeler();
						return;
					}

					if (WorkUnit.Holes != null && WorkUnit.Holes.Count > 0)
					{
						foreach (Entity hole in WorkUnit.Holes)
						{
							base.Entities.Add(hole, global::eu.bst(32754));
						}
					}

					if (isAborting)
					{
						ResetModeler();
						return;
					}

					if (WorkUnit.Millings != null && WorkUnit.Millings.Count > 0)
					{
						foreach (Entity milling in WorkUnit.Millings)
						{
							base.Entities.Add(milling, global::eu.bst(32754));
						}
					}

					if (isAborting)
					{
						ResetModeler();
						return;
					}

					if (WorkUnit.Leadcuts != null && WorkUnit.Leadcuts.Count > 0)
					{
						foreach (Entity leadcut in WorkUnit.Leadcuts)
						{
							base.Entities.Add(leadcut, global::eu.bst(32754));
						}
					}

					if (isAborting)
					{
						ResetModeler();
						return;
					}

					if (WorkUnit.Toolpaths != null && WorkUnit.Toolpaths.Count > 0)
					{
						foreach (Entity toolpath in WorkUnit.Toolpaths)
						{
							base.Entities.Add(toolpath, global::eu.bst(32754));
						}
					}

					if (isAborting)
					{
						ResetModeler();
						return;
					}

					if (WorkUnit.Markings != null && WorkUnit.Markings.Count > 0)
					{
						foreach (Entity marking in WorkUnit.Markings)
						{
							base.Entities.Add(marking, global::eu.bst(32754));
						}
					}

					if (isAborting)
					{
						ResetModeler();
						return;
					}

					if (WorkUnit.Folds != null && WorkUnit.Folds.Count > 0)
					{
						foreach (Entity fold in WorkUnit.Folds)
						{
							base.Entities.Add(fold, global::eu.bst(32754));
						}
					}

					if (isAborting)
					{
						ResetModeler();
						return;
					}

					// se o work-unit trouxe itens, substitui a legenda
					if (WorkUnit.HoleLegends != null && WorkUnit.HoleLegends.Count > 0)
					{
						// The legend is replaced only when the work unit supplies hole legend
						// items. Otherwise the existing legend items are kept.
						legend.Items = new List<GraphicLegendItem>();
						foreach (GraphicLegendItem holeLegend in WorkUnit.HoleLegends)
						{
							legend.Items.Add(holeLegend);
						}
					}

					if (isAborting)
					{
						ResetModeler();
						return;
					}
				}

				OnModelerCompleted();
				RefreshViewport(true);

				// Only with the partial-view option on and an active viewport, the toolbar button
				// with the matching name is shown or hidden to follow WorkUnit.PartialView.
				if (manager.Options.PreviewOptions.PartPreviewUsePartialView && ActiveViewport != null)
				{
					foreach (ToolBarButton button in ActiveViewport.ToolBar.Buttons)
					{
						if (button.Name == eu.bst(32762))
						{
							button.Visible = WorkUnit.PartialView;
						}
					}
				}
			}
			catch (Exception exc)
			{
				// A failure while reading is recorded as ReadWorkUnitError. No reset or refresh
				// follows here, so entities added before the failure remain.
				exception = new GraphicException(EntityErrorType.ReadWorkUnitError, exc);
			}
		}
	}
}
