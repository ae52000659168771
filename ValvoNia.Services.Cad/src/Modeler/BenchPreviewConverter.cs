/*
 * Shows a bench item in a single axonometric viewport on the OpenGL 2D manager, attaching the
 * row's CAM item to the bench object before it is set on the control.
 */
using System;
using ElnoRa.Graphics;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Preview;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Processes;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ValvoNia.Services.Cad.Modeler
{
	/// <summary>
	/// Fixed 3D preview for benches; no boundary-model or rensaren mode.
	/// </summary>
	internal sealed class BenchPreviewConverter : PreviewConverter<Cam3D>
	{
		/* Constructors */
		public BenchPreviewConverter() 
			:
			base(PreviewStyle._3D, false, false)
		{
			/* Empty */
		}

		/* Protected Methods */
		protected override void BuildViewports()
		{
			if (control != null)
			{
				// The manager is added before the viewports are created and is activated after
				// them.
				control.AddManager(ElnoRa.Graphics.ManagerType.Opengl2D);
				control.CreateViewports(ViewportType.OneAxo, ManagerType.All, "",
					DataType.None, "", "");
				control.Activate(ElnoRa.Graphics.ManagerType.Opengl2D, true);
			}
		}

		protected override void SetGraphics()
		{
			if (control != null)
			{
	            GraphicsObject entity = row.GetGraphics(true);
				// Objects that are not a BenchObject, or whose type is not Bench, are not passed
				// to the control.
				if (entity != null && entity is BenchObject)
				{
					BenchObject graphics = (BenchObject)entity;
					if (graphics.Type == ObjectType.Bench)
					{
						graphics.Cam3D = row.ItemCam3D;
						control.SetGraphics(entity);
					}
				}
			}
		}

		protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
		{
			// Only the object's type is checked, so any BenchObject reports no error.
			if (!(graphics is BenchObject)) return GraphicEntityErrorType.InvalidGraphics;
			return GraphicEntityErrorType.None;
		}
	}
}
