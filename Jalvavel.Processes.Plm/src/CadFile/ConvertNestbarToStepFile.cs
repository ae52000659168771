/*
 * Specializes the generic STEP conversion for bar-nesting tables. It turns off the partial view
 * for bar-nesting previews and builds a solid 3D viewport with the bar-nesting preview manager
 * active. It hands the nesting to the control only when it holds parts, and rates it by scanning
 * those parts for missing meshes or entity errors.
 */
using System;
using ElnoRa.Graphics;
using NormeLin.Plm.NestBar;
using Jalvavel.Graphics;

namespace Jalvavel.Processes.Plm.CadFile
{
	public sealed class ConvertNestbarToStepFile : ConvertToStepFile<NormeLin.Plm.NestBar.NestBar_Table>
	{
		public ConvertNestbarToStepFile(NormeLin.Plm.NestBar.NestBar_Table nestbarRows, ConvertToStepFileOptions options = null)
			: base(nestbarRows, options)
		{
		}

		protected override void SetControlOptions()
		{
			base.SetControlOptions();
			// The control may be null, so the preview option is only changed when a control
			// exists.
			if (control != null)
			{
				((GraphicControl)control).Options.PreviewOptions.BarNestingPreviewUsePartialView = false;
			}
		}

		protected override void CreateViewport3D()
		{
			if (control != null)
			{
				// The preview manager is added before the viewports are created and is then
				// activated, with all three calls made inside the delegate passed to
				// OnInvokeMethod.
				OnInvokeMethod((MethodInvoker)delegate
				{
					((GraphicControl)control).AddManager(ManagerType.BarNestingPreview);
					((GraphicControl)control).CreateViewports(ViewportType.Solid3D, ManagerType.All, "", DataType.None, "", "");
					((GraphicControl)control).Activate(ManagerType.BarNestingPreview, true);
				});
			}
		}

		protected override void SetGraphics(GraphicsObject graphics)
		{
			// The control's graphics are replaced only by a BarNesting-typed object with at least
			// one part; anything else leaves the control's current graphics in place.
			if (control != null && viewport != null && graphics is BarNestingObject barNestingObject && ((GraphicsObject)barNestingObject).Type == ObjectType.BarNesting && ((CuttingNestingObject)barNestingObject).Parts != null && ((CuttingNestingObject)barNestingObject).Parts.Count > 0)
			{
				OnInvokeMethod((MethodInvoker)delegate
				{
					((GraphicControl)control).Graphics = barNestingObject;
				});
			}
		}

		protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
		{
			if (graphics is BarNestingObject barNestingObject && ((CuttingNestingObject)barNestingObject).Parts != null && ((CuttingNestingObject)barNestingObject).Parts.Count > 0)
			{
				// The first failing part decides the result, and a missing mesh is checked before
				// the error type, so a part lacking both reports PartialGraphics.
				foreach (NestingPartGraphics value in ((CuttingNestingObject)barNestingObject).Parts.Values)
				{
					if (value.Mesh == null)
					{
						return GraphicEntityErrorType.PartialGraphics;
					}
					if (((EntityGraphics)value).ErrorType != EntityErrorType.None)
					{
						return GraphicEntityErrorType.InvalidGraphics;
					}
				}
			}
			// Objects that are not bar nestings, or that have no parts, count as having no error.
			return GraphicEntityErrorType.None;
		}
	}
}
