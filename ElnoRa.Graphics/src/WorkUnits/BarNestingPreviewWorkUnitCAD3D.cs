/*
 * Previews a bar nesting in a 3D CAD viewport from an STL file. GraphicsChanged decides whether
 * the preview must be reloaded by comparing the held graphics object with a new one.
 * ReadGraphicsData then loads the STL file held in the viewport's graphics data, stores it with
 * its entity index and raises OnCadFileRead.
 */
using System;
using devDept.Eyeshot.Entities;
using devDept.Graphics;

using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using DevComponents.DotNetBar;

namespace ElnoRa.Graphics.WorkUnits
{
	public sealed class BarNestingPreviewWorkUnitCAD3D : GraphicWorkUnitCAD 
	{ 

		#region Constructors

			/// <summary>
		/// Initializes a new instance of the BarNestingPreviewWorkUnitCAD3D class
		/// </summary>
		public BarNestingPreviewWorkUnitCAD3D(ElnoRa.Graphics.Viewports.ViewportEyeshotCAD viewport)
			: base(viewport)
		{
		}

		#endregion

		protected internal override bool GraphicsChanged(GraphicsObject graphics)
		{
			// A switch between having graphics and having none counts as a change; when both are
			// null, the final false is returned.
			if (this.graphics == null && graphics != null ||
			   this.graphics != null && graphics == null)
			{
				return true;
			}

			if (this.graphics is BarNestingObject && graphics is  BarNestingObject)
			{
				var pNew = this.graphics as BarNestingObject;
				var pOld = graphics as BarNestingObject;
				// Two bar nesting objects differ when the viewport is empty or the main bar's CAD
				// file name or content differs; any other pair of types is reported as unchanged.
				if (viewport.Entities.Count == 0 ||
					pNew.MainBar.Cad.CadFile.FileName != pOld.MainBar.Cad.CadFile.FileName ||
					pNew.MainBar.Cad.CadFile.FileContent != pOld.MainBar.Cad.CadFile.FileContent )
					return true;
			}

			return false;

		}

		protected override bool ReadGraphicsData()
		{
			SetProgressBarText(Traduction.TradWord("Lecture du fichier en cours..."));
			// Stops early with false when the progress bar refresh fails.
			if (!RefreshProgressBar()) return false;

			if (viewport.GraphicsData != null && viewport.GraphicsData.CadFile != null)
			{
				if (viewport.GraphicsData.CadFile.FileType == CadFileType.STL)
				{
					bool success = true;
				
					// The cast relies on the STL file type check; an already loaded file is not
					// read again.
					ValvoNia.Cad.Stl.StlFile file = viewport.GraphicsData.CadFile as ValvoNia.Cad.Stl.StlFile;
					if (!file.IsLoaded)
						success &= file.Read();

					// The file and index are stored and OnCadFileRead is raised even when the read
					// failed, while the returned value still reports that failure.
					cadFile = file;

					entityIndex = viewport.GraphicsData.Index;
					OnCadFileRead();
					return success;
				}
			}

			return false;
		}
	}
}
