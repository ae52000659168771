/*
 * Previews a STEP part file in a 3D viewport, building its work unit only when the CAD file data
 * points to an existing STEP file. Reading that work unit turns its result into a viewport
 * exception, the loaded and completed notifications and a refresh.
 */
using System;
using ValvoNia.Cad;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;

namespace ElnoRa.Graphics.Preview.PartPreview
{
     [System.ComponentModel.DesignTimeVisible(false)]
	public sealed class PartPreviewViewportStep3D : ViewportStep3D
	{
		public PartPreviewViewportStep3D(GraphicManager manager, string name = "") : base(manager, name)
		{
		}

		/// <summary>
		/// No work unit is created when the data, CAD file or path is missing, the file is absent
		/// on disk, or the name does not give the STEP type.
		/// </summary>
		protected override void BuildWorkUnit()
		{
			if((this.graphicsData != (Jalvavel.Graphics.GraphicsData.CadFileData)null) && 
				  (this.graphicsData.CadFile != null) && 
					!string.IsNullOrEmpty(this.graphicsData.CadFile.FilePath) &&
					  System.IO.File.Exists(this.graphicsData.CadFile.FilePath) &&
							(ValvoNia.Cad.CadFile.GetFileTypeFromFileName(this.graphicsData.CadFile.FilePath) == CadFileType.STEP))
			{
                this.workUnit = new PartPreviewWorkUnitStep3D(this);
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
				if((this.graphicsData != (Jalvavel.Graphics.GraphicsData.CadFileData)null) && 
					 (this.graphicsData.CadFile != null) && 
					  !string.IsNullOrEmpty(this.graphicsData.CadFile.FilePath) &&
						System.IO.File.Exists(this.graphicsData.CadFile.FilePath) &&
							(ValvoNia.Cad.CadFile.GetFileTypeFromFileName(this.graphicsData.CadFile.FilePath) == CadFileType.STEP) && 
                        ((this.WorkUnit != null) && (this.WorkUnit is PartPreviewWorkUnitStep3D))) 
				{

					PartPreviewWorkUnitStep3D workUnit = (PartPreviewWorkUnitStep3D)this.WorkUnit;

                    // The checks run in order, so if loading fails and no entities come back, the
                    // stored exception ends as NoEntities, replacing Cad3DLoad.
                    if(workUnit.CadFile.GraphicsResult == false)
                        this.exception = new GraphicException(EntityErrorType.Cad3DLoad);

                    if (workUnit.CadFile.GraphicsEntities == null || workUnit.CadFile.GraphicsEntities.Count == 0)
                        this.exception = new GraphicException(EntityErrorType.NoEntities);

                    // Aborting resets the modeler and skips the refresh; otherwise the
                    // notifications fire even when an exception was just stored.
                    if(isAborting) 
					{
						this.ResetModeler();
						return;
					}
					else
					{
						this.OnCadFileLoaded();
						this.OnModelerCompleted();
					}
				}
				
				RefreshViewport();

				return;
			}
			catch (System.Exception ex)
			{
				this.exception = new GraphicException(EntityErrorType.Reading, ex);
			}
		}
	}
}
