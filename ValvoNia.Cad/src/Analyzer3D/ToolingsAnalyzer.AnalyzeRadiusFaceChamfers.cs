/*
 * Finds chamfers on the flat side faces of a part and on the cylindrical faces that share edges
 * with them, for qualifying profile types. AnalyzeRadiusFaceChamfers groups the brep's faces by
 * part plane with GetPlanesByFace. FindAdjacentCylindricalFaces then matches cylindrical faces to
 * those planes. Both sets of faces are passed, loop by loop, through ClassifyContourChamfers, and
 * each face's Pair collects the results. The plane and cylinder dictionaries are then handed to
 * ClearOutToolingsAndFindRelevant3dProfile, which produces the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace ValvoNia.Cad.Analyzer3D
{
	/// <summary>
	/// This class implements methods for analyzing the toolings on a solid
	/// consisting of Brep.
	/// </summary>
	public partial class ToolingsAnalyzer : System.IDisposable
	{
		/// <summary>
		/// Returns null when the profile does not qualify, when no plane faces are found, or when
		/// no qualifying cylindrical face exists. Otherwise it returns the result of
		/// ClearOutToolingsAndFindRelevant3dProfile. As a side effect, it appends one chamfer list
		/// per trim loop to each Pair's Chamfers.
		/// </summary>
		private Dictionary<ValvoNia.Cad.Cam3D.PartPlane, global::System.Collections.Generic.List<global::System.Tuple<global::System.Collections.Generic.List<global::devDept.Eyeshot.Entities.CompositeCurve>, global::System.Collections.Generic.List<global::System.Collections.Generic.List<global::ValvoNia.Cad.Cam3D.Toolings.PartChamfer>>>>> AnalyzeRadiusFaceChamfers(global::ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem partProfileItem, global::devDept.Eyeshot.Entities.Brep brep)
		{
			global::ValvoNia.Cad.Cam3D.BaseData.Profile profile = partProfileItem.GetProfile();
			// An M profile passes only with a positive web radius, so an M profile whose web
			// radius is 0.0 is skipped. U3 and L2 subtypes pass whatever their type.
			if ((profile.Type == SectionType.M && profile.GetWebRadius() > 0.0) || profile.SubType == SectionSubType.U3 || profile.SubType == SectionSubType.L2)
			{
				global::System.Collections.Generic.Dictionary<global::ValvoNia.Cad.Cam3D.PartPlane, global::System.Collections.Generic.List<Pair>> dictionary2 = GetPlanesByFace(brep, partProfileItem, analyzerOptions.Precision);
				if (dictionary2 != null)
				{
					// The back web is kept only for M profiles, so its faces are never classified
					// for other types.
					if (dictionary2.ContainsKey(ValvoNia.Cad.Cam3D.PartPlane.BackWeb) && profile.Type != SectionType.M)
					{
						dictionary2.Remove(ValvoNia.Cad.Cam3D.PartPlane.BackWeb);
					}
				}
				if (dictionary2 != null && dictionary2.Count > 0)
				{
					// Runs before any chamfers are added, so it sees only the side faces found by
					// GetPlanesByFace.
					Dictionary<ValvoNia.Cad.Cam3D.PartPlane, List<Pair>> dictionary3 = FindAdjacentCylindricalFaces(brep, profile.Type, dictionary2);
					foreach (global::ValvoNia.Cad.Cam3D.PartPlane item in dictionary2.Keys)
					{
						// The thickness is taken once per plane at the origin point, and the same
						// value is used for that plane's cylindrical faces below.
						double thickness = profile.GetThickness(new global::ValvoNia.Cad.Geometry.Geometry3D.Point3D(), item, false);
						foreach (Pair item2 in dictionary2[item])
						{
							global::devDept.Eyeshot.Entities.ICurve[] orientedTrimLoops = item2.Face.GetOrientedTrimLoops(brep.Edges);
							// A null loop array skips the face without adding any chamfer list.
							for (int i = 0; orientedTrimLoops != null && i < orientedTrimLoops.Length; i++)
							{
								global::System.Collections.Generic.List<global::System.Tuple<global::ValvoNia.Cad.Cam3D.Toolings.PartChamfer, global::devDept.Eyeshot.Entities.ICurve>> collection;
								if (orientedTrimLoops[i] is global::devDept.Eyeshot.Entities.CompositeCurve)
								{
									collection = ClassifyContourChamfers(brep, partProfileItem, item2.Face, orientedTrimLoops[i] as global::devDept.Eyeshot.Entities.CompositeCurve, thickness, 0.001);
								}
								else
								{
									// A single trim curve is wrapped in a CompositeCurve so that
									// ClassifyContourChamfers always gets a composite loop.
									collection = ClassifyContourChamfers(brep, partProfileItem, item2.Face, new global::devDept.Eyeshot.Entities.CompositeCurve(orientedTrimLoops[i]), thickness, 0.001);
								}
								// Only the chamfers are kept, and the curves in Item2 are dropped.
								// The lists are appended in trim-loop order, one list per loop,
								// including empty ones.
								item2.Chamfers.Add(collection.Select(c => c.Item1).ToList());
							}
						}
						// Cylindrical faces next to this plane are classified with a tolerance of
						// 1E-06, which is tighter than the 0.001 used for the flat faces.
						if (dictionary3 != null && dictionary3.ContainsKey(item))
						{
							foreach (Pair item3 in dictionary3[item])
							{
								global::devDept.Eyeshot.Entities.ICurve[] orientedTrimLoops = item3.Face.GetOrientedTrimLoops(brep.Edges);
								for (int j = 0; orientedTrimLoops != null && j < orientedTrimLoops.Length; j++)
								{
									global::System.Collections.Generic.List<global::System.Tuple<global::ValvoNia.Cad.Cam3D.Toolings.PartChamfer, global::devDept.Eyeshot.Entities.ICurve>> collection2;
									if (orientedTrimLoops[j] is global::devDept.Eyeshot.Entities.CompositeCurve)
									{
										collection2 = ClassifyContourChamfers(brep, partProfileItem, item3.Face, orientedTrimLoops[j] as global::devDept.Eyeshot.Entities.CompositeCurve, thickness, 1E-06);
									}
									else
									{
										collection2 = ClassifyContourChamfers(brep, partProfileItem, item3.Face, new global::devDept.Eyeshot.Entities.CompositeCurve(orientedTrimLoops[j]), thickness, 1E-06);
									}
									item3.Chamfers.Add(collection2.Select(c => c.Item1).ToList());
								}
							}
						}
					}
					// The Count can be above zero even when every list is empty, because
					// FindAdjacentCylindricalFaces creates a key for every plane as soon as it
					// finds one qualifying cylindrical face.
					if (dictionary3 != null && dictionary3.Count > 0)
					{
						return ClearOutToolingsAndFindRelevant3dProfile(brep, dictionary2, dictionary3);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Collects the non-planar cylindrical faces whose axis lies along X and that share at
		/// least one edge curve with a face of a given plane. The results are grouped under the
		/// same plane keys. A face can be listed under several planes.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<global::ValvoNia.Cad.Cam3D.PartPlane, global::System.Collections.Generic.List<Pair>> FindAdjacentCylindricalFaces(global::devDept.Eyeshot.Entities.Brep brep, global::ValvoNia.Cad.Cam3D.SectionType sectionType, global::System.Collections.Generic.Dictionary<global::ValvoNia.Cad.Cam3D.PartPlane, global::System.Collections.Generic.List<Pair>> planeFaces)
		{
			global::System.Collections.Generic.Dictionary<global::ValvoNia.Cad.Cam3D.PartPlane, global::System.Collections.Generic.List<Pair>> dictionary = new global::System.Collections.Generic.Dictionary<global::ValvoNia.Cad.Cam3D.PartPlane, global::System.Collections.Generic.List<Pair>>();
			for (int i = 0; i < brep.Faces.Length; i++)
			{
				// Only the first surface returned by the conversion is examined.
				global::devDept.Eyeshot.Entities.Surface surface = brep.Faces[i].ConvertToSurface(null).First<global::devDept.Eyeshot.Entities.Surface>();
				if (surface != null)
				{
					if (!(surface is global::devDept.Eyeshot.Entities.CylindricalSurface))
					{
						global::devDept.Eyeshot.Entities.RevolvedSurface revolvedSurface;
						// A surface that is not a CylindricalSurface directly is still accepted if
						// its revolved form is one.
						surface.TryGetRevolved(out revolvedSurface);
						if (revolvedSurface != null && revolvedSurface is global::devDept.Eyeshot.Entities.CylindricalSurface)
						{
							surface = revolvedSurface;
						}
					}
					// The axis must be parallel to X in either direction. For example, an axis of
					// (1,0,0) or (-1,0,0) passes, but (0.7,0.7,0) fails because |Y| is 0.7.
					if (surface is global::devDept.Eyeshot.Entities.CylindricalSurface && global::System.Math.Abs((surface as global::devDept.Eyeshot.Entities.RevolvedSurface).Axis.Y) < 0.0001 && global::System.Math.Abs((surface as global::devDept.Eyeshot.Entities.RevolvedSurface).Axis.Z) < 0.0001)
					{
						global::devDept.Eyeshot.Entities.PlanarSurface planarSurface = null;
						surface.TryGetPlanar(out planarSurface);
						// A surface that also converts to a planar surface is excluded.
						if (planarSurface == null)
						{
							// Only the curve indices of the face's first loop are compared.
							List<int> faceCurveIndexList = brep.Faces[i].Loops[0].Segments.Select((global::devDept.Eyeshot.Entities.Brep.OrientedEdge s) => s.CurveIndex)
								.ToList<int>();
							foreach (global::ValvoNia.Cad.Cam3D.PartPlane item in planeFaces.Keys)
							{
								if (!dictionary.ContainsKey(item))
								{
									dictionary.Add(item, new global::System.Collections.Generic.List<Pair>());
								}

								IEnumerator<Pair> enumerator2 = planeFaces[item].GetEnumerator();
								try
								{
									while (enumerator2.MoveNext())
									{
										List<int> curveIndexList = enumerator2.Current.GetCurveIndexList(0);
										List<int> list = global::System.Linq.Enumerable.Intersect<int>(faceCurveIndexList, curveIndexList).ToList<int>();
										// A single shared curve index is enough to count the faces
										// as adjacent.
										if (list != null && list.Count > 0)
										{
											dictionary[item].Add(new Pair(brep, brep.Faces[i]));
											// The break stops the search after the first match, so
											// a face is added at most once per plane.
											break;
										}
									}
								}
								finally
								{
									enumerator2.Dispose();
								}
							}
						}
					}
				}
			}
			return dictionary;
		}
	}
}
