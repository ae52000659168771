/*
 * Converts nest bar table rows to WebGL by overriding the same base members as the assembly
 * converter, but for bar nesting previews. SetControlOptions loads the graphic main application
 * settings and then disables the bar nesting partial view. CreateViewport3D activates the
 * BarNestingPreview manager, and despite its name it builds a solid 2D viewport. Only a
 * BarNestingObject with at least one part is assigned to the control or can pass CheckGraphics.
 */
namespace Jalvavel.Processes.Plm.WebGL
{
    using System;
	using System.Windows.Forms;
	using ElnoRa;
	using ElnoRa.Graphics;
	using NormeLin.Plm;
	using Jalvavel.Graphics;

	public sealed class ConvertNestbarToWebGL : ConvertToWebGL<NormeLin.Plm.NestBar.NestBar_Table>
	{

		#region Constructors

		public ConvertNestbarToWebGL(NormeLin.Plm.NestBar.NestBar_Table nestbarRows, ConvertToWebGLOptions options = null)
			: base(nestbarRows, options)
		{
		}

		#endregion

		#region Overrides

		protected override void SetControlOptions()
		{
			base.SetControlOptions();

			if (this.control != null)
			{
				this.control.Options.LoadFromLocalSettings(ValvoNia.Single.DirNames.GraphicMainAppDef, true, true, true);
				// This is assigned after the load, so false is the value in place when the method
				// returns.
				this.control.Options.PreviewOptions.BarNestingPreviewUsePartialView = false;
			}
		}

		protected override void CreateViewport3D()
		{
			if (this.control != null)
			{
				this.OnInvokeMethod(() =>
				{

					this.control.AddManager(ManagerType.BarNestingPreview);
					this.control.Activate(ManagerType.BarNestingPreview, true);

					this.control.CreateViewports(ViewportType.Solid2D);

				});

			}
		}

		protected override void SetGraphics(GraphicsObject graphics)
		{
			if (this.control != null && this.viewport != null)
			{
				if (graphics is BarNestingObject barNestingObject)
				{
					if (barNestingObject.Parts != null && barNestingObject.Parts.Count > 0)
					{

						this.OnInvokeMethod(() =>
						{
							this.control.Graphics = barNestingObject;
						});
					}
				}
			}
		}

		/// <summary>
		/// Returns at the first part that lacks a mesh (PartialGraphics) or has an error
		/// (InvalidGraphics). An object with no parts counts as None, and a non-BarNestingObject
		/// counts as InvalidGraphics.
		/// </summary>
		protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
		{
			if (graphics is BarNestingObject barNestingObject)
			{
				if (barNestingObject.Parts != null && barNestingObject.Parts.Count > 0)
				{
					foreach (PartGraphics part in barNestingObject.Parts.Values)
					{
						if (part.Mesh == null)
						{
							return GraphicEntityErrorType.PartialGraphics;
						}
						else if (part.ErrorType != EntityErrorType.None)
						{
							return GraphicEntityErrorType.InvalidGraphics;
						}
					}
				}
			}
			else
			{
				return GraphicEntityErrorType.InvalidGraphics;
			}

			return GraphicEntityErrorType.None;
		}

		#endregion

	}


}
