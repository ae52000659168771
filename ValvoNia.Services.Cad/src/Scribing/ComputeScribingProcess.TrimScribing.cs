/*
 * Builds the scribing paths of one part, each trimmed to the preview faces of its plane, and
 * returns them as plane and path pairs. TrimScribing works on the part with the same id found in a
 * clone of its Cam3D. When that copy lacks an assembly, a drawing or placed instances, it gets
 * them with identity matrices so that a graphics preview can be built. It then stores the gaps on
 * the process and runs InitializeCaches and BuildScribingGeometry, in that order, before it reads
 * PartFaces and the scribe faces. InitializeCaches refills the instance dictionaries of matrices,
 * parts, plane flags and solids from the assembly preview.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Linq;
using Solid = devDept.Eyeshot.Entities.Solid;

namespace ValvoNia.Services.Cad.Scribing
{
	/// <summary>
	/// Process per il calcolo delle scribature di un pezzo
	/// </summary>
	public partial class ComputeScribingProcess : 
		ApplicationProcess<
			ComputeScribingProcessRunArgs,
			ComputeScribingProcess.ScribingResult>
	{
		#region Methods

		// TrimScribing
		public List<PartScribing> TrimScribing(
			Part part,
			double edgeGap,
			double flangeGap)
		{
			// copia del pezzo
			var p = (part.ItemCam3D.Clone() as Cam3D).ProjectStructure.Parts.GetItemById(part.Id);

			// Creo un assemblaggio solido per il pezzo
			assembly = p.GetAssemblies().FirstOrDefault();
			// The first assembly of the copy is reused; only when there is none is a new one added
			// to the project, given the part as main part and linked to it.
			if (assembly == null)
			{
				assembly = new Assembly();
				p.ItemCam3D.ProjectStructure.Assemblies.Add(assembly);
				assembly.MainPartId = p.Id;
				p.Assemblies.Add(new PartAssembly(assembly.Id, 1));
			}

			// Controllo che il disegno No 1 sia creato
			if (assembly.AssemblyItems != null && assembly.AssemblyItems.Count == 0)
			{
				// cerco il disegno originale della parte
				var drawing1 = assembly.GetDrawings().FirstOrDefault();
				// When the assembly has no drawing, an empty one is created in the same project,
				// so that the assembly item below has a drawing id to point at.
				if (drawing1 == null)
				{
					drawing1 = new Drawing();
					p.ItemCam3D.ProjectStructure.Drawings.Add(drawing1);
					drawing1.ProjectId = p.GetProject().Id;
					assembly.Drawings.Add(new AssemblyDrawing(drawing1.Id, 1));
				}

				// This only runs when AssemblyItems exists and is empty; a null list is left
				// alone.
				assembly.AssemblyItems.Add(new AssemblyItem(0, assembly.Drawings.First().Id) { Matrix = Matrix.Identity(4) });
			}

			// Creo un'istanza del pezzo
			if (p.PartItems != null && p.PartItems.Count == 0)
				p.PartItems.Add(new PartItem(0, p.Assemblies.First().Id) { Matrix = Matrix.Identity(4)});

			// flangeGap is only stored here, while edgeGap is also passed to every trim call
			// below.
			this.edgeGap = edgeGap;
			this.flangeGap = flangeGap;
			this.scribingActive = true;

			// Calcolo delle preview del pezzo
			this.previewObject = null;
			// previewObject is cleared first so that InitializeCaches rebuilds it from the
			// assembly chosen above. The call also recreates PartPlaneFlags, which the loop writes
			// to.
			this.InitializeCaches();

			this.BuildScribingGeometry();

			// Trimming delle geometrie di scribatura
			var result = new List<PartScribing>();
			for (int index = 0; index < this.PartFaces[p.Id].Count; index++)
			{
				Face3D outer = this.PartFaces[p.Id][index];
				PartPlane plane = Cam3DHelper.GetPlane(outer, p.GetProfile(), false, null);
				// Faces whose plane is not part of the profile yield no scribing.
				if (!p.GetProfile().HasFace(plane))
					continue;

				if (this.PartPlaneFlags.ContainsKey(p.Id) == false)
					this.PartPlaneFlags.Add(p.Id, new Dictionary<int, Tuple<PartPlane, bool>>());

				// A face seen for the first time is flagged true; a flag already present for this
				// index is kept.
				if (this.PartPlaneFlags[p.Id].ContainsKey(index) == false)
					this.PartPlaneFlags[p.Id].Add(index, new Tuple<PartPlane, bool>(plane, true));

				List<Face3D> previews = this.GetScribeFaces(p.Id, index, true);
				if (previews != null && previews.Count > 0)
				{
					List<Path3D> scriptures = new List<Path3D>();
					// Only existing scribings on the same plane as the current face are trimmed
					// against it.
					var existingScriptures = p.GetToolings().Scribings.Where(c => c.Plane == plane);
					foreach (var scripture in existingScriptures)
					{
						scriptures.Add(scripture.Path3D);
					}

					if (scriptures != null && scriptures.Count > 0)
					{
						foreach (Face3D preview in previews)
						{
							if (preview.Outline != null
								&& preview.Outline.Curves != null
								&& preview.Outline.Curves.Count > 0)
							{
								foreach (Path3D scripture in scriptures)
								{
									if (scripture.Curves != null
										&& scripture.Curves.Count > 0)
									{
										// Each scribing is trimmed against each preview face: with
										// 2 previews and 3 scribings that is 6 calls, and every
										// returned path is added with the same plane.
										List<Path3D> trimmedPaths = EyeshotHelper.TrimPathToFace(
											preview,
											Cam3DHelper.GetNormal(plane),
											scripture,
											edgeGap,
											true);
										if (trimmedPaths != null)
										{
											foreach (Path3D trimmedPath in trimmedPaths)
												result.Add(new PartScribing(plane, trimmedPath));
										}
									}
								}
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Calcola le preview delle parti da lavorare
		/// </summary>
		void InitializeCaches()
		{
			// Without an assembly nothing is rebuilt, and the dictionaries from an earlier run
			// stay as they were.
			if (assembly != null)
			{
				// Preview del pezzo
				if (this.previewObject == null)
					this.previewObject = assembly.GetGraphics(false, null);

				if (this.previewObject != null)
				{
					// An empty preview also leaves the dictionaries untouched.
					if (this.previewObject.Entities != null
						&& this.previewObject.Entities.Count > 0
						&& this.previewObject.AssemblyItems != null
						&& this.previewObject.AssemblyItems.Count > 0)
					{
						this.partGraphics = this.previewObject.GetPartItems(-1);
						this.PartMatrices = new Dictionary<int, Matrix>();
						this.PartPlaneFlags = new Dictionary<int, Dictionary<int, Tuple<PartPlane, bool>>>();
						this.solids = new Dictionary<int, Solid>();
						this.Parts = new Dictionary<int, Part>();

						foreach (var k in this.partGraphics.Keys)
						{
							// controllo cancellazione
							if (base.Cancel)
								throw new OperationCanceledException();

							// When excludedPartIds is set, only keys contained in it go on to be
							// processed.
							if (this.excludedPartIds != null)
							{
								if (this.excludedPartIds != null && this.excludedPartIds.Contains(k) == false)
									continue;
							}

							// matrice di trasformazione assoluta
							if (!this.PartMatrices.ContainsKey(k))
								this.PartMatrices.Add(k, this.previewObject.GetPartTransformation(k));

							// Creo il dizionario dei paritItem associati alle partGraphics
							PartGraphics partGraphics = this.partGraphics[k];
							// A matrix is stored for every key that gets here, but only part-item
							// graphics with an id of zero or more give a part entry and a solid.
							if (partGraphics != null && partGraphics.Type == Jalvavel.Graphics.EntityType.PartItem && partGraphics.Id > -1)
							{
								// dizionario delle parti associate ai PartItem restituiti dall'assemblaggio 
								if (!this.Parts.ContainsKey(k))
									this.Parts.Add(k, assembly.ItemCam3D.ProjectStructure.Parts.GetItemById(partGraphics.Id));
								// Converto la preview in solido da visualizzare
								Solid s = BuildCutSolid(partGraphics);
								// A null solid is not cached, so solids can hold fewer keys than
								// Parts.
								if (s != null)
								{
									if (!this.solids.ContainsKey(k))
										this.solids.Add(k, s);
								}
							}
						}
					}
				}
			}
		}

		#endregion
	}
}
