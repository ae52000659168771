/*
 * Converts assembly table rows to WebGL by overriding members of the generic ConvertToWebGL base
 * for project previews. SetControlOptions turns off the partial view, welds and model orientation.
 * CreateViewport3D registers and activates the ProjectPreview manager and builds a solid 3D
 * viewport. SetGraphics and CheckGraphics accept only a ProjectPreviewObject; CheckGraphics also
 * grades its parts.
 */
namespace Jalvavel.Processes.Plm.WebGL
{
	using System.Windows.Forms;
	using ElnoRa;
	using ElnoRa.Graphics;
    using Assembly = NormeLin.Plm.Assembly;
	using NormeLin.Plm;
	using Jalvavel.Graphics;

	public sealed class ConvertAssemblyToWebGL : ConvertToWebGL<Assembly.Assembly_Table>
	{

		#region Constructors

		public ConvertAssemblyToWebGL(Assembly.Assembly_Table assemblyRows, ConvertToWebGLOptions options = null)
			: base(assemblyRows, options)
		{
		}

		#endregion

		#region Overrides

		protected override void SetControlOptions()
		{
			base.SetControlOptions();

			// The base call may leave control unset, so the preview flags are only written when a
			// control exists.
			if (this.control != null)
			{
				this.control.Options.PreviewOptions.AssemblyPreviewUsePartialView = false;
				this.control.Options.PreviewOptions.AssemblyPreviewShowWelds = false;
				this.control.Options.PreviewOptions.AssemblyPreviewModelOriented = false;
			}
		}

		protected override void CreateViewport3D()
		{
			if (this.control != null)
			{
				// The manager is added and activated before the viewports are created, inside the
				// same OnInvokeMethod block.
				this.OnInvokeMethod(() =>
				{

					this.control.AddManager(ManagerType.ProjectPreview);
					this.control.Activate(ManagerType.ProjectPreview, true);

					this.control.CreateViewports(ViewportType.Solid3D);

				});

			}
		}

		protected override void SetGraphics(GraphicsObject graphics)
		{
			// Nothing is assigned if the control, the viewport or the parts are missing, or if the
			// object is another graphics type; the call then returns without error.
			if (this.control != null && this.viewport != null)
			{
				if (graphics is ProjectPreviewObject assemblyObject)
				{
					if (assemblyObject.Parts != null && assemblyObject.Parts.Count > 0)
					{

						this.OnInvokeMethod(() =>
						{
							this.control.Graphics = assemblyObject;
						});
					}
				}
			}
		}

		/// <summary>
		/// Scans the parts in order and returns at the first problem, so a missing mesh and an
		/// error on a later part give PartialGraphics. For example, part A (mesh, no error) and
		/// then part B (no mesh) gives PartialGraphics.
		/// </summary>
		protected override GraphicEntityErrorType CheckGraphics(GraphicsObject graphics)
		{
			if (graphics is ProjectPreviewObject assemblyObject)
			{
				// A ProjectPreviewObject with null or empty Parts is reported as None, while any
				// other graphics type is InvalidGraphics.
				if (assemblyObject.Parts != null && assemblyObject.Parts.Count > 0)
				{
					foreach (PartGraphics part in assemblyObject.Parts.Values)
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
