/* OriginalPath="ElnoRa.Graphics/CAM/NestingPartPreviewViewportCAM2D.cs" */
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.DllImport;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.ComponentModel;
using ElnoRa.Graphics.Properties;
using ObjectType = Jalvavel.Graphics.ObjectType;

namespace ElnoRa.Graphics.Preview.NestingPartPreview
{
	[DesignTimeVisible(false)]
	public sealed class NestingPartPreviewViewportCAM2D : ViewportCAM2D
	{
		public NestingPartPreviewViewportCAM2D(GraphicManager manager, string name = "")
			: base(manager, name)
		{
		}

		/// <summary>
		/// Each call first aborts any modeler run still in progress and starts a new one. CAM data
		/// is taken only when the graphics object is a NestingPart that has entities and a part. If
		/// an abort is pending, the modeler is reset. If CAM data was found, the modeler runs, the
		/// representation is set and the data is stored for DrawCAM. Otherwise, or on any
		/// exception, the viewport is cleared. The finally block always refreshes the viewport and
		/// ends the modeler, even on error.
		/// </summary>
		public override void UpdateViewport(bool force = false, bool fullUpdate = true)
		{
			CamData cam = null;

			try
			{
				// aborta se estiver modelando
				if (IsModeling)
				{
					AbortModeler();
				}

				StartModeler();

				if (graphics != null && graphics.Type == ObjectType.NestingPart)
				{
					NestingPartObject nestingPartObject = (NestingPartObject)(object)graphics;
					if (((GraphicsObject)nestingPartObject).Entities != null)
					{
						if (nestingPartObject.Part != null)
						{
							cam = nestingPartObject.Part.CAM;
						}
					}
				}

				if (isAborting)
				{
					ResetModeler();
				}
				else if (cam != null)
				{
					// Roda o modelador (processamento)
					RunModeler();
					SetRepresentationMode(cam);
					this.cam = cam;
				}
				else
				{
					ClearViewport(false);
				}
			}
			catch
			{
				// Qualquer erro aqui: voltar para a condição de viewport limpa
				ClearViewport(false);
			}
			finally
			{
				// Atualiza a UI e sempre finaliza o modelador
				RefreshViewport(false);
				EndModeler();
			}
		}


		protected override void DrawCAM()
		{
			// The cam field is cast to CamData, so this relies on UpdateViewport having stored CAM
			// data first. The representation is converted to an int through the RepresentationMode
			// enum, and the current Width and Height set the drawing size.
			VGraphic.DessinePiece(Handle, ((CamData)cam).CamString, -1, -1, Convert.ToInt32(Enum.ToObject(typeof(RepresentationMode), representation)), Variables.AppName, Width, Height);
		}
	}
}
