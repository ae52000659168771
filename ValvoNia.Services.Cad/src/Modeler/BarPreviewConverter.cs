/*
 * Sets up a cutting-plan preview for a bar nesting row. The row's item is marked as a cutting
 * plan, and the view options are derived from the row's profile. One OpenGL viewport is then
 * created according to the 2D/3D style and the rensaren flag, and only a cutting-type bar nesting
 * object is shown. CheckGraphics maps the main bar's entity error onto the preview's error
 * categories.
 */
using System;

using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Preview;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Processes;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ValvoNia.Services.Cad.Modeler
{
	internal sealed class BarPreviewConverter : PreviewConverter<CuttingNesting>
	{
		/// <summary>
		/// Rebuilt on each SetControlOptions call from the current representation mode; it only
		/// reaches the control when the row has a profile.
		/// </summary>
		private Representation2DOptions representationOptions;

		/* Constructors */
		public BarPreviewConverter(PreviewStyle previewStyle,
			bool brepModeling = false, bool rensaren = false)
			:
			base(previewStyle, brepModeling, rensaren)
		{
			/* Empty */
		}

		/* Protected Methods */
		protected override void SetRowType()
		{
			if (row != null) row.ItemCam3D.Type = Cam3DType.CuttingPlan;
		}

		protected override void SetControlOptions()
		{
			base.SetControlOptions();
			// The face gap is the smaller dimension of a non-square profile and 100 otherwise; for
			// example, height 40 and width 60 give 40, while a 50 by 50 profile or a missing
			// profile keeps 100.
			double faceGap = 100.0f;
			Profile profile = row.GetProfile();
			representationOptions = new Representation2DOptions(options.RepresentationMode);
			// The automatic gap is switched off and the gap computed below is stored explicitly.
			representationOptions.AutomaticFaceGap = false;
			if (profile != null &&
				profile.GetHeight() > 0f &&
				profile.GetHeight() < profile.GetWidth())
			{
				faceGap = profile.GetHeight();
			}
			else if (profile != null &&
				profile.GetWidth() > 0f &&
				profile.GetWidth() < profile.GetHeight())
			{
				faceGap = profile.GetWidth();
			}
			representationOptions.FaceGap = faceGap;
			if (control != null)
			{
				// The preview draws flat-shaded solids with real hole solids and no legends.
				control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = SolidsMode.Flat;
				control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowLegends = false;
				control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowRealHolesSolids = true;
				// Uses the profile read above; a row without a profile keeps the current
				// representation options.
				if (profile != null)
					control.Options.RepresentationOptions = representationOptions.GetByProfil(profile.Type);
			}
		}

		protected override void BuildViewports()
		{
			if (control != null)
			{
				control.AddManager(ManagerType.Opengl);
				// A style other than 2D or 3D adds the OpenGL manager but creates no viewport.
				if (previewStyle == PreviewStyle._2D)
				{
					// The rensaren preview swaps the view: left instead of front in 2D, back
					// instead of axonometric in 3D.
					if (!rensarenPreview)
						control.CreateViewports(ViewportType.OneFrontView, ManagerType.All, "",
							DataType.None, "", "");
					else
						control.CreateViewports(ViewportType.OneLeftView, ManagerType.All, "",
							DataType.None, "", "");
					control.Activate(ManagerType.Opengl, true);
				}
				else if (previewStyle == PreviewStyle._3D)
				{
					if (!rensarenPreview)
						control.CreateViewports(ViewportType.OneAxo, ManagerType.All, "",
							DataType.None, "", "");
					else
						control.CreateViewports(ViewportType.OneBack, ManagerType.All, "",
							DataType.None, "", "");
					control.Activate(ManagerType.Opengl, true);
				}
			}
		}

		protected override void SetGraphics()
		{
			if (control != null)
			{
				// Only a cutting-type bar nesting object is shown, and the row's CAM item is
				// attached to it first; any other graphics leave the control unchanged.
				GraphicsObject entity = row.GetGraphics(true);
				if (entity != null && entity is BarNestingObject)
				{
					BarNestingObject graphics = (BarNestingObject)entity;
					if (graphics.Type == ObjectType.Cutting)
					{
						graphics.Cam3D = row.ItemCam3D;
						control.SetGraphics(graphics);
					}
				}
			}
		}

		protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
		{
			if (graphics is BarNestingObject)
			{
				BarNestingObject bars = (BarNestingObject)graphics;
				// A non-cutting object or one without a main bar passes as no error; the main
				// bar's Error object, when present, takes precedence over its own ErrorType.
				if (bars.Type == ObjectType.Cutting && bars.MainBar != null)
					return ToGraphicsDataError(bars.MainBar.Error != null
						? bars.MainBar.Error.ErrorType : bars.MainBar.ErrorType);
			}
			else return GraphicEntityErrorType.InvalidGraphics;
			return GraphicEntityErrorType.None;
		}

		private static GraphicEntityErrorType ToGraphicsDataError(EntityErrorType error)
		{
			// Invalid and empty-profile errors become invalid graphics, the five intersection,
			// milling, drilling and hole errors become a modelling error, and unlisted values fall
			// back to invalid graphics.
			switch (error)
			{
				case EntityErrorType.None:
					return GraphicEntityErrorType.None;
				case EntityErrorType.Empty:
					return GraphicEntityErrorType.EmptyGraphics;
				case EntityErrorType.Invalid:
				case EntityErrorType.EmptyProfile:
					return GraphicEntityErrorType.InvalidGraphics;
				case EntityErrorType.ProfileError:
					return GraphicEntityErrorType.ProfileError;
				case EntityErrorType.IntersectionError:
				case EntityErrorType.MillingError:
				case EntityErrorType.DrillingError:
				case EntityErrorType.HolesProfileError:
				case EntityErrorType.HolesToolError:
					return GraphicEntityErrorType.ModellingError;
				default:
					return GraphicEntityErrorType.InvalidGraphics;
			}
		}
    }
}
