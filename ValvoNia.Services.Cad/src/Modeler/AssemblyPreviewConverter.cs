using System;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Controls;

namespace ValvoNia.Services.Cad.Modeler
{
	/// <summary>
	/// Prepares an assembly for preview through the base class steps: row type, control options,
	/// viewports and graphics.
	/// </summary>
	internal sealed class AssemblyPreviewConverter : PreviewConverter<Assembly>
	{
		/// <summary>
		/// Initializes a new instance of the AssemblyPreviewConverter class.
		/// </summary>
		/// <param name="previewStyle">Стиль отображения</param>
		/// <param name="brepModeling">Флаг режима отображения - B-Rep/Mesh</param>
		/// <param name="rensaren">Флаг режима отображения - Rensaren/Eyeshot</param>
		public AssemblyPreviewConverter(PreviewStyle previewStyle, bool brepModeling = false, bool rensaren = false) : base(previewStyle, brepModeling, rensaren)
		{
		}

		/// <summary>
		/// Устанавливает тип преобразуемой сборки
		/// </summary>
		protected override void SetRowType()
		{
			if (this.row != null)
			{
				// Assemblies are always previewed as a model, whatever type the item had before.
				this.row.ItemCam3D.Type = Cam3DType.Model;
			}
		}

		/// <summary>
		/// Устанавливает определенные параметры для контрола
		/// </summary>
		protected override void SetControlOptions()
		{
			if (this.brepPreviewControl != null)
			{
				if (this.brepPreviewControl.GraphicsOptions != null)
				{
					if (this.options.ViewportOptions != null)
					{
						// The null-conditional Count makes the comparison false when Controls is
						// null, so the loop is skipped instead of throwing; the inner loop does
						// the same for a control without viewport options.
						for (int ctrlIndex = 0; ctrlIndex < this.brepPreviewControl.GraphicsOptions.Controls?.Count; ctrlIndex++)
						{
							for (int vpIndex = 0; vpIndex < this.brepPreviewControl.GraphicsOptions.Controls[ctrlIndex].ViewportOptions?.Count; vpIndex++)
							{
								// Every viewport of every control receives the same viewport
								// settings.
								this.brepPreviewControl.GraphicsOptions.Controls[ctrlIndex].ViewportOptions[vpIndex].CopyFrom(this.options.ViewportOptions);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Создает области просмотра для контрола
		/// </summary>
		protected override void BuildViewports()
		{
			// The non-Rensaren path creates viewports on the regular control; the Rensaren path uses
			// the B-Rep preview control with full display.
			if (!this.rensarenPreview)
			{
				if (this.control != null)
				{
					this.control.AddManager(global::ElnoRa.Graphics.ManagerType.Matter);
					this.control.CreateViewports(global::ElnoRa.Graphics.ViewportType.Layout, global::ElnoRa.Graphics.ManagerType.BasicModeler, string.Empty, global::ElnoRa.Graphics.DataType.None);
					// The Matter manager is activated only after the viewports exist.
					this.control.Activate(global::ElnoRa.Graphics.ManagerType.Matter, true);
				}
			}
			else
			{
				if (this.brepPreviewControl != null)
				{
					this.brepPreviewControl.AddManager(global::ValvoNia.UI.Cad.ManagerType.Matter);
					this.brepPreviewControl.CreateViewports(global::ValvoNia.UI.Cad.ManagerType.Matter, global::ValvoNia.Cad.Graphics.DisplayType.Full, ValvoNia.UI.Cad.ModellerType.Brep, string.Empty);
					this.brepPreviewControl.Activate(global::ValvoNia.UI.Cad.ManagerType.Matter, true);
				}
			}
		}

		/// <summary>
		/// Устанавливает графические данные для предварительного просмотра
		/// </summary>
		protected override void SetGraphics()
		{
			// This branch selects by the options flag, not by isRensaren, so it can differ from the
			// control BuildViewports prepared.
			if (!this.options.BrepModeling)
			{
				if (this.control != null)
				{
					var graphics = this.row.GetGraphics(true);

					if (graphics != null)
					{
						if (graphics is global::Jalvavel.Graphics.ProjectPreviewObject prpo)
						{
							// Only group objects that have parts are shown; the row's camera data
							// is attached before they reach the control.
							if (prpo.Type == global::Jalvavel.Graphics.ObjectType.Group)
							{
								if (prpo.Parts != null)
								{
									prpo.Cam3D = this.row.ItemCam3D;

									this.control.SetGraphics(prpo);
								}
							}
						}
					}
				}
			}
			else
			{
				if (this.brepPreviewControl != null)
				{
					var data = this.row.GetGraphicsData(true);

					this.brepPreviewControl.SetDataSource(data);
				}
			}
		}

		// Its body did not come with the commit.
		protected override GraphicEntityErrorType CheckGraphics(global::Jalvavel.Graphics.GraphicsObject graphics)
		{
			throw new NotSupportedException("AssemblyPreviewConverter.CheckGraphics: its body did not come with the commit");
		}
	}
}
