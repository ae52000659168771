/*
 * Sets up a 2D part-preview viewport of the Rensaren2D type: it registers named, colored layers,
 * creates its own work unit, and copies that work unit's prepared geometry into the scene. Entity
 * collections go into Entities, and text items go into the active viewport's labels; any
 * collection that is null or empty is skipped. After loading, the view is refreshed, and the
 * modeler then either reports completion or is reset if an abort was flagged. Failures during
 * loading are caught and kept in the exception field instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Cad;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics.Preview.PartPreview
{
	/// <summary>
	/// Hidden from the designer toolbox.
	/// </summary>
	[DesignTimeVisible(false)]
	public class PartPreviewViewportRensaren2D : PartPreviewEyeshotCam2DViewport
	{
		/// <summary>
		/// Casts the base work unit; a null base value yields null, while a work unit of any other
		/// type would throw InvalidCastException.
		/// </summary>
		public PartPreviewWorkUnitRensaren2D WorkUnit => (PartPreviewWorkUnitRensaren2D)workUnit;

		/// <summary>
		/// Fixes the viewport type and 2D display mode and clears the inherited camera reference.
		/// </summary>
		public PartPreviewViewportRensaren2D(GraphicManager manager, string name = "")
			: base(manager, name)
		{
			type = ViewportType.Rensaren2D;
			cam = null;
			displayType = DisplayType.Display2D;
		}

		protected override void SetLayersSettings()
		{
			// The base layers are registered first, so any layer name also used below is replaced
			// by the definition here.
			base.SetLayersSettings();
			base.Layers.AddOrReplace(new Layer("TurnOfFlange", Color.DeepPink));
			base.Layers.AddOrReplace(new Layer("Intersection"));
			base.Layers.AddOrReplace(new Layer("Selektion", Color.LightGreen));
			base.Layers.AddOrReplace(new Layer("Grid"));
			base.Layers.AddOrReplace(new Layer("Outlines", Color.Black));
			base.Layers.AddOrReplace(new Layer("Holes", Color.Yellow));
			// The labels layer uses a semi-transparent grey, with alpha 150 of 255.
			base.Layers.AddOrReplace(new Layer("Labels", Color.FromArgb(150, 180, 180, 180)));
			base.Layers.AddOrReplace(new Layer("Millings"));
			base.Layers.AddOrReplace(new Layer("Toolpaths", Color.Cyan));
			base.Layers.AddOrReplace(new Layer("RotateV2", Color.FromArgb(255, 255, 128, 0)));
			base.Layers.AddOrReplace(new Layer("Markings", Color.Black));
			base.Layers.AddOrReplace(new Layer("Scribings"));
			base.Layers.AddOrReplace(new Layer("Leadcut", Color.Black));
			base.Layers.AddOrReplace(new Layer("Scribing", Color.Red));
		}

		protected override void BuildWorkUnit()
		{
			// Binds the work unit to this viewport; ReadWorkUnit later reads its collections
			// through the WorkUnit property.
			workUnit = new PartPreviewWorkUnitRensaren2D(this);
		}

		protected override void ReadWorkUnit()
		{
			try
			{
				object graphicOptions = LocalSettings.GraphicOptions;
				// Without a work unit nothing is loaded, and the refresh and completion steps
				// below are skipped as well.
				if (WorkUnit == null)
				{
					return;
				}
				if (WorkUnit.Outlines != null && WorkUnit.Outlines.Count > 0)
				{
					foreach (Entity outline in WorkUnit.Outlines)
					{
						base.Entities.Add(outline);
					}
				}
				if (WorkUnit.Inlines != null && WorkUnit.Inlines.Count > 0)
				{
					foreach (Entity inline in WorkUnit.Inlines)
					{
						base.Entities.Add(inline);
					}
				}
				if (WorkUnit.Holes != null && WorkUnit.Holes.Count > 0)
				{
					foreach (Entity hole in WorkUnit.Holes)
					{
						base.Entities.Add(hole);
					}
				}
				if (WorkUnit.Leadcuts != null && WorkUnit.Leadcuts.Count > 0)
				{
					foreach (Entity leadcut in WorkUnit.Leadcuts)
					{
						base.Entities.Add(leadcut);
					}
				}
				if (WorkUnit.Scribings != null && WorkUnit.Scribings.Count > 0)
				{
					foreach (Entity scribing in WorkUnit.Scribings)
					{
						base.Entities.Add(scribing);
					}
				}
				if (WorkUnit.Folds != null && WorkUnit.Folds.Count > 0)
				{
					foreach (Entity fold in WorkUnit.Folds)
					{
						base.Entities.Add(fold);
					}
				}
				if (WorkUnit.FoldsAngle != null && WorkUnit.FoldsAngle.Count > 0)
				{
					// Fold angle texts are labels rather than entities, so they go into the active
					// viewport's label list.
					foreach (TextOnly foldAngle in WorkUnit.FoldsAngle)
					{
						base.ActiveViewport.Labels.Add(foldAngle);
					}
				}
				if (WorkUnit.Markings != null && WorkUnit.Markings.Count > 0)
				{
					foreach (Entity marking in WorkUnit.Markings)
					{
						base.Entities.Add(marking);
					}
				}
				if (WorkUnit.Millings != null && WorkUnit.Millings.Count > 0)
				{
					foreach (Entity milling in WorkUnit.Millings)
					{
						base.Entities.Add(milling);
					}
				}
				if (WorkUnit.Toolpaths != null && WorkUnit.Toolpaths.Count > 0)
				{
					foreach (Entity toolpath in WorkUnit.Toolpaths)
					{
						base.Entities.Add(toolpath);
					}
				}
				if (WorkUnit.FaceBackGround != null && WorkUnit.FaceBackGround.Count > 0)
				{
					foreach (Entity faceBackGround in WorkUnit.FaceBackGround)
					{
						base.Entities.Add(faceBackGround);
					}
				}
				if (WorkUnit.FacesTextName != null && WorkUnit.FacesTextName.Count > 0)
				{
					foreach (Label faceTextName in WorkUnit.FacesTextName)
					{
						base.ActiveViewport.Labels.Add(faceTextName);
					}
				}
				// The refresh comes after every collection is added, so the redraw includes all
				// loaded items.
				RefreshViewport(true);
				// An abort requested during loading resets the modeler instead of signalling
				// completion.
				if (!isAborting)
				{
					OnModelerCompleted();
				}
				else
				{
					ResetModeler();
				}
			}
			catch (Exception ex)
			{
				// The error is recorded as a KinViewer graphic exception rather than rethrown;
				// entities added before the failure stay in the scene.
				exception = new GraphicException(EntityErrorType.KinViewer, ex, "");
			}
		}
	}
}
