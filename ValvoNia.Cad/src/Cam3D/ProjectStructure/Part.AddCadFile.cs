/*
 * Methods of Part that replace the part's single CAD file entry in ItemCam3D.PartData.CadFiles,
 * convert the part to another file type, and rebuild a beam part from its stored CAM string. Both
 * setters remove whatever GetCadFile returns before adding, so each call leaves at most one entry
 * from this part's side. GetCadCam3D parses the CAM string into a new Cam3D and takes its first
 * part. It then groups contour, lead-cut and cut-scribing paths by plane and replaces that part's
 * toolings with the per-plane results of PartContour.MergeWithCuts.
 */
namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    using ValvoNia.Cad.Cam3D.PartData;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>, ICam3DItem, ICloneable, IDisposable, ICam3DListView<PartStructuresView, PartStructureView>, ICam3DListView<Toolings.PartToolingsView, Toolings.PartToolingView>
    {
		#region [ Set ]

		public void AddCadFile(PartCadFile cadFile)
		{
			// Each guard returns silently, so a missing ItemCam3D, a negative id, a null file or
			// an Unknown type leaves CadFiles untouched.
			if (ItemCam3D == null) { return; }
			if (id <= -1) { return; }
			if (cadFile == null) { return; }

			if (cadFile.FileType == CadFileType.Unknown) { return; }

			// The remove comes before the add, so the new file replaces rather than joins the
			// previous one.
			PartCadFile oldCadFile = GetCadFile();
			if (oldCadFile != null)
			{
				ItemCam3D.PartData.CadFiles.Remove(oldCadFile);
			}	
			ItemCam3D.PartData.CadFiles.Add(cadFile);
		}

		public void SetCadFileType(CadFileType fileType)
		{
			if (ItemCam3D == null) { return; }
			if (id <= -1) { return; }

			if (fileType == CadFileType.Unknown) { return; }

			PartCadFile cadFile = GetCadFile();
			if (cadFile != null)
			{
				ItemCam3D.PartData.CadFiles.Remove(cadFile);
			}

			// Builds an entry with this part's id, the requested type and empty content,
			// discarding any content the old file held.
			cadFile = new PartCadFile(id, fileType, "");
			ItemCam3D.PartData.CadFiles.Add(cadFile);
		}

		#endregion [ Set ]

		#region [ Convert ]

		public ICadFile ConvertTo(CadFileType fileType, object options = null)
			=> CadFile.ConvertCam3D(fileType, this, options);
		
		#endregion [ Convert ]

		#region [ View ]

		#region { Cad Cam 3D }

		/// <summary>
		/// Returns null unless this item is a Part whose profile is a Beam and whose CAM string
		/// parses into a Cam3D part; the result is that parsed part, not this instance.
		/// </summary>
		public Part GetCadCam3D()
		{
			if (ItemCam3D == null) { return null; }
			if (ItemCam3D.Type != Cam3DType.Part) { return null; }

			if (GetProfileItem() == null) { return null; }
			if (GetProfileItem().ProfileType != ProfileType.Beam) { return null; }

			PartCam cam = GetCam();
			if (cam == null) { return null; }
			if (string.IsNullOrEmpty(cam.CamString)) { return null; }
			ICadFile cadFile = CadFile.GetFromString(CadFileType.CAM, cam.CamString);
			if (cadFile == null) { return null; }
			Cam3D cadCam = cadFile.ConvertToCam3D(null);
			if (cadCam == null) { return null; }
			if (cadCam.Type != Cam3DType.Part) { return null; }
			Part part = cadCam.ProjectStructure.Parts.GetFirst();
			if (part == null) { return null; }

			// Cloned before ClearToolings below, so the collection read afterwards still holds the
			// original toolings.
			ValvoNia.Cad.Cam3D.Toolings.PartToolings toolings = (ValvoNia.Cad.Cam3D.Toolings.PartToolings)part.GetToolings().Clone();
			if (toolings == null) { return part; }
			if (toolings.Count <= 0) { return part; }
            // Returning here skips ClearToolings, so the part keeps its parsed toolings unchanged.
            if (toolings.Items.Where(t=> t.ToolingType == ToolingType.Contour).Count() <= 0) { return part; }      //If no Contour exists return Part with toolings

			Dictionary<PartPlane, List<Path3D>> outlines = new Dictionary<PartPlane, List<Path3D>>();
			Dictionary<PartPlane, List<Path3D>> inline = new Dictionary<PartPlane, List<Path3D>>();

			// From here on, only MergeWithCuts results are added back; toolings of other types,
			// and paths on planes without an outline, are not restored.
			part.ClearToolings();

			// The cast to PartContour runs only after the Contour type check has passed, because
			// && short-circuits.
			List<Toolings.PartTooling> contours = toolings.Where(t => t.ToolingType == ToolingType.Contour && ((Toolings.PartContour)t).Type == PartContourType.Outline).ToList();
			if (contours != null && contours.Count > 0)
			{
				foreach (Toolings.PartContour contour in contours)
				{
					// Unknown-plane contours and empty paths are skipped, so Unknown never becomes
					// a dictionary key.
					if (contour.Plane == PartPlane.Unknown) { continue; }
					Path3D path = contour.Contour;
					if (path == null || path.Curves == null || path.Curves.Count <= 0) { continue; }
					if (!outlines.ContainsKey(contour.Plane))
					{
						outlines.Add(contour.Plane, new List<Path3D>());
					}
					outlines[contour.Plane].Add(contour.Contour);
				}
			}

			contours = toolings.Where(t => t.ToolingType == ToolingType.Contour && ((Toolings.PartContour)t).Type == PartContourType.Inline).ToList();
			if (contours != null && contours.Count > 0)
			{
				foreach (Toolings.PartContour contour in contours)
				{
					if (contour.Plane == PartPlane.Unknown) { continue; }
					Path3D path = contour.Contour;
					if (path == null || path.Curves == null || path.Curves.Count <= 0) { continue; }
					if (!inline.ContainsKey(contour.Plane))
					{
						inline.Add(contour.Plane, new List<Path3D>());
					}
					inline[contour.Plane].Add(contour.Contour);
				}
			}

			Dictionary<PartPlane, List<Path3D>> leadCuts = new Dictionary<PartPlane, List<Path3D>>();

			List<Toolings.PartTooling> laedcuts = toolings.Where(t => t.ToolingType == ToolingType.Leadcut).ToList();
			if (laedcuts != null && laedcuts.Count > 0)
			{
				foreach (Toolings.PartLeadcut laedcut in laedcuts)
				{
					if (laedcut.Plane == PartPlane.Unknown) { continue; }
					Path3D path = laedcut.Path;
					if (path == null || path.Curves == null || path.Curves.Count <= 0) { continue; }
					if (!leadCuts.ContainsKey(laedcut.Plane))
					{
						leadCuts.Add(laedcut.Plane, new List<Path3D>());
					}
					leadCuts[laedcut.Plane].Add(laedcut.Path);
				}
			}

			// Cut-type scribings go into the same leadCuts lists, so MergeWithCuts receives both
			// kinds in one list per plane.
			List<Toolings.PartTooling> cuts = toolings.Where(t => t.ToolingType == ToolingType.Scribing && ((Toolings.PartScribing)t).Type == PartScribingType.Cut).ToList();
			if (cuts != null && cuts.Count > 0)
			{
				foreach (Toolings.PartScribing cut in cuts)
				{
					if (cut.Plane == PartPlane.Unknown) { continue; }
					Path3D path = cut.Path;
					if (path == null || path.Curves == null || path.Curves.Count <= 0) { continue; }
					if (!leadCuts.ContainsKey(cut.Plane))
					{
						leadCuts.Add(cut.Plane, new List<Path3D>());
					}
					leadCuts[cut.Plane].Add(cut.Path);
				}
			}

			// Only planes with at least one outline produce merges; missing inline or cut lists
			// are passed as null rather than empty. For example, two outlines, one inline and no
			// cuts on a plane give MergeWithCuts(plane, [o1, o2], [i1], null).
			foreach (PartPlane plane in Enum.GetValues(typeof(PartPlane)))
			{
				if (!outlines.ContainsKey(plane)) { continue; }
				if (outlines[plane] == null || outlines[plane].Count <= 0) { continue; }
				List<Path3D> mOutlines = outlines[plane];
				List<Path3D> mInline = null;
				if (inline.ContainsKey(plane))
				{
					if (inline[plane] != null && inline[plane].Count > 0)
					{
						mInline = inline[plane];
					}
				}
				List<Path3D> mLeadCuts = null;
				if (leadCuts.ContainsKey(plane))
				{
					if (leadCuts[plane] != null && leadCuts[plane].Count > 0)
					{
						mLeadCuts = leadCuts[plane];
					}
				}

				List<Toolings.PartContour> contourMerges = Toolings.PartContour.MergeWithCuts(plane, mOutlines, mInline, mLeadCuts);
				if (contourMerges == null || contourMerges.Count <= 0) { continue; }
				foreach (Toolings.PartContour merge in contourMerges)
				{
					// Each merged contour is added with index -1.
					part.AddTooling(merge, -1);
				}
			}

			return part;
		}

		#endregion { Cad Cam 3D }

		#endregion [ View ]
	}
}
