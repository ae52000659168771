/*
 * Previews a DSTV part file in a 2D extruded viewport. The CAD file data and index come from a
 * part's graphics object, the work unit is built only when that data names an existing DSTV file,
 * and reading the finished work unit yields an exception, the loaded and completed notifications
 * and a refresh. Building relies on graphicsData, which the data step fills.
 */
using System;
using ValvoNia.Cad;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;

namespace ElnoRa.Graphics.Preview.PartPreview
{
     [System.ComponentModel.DesignTimeVisible(false)]
	public sealed class PartPreviewViewportExtrudedDstv2D : ViewportExtrudedDstv2D
	{
		public PartPreviewViewportExtrudedDstv2D(GraphicManager manager, string name = "") : base(manager, name)
		{
		}

		/// <summary>
		/// The work unit is left untouched unless every check passes: data and CAD file present, a
		/// non-empty path that exists on disk, and the DSTV type taken from the file name.
		/// </summary>
		protected override void BuildWorkUnit()
		{
			if((this.graphicsData != (Jalvavel.Graphics.GraphicsData.CadFileData)null) && 
				  (this.graphicsData.CadFile != null) && 
					!string.IsNullOrEmpty(this.graphicsData.CadFile.FilePath) &&
					  System.IO.File.Exists(this.graphicsData.CadFile.FilePath) &&
							(ValvoNia.Cad.CadFile.GetFileTypeFromFileName(this.graphicsData.CadFile.FilePath) == CadFileType.DSTV))
			{
                this.workUnit = new PartPreviewWorkUnitExtrudedDstv2D(this);
			}
		}

		protected override void ReadWorkUnit()
		{
			try
			{
				if (WorkUnit == null)
				{
					return;
				} 

				// Repeats the build checks and also requires the DSTV work unit type, so the cast
				// below cannot fail; if any check fails, only the refresh after this block runs.
				if((this.graphicsData != (Jalvavel.Graphics.GraphicsData.CadFileData)null) && 
					 (this.graphicsData.CadFile != null) && 
					  !string.IsNullOrEmpty(this.graphicsData.CadFile.FilePath) &&
						System.IO.File.Exists(this.graphicsData.CadFile.FilePath) &&
							(ValvoNia.Cad.CadFile.GetFileTypeFromFileName(this.graphicsData.CadFile.FilePath) == CadFileType.DSTV) && 
                        ((this.WorkUnit != null) && (this.WorkUnit is PartPreviewWorkUnitExtrudedDstv2D))) 
				{

                    PartPreviewWorkUnitExtrudedDstv2D workUnit = (PartPreviewWorkUnitExtrudedDstv2D)this.WorkUnit;

					// A work unit error is stored as the viewport exception but does not stop the
					// notifications below.
					if(workUnit.Error != null) 
						this.exception = new GraphicException(workUnit.Error.ErrorType, workUnit.Error.Details);  

					// An abort resets the modeler and returns before any refresh.
					if(isAborting) 
					{
						this.ResetModeler();
						return;
					}
					else
					{
						this.OnCadFileLoaded();
						this.OnModelerCompleted();
                        RefreshViewport();
					}
				}
				
				RefreshViewport();

				return;
			}
			catch (System.Exception ex)
			{
				// Any exception is kept as a Reading error instead of reaching the caller.
				this.exception = new GraphicException(EntityErrorType.Reading, ex);
			}
		}

		public override void GetGraphicsData()
		{
			if(this.graphics == null)
				return;

			// Only part objects with both entities and part graphics supply data; otherwise
			// graphicsData and entityIndex keep their earlier values.
			if(this.graphics.Type == ObjectType.Part) 
			{ 
				PartObject part = (PartObject)this.graphics;

				if (part.Entities != null)
				{
					if (part.Part != null)
					{
						PartGraphics partGraphics = part.Part;
						this.graphicsData = partGraphics.CadFile;
						this.entityIndex = partGraphics.CadFile.Index;
					}
				}
			}
		}
	}
}
