/*
 * Converts a part's toolings (folds, markings, scribings and tool paths) into CAM records. The
 * single-item ToCam extensions return null when the input is missing or unsupported. The
 * ConvertPart* methods walk one tooling list of a part, append each converted item to the matching
 * list on the passed CCam, and return the same items in a new list. Fold and mark positions go
 * through ApplyPartProtile with the owning part's profile and offset, so a part without a profile
 * yields no item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam;

public static partial class CamConverter
{
	/// <summary>
	/// Only a fold whose fold line holds exactly one curve of type Segment converts. A null fold,
	/// any other line or a part without a profile returns null.
	/// </summary>
	public static CamFold ToCam(this PartFold fold)
	{
		Point3D start = null, end = null;
		if (!(fold is null))
		{
			if (!(fold.FoldLine is null) && fold.FoldLine.Curves.Count == 1)
			{
				if (!(fold.FoldLine.Curves[0] is null))
				{
					if (fold.FoldLine.Curves[0].CurveType == CurveType.Segment)
					{
						Part part = fold.GetPart();
						Profile profile = part.GetProfile();
						var offset = part.GetOffset();
						if (profile is null)
							return null;
						var returnItem = new CamFold();
						// Fold endpoints are always mapped at the AME level, unlike marks, which
						// take their level from the marking's plane.
						returnItem.niv = Niveau.AME;

						var segment = fold.FoldLine.Curves[0] as Segment3D;
						
						var point = segment.StartPoint;
						var point2 = segment.EndPoint;
						start = ApplyPartProtile(point, profile, true, returnItem.niv, offset);
						end = ApplyPartProtile(point2, profile, true, returnItem.niv, offset);
						returnItem.StartX = start.X;
						returnItem.StartY = start.Y;
						returnItem.EndX = end.X;
						returnItem.EndY = end.Y;
						returnItem.Angle = fold.Angle;

						// Only Rounded keeps the fold radius; every other fold type becomes
						// Straight with radius 0.
						if (fold.Type == PartFoldType.Rounded)
						{
							returnItem.Type = CamFoldType.Rounded;
							returnItem.Radius = fold.Radius;
						}
						else
						{
							returnItem.Type = CamFoldType.Straight;
							returnItem.Radius = 0;
						}
						
						var status = fold.Status;
						// Any status other than DoNotMachine, including unset, maps to Normal.
						returnItem.Status = (status == ToolingStatus.DoNotMachine) ?
							FoldStatus.DoNotMachine : FoldStatus.Normal;
						return returnItem;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns null, not an empty list, when the part, its toolings or its markings are missing or
	/// empty. Otherwise cam.Mark gets the same items as the returned list.
	/// </summary>
	internal static List<CamMark> ConvertPartMarkings(
		this Part part,
		ref CCam cam)
	{
		if (!(part is null))
		{
			if (!(part.GetToolings() is null))
			{
				if (!(part.GetToolings().Markings is null))
				{
					if (part.GetToolings().Markings.Count > 0)
					{
						var returnList = new List<CamMark>();
						foreach (PartMarking marking in part.GetToolings().Markings)
						{
							CamMark[] multi = null;
							if (marking.IsMultiline == true)
							{
								var list = new List<CamMark>();
								// A multiline marking is split into separate markings (argument
								// 5). Each piece is added to the part around its own ToCam call
								// and removed right after, since ToCam looks up the part through
								// marking.GetPart().
								var markings = marking.GetSplitedMultiLineMarking(5);
								for (int i = 0; i < markings.Length; i++)
								{
									var item = markings[i];
									part.AddTooling(item, -1);
									var mark = item.ToCam();
									part.RemoveTooling(item);
									if (!(mark is null))
										list.Add(mark);
								}
								multi = list.ToArray();
							}
							else
							{
								// A single marking may convert to null; the loop below drops nulls
								// so neither list receives them.
								multi = new[] { marking.ToCam() };
							}

							for (int i = 0; i < multi.Length; i++)
							{
								var mark = multi[i];
								if (!(mark is null))
								{
									cam.Mark.Add(mark);
									returnList.Add(mark);
								}
							}
						}

						return returnList;
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Normal maps to Punching; any value not listed falls to Undefined.
	/// </summary>
	public static MarkProcess ToCam(this Cam3D.PartMarkingProcess markingProcess)
	{
		switch (markingProcess)
		{
			case Cam3D.PartMarkingProcess.LeadCut:
				return MarkProcess.Leadcut;
			case Cam3D.PartMarkingProcess.Normal:
				return MarkProcess.Punching;
			case Cam3D.PartMarkingProcess.Scribing:
				return MarkProcess.Scribing;
			case Cam3D.PartMarkingProcess.Undefined:
				return MarkProcess.Undefined;
			case Cam3D.PartMarkingProcess.Inkjet:
				return MarkProcess.Inkjet;
			case Cam3D.PartMarkingProcess.DotMarking:
				return MarkProcess.DotMarking;
			default:
				return MarkProcess.Undefined;
		}
	}

	/// <summary>
	/// Any value not listed maps to Default.
	/// </summary>
	public static MarkProcessQuality ToCam(this Cam3D.Mark3DProcessQuality markProcessQuality)
	{
		switch (markProcessQuality)
		{
			case Cam3D.Mark3DProcessQuality.High:
				return MarkProcessQuality.High;
			case Cam3D.Mark3DProcessQuality.Low:
				return MarkProcessQuality.Low;
			case Cam3D.Mark3DProcessQuality.Default:
			default:
				return MarkProcessQuality.Default;
		}
	}

	/// <summary>
	/// Needs a marking with non-empty text and a point, and an owning part with a profile;
	/// otherwise returns null.
	/// </summary>
	public static CamMark ToCam(this PartMarking marking)
	{
		if (!(marking is null))
		{
			if (!(string.IsNullOrEmpty(marking.Text)))
			{
				if (!(marking.Point is null))
				{
					var part = marking.GetPart();
					Profile profile = part.GetProfile();
					Cam3DItemOffset offset = part.GetOffset();
					if (profile is null)
						return null;
					var returnItem = new CamMark();
					Point3D point = null;
					var status = default(ToolingStatus);
					returnItem.Text = marking.Text;
					// Line feeds are removed rather than replaced, so "A\nB" becomes "AB".
					returnItem.Text = returnItem.Text.Replace("\n", "");
					returnItem.niv = GetPlane(marking.Plane);
					// The point is cloned first, so the marking's own Point object is not the one
					// handed to the profile mapping.
					point = ApplyPartProtile((Point3D)marking.Point.Clone(), profile, true, returnItem.niv, offset);
					returnItem.X = point.X;
					returnItem.Y = point.Y;
					returnItem.Z = point.Z;
					returnItem.Angle = marking.Angle;
					returnItem.Height = marking.Height;
					returnItem.Process = marking.Process.ToCam();
					status = marking.Status;
					// Only DoNotMachine and the default status set Status here; any other status
					// leaves the value CamMark starts with.
					if (status == ToolingStatus.DoNotMachine)
					{
						returnItem.Status = MarkStatus.DoNotMachine;
					}
					else if (status == default(ToolingStatus))
					{
						returnItem.Status = MarkStatus.Normal;
					}


					var type = marking.Type;
					switch (type)
					{
					case PartMarkingType.Manual:
						returnItem.Type = MarkType.Manual;
						break;
					// The automatic types overwrite the status set above. For example, an
					// automatic DoNotMachine marking ends as AutoWithLocation or
					// AutoWithoutLocation.
					case PartMarkingType.AutomaticWithLocation:
						returnItem.Status = MarkStatus.AutoWithLocation;
						returnItem.Type = MarkType.Automatic;
						break;
					case PartMarkingType.AutomaticWithoutLocation:
						returnItem.Status = MarkStatus.AutoWithoutLocation;
						returnItem.Type = MarkType.Automatic;
						break;
					case PartMarkingType.Assembly:
						returnItem.Type = MarkType.Assembly;
						break;
					case PartMarkingType.ErectionMark:
						returnItem.Type = MarkType.ErectionMark;
						break;
					default:
						returnItem.Type = MarkType.Undefined;
						break;
					}

					returnItem.ProcessQuality = marking.ProcessQuality.ToCam();

					return returnItem;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Same pattern as ConvertPartMarkings: one scribing may give several paths, and all non-null
	/// results go into both cam.Scribing and the returned list. Returns null when there are no
	/// scribings.
	/// </summary>
	internal static List<CamPath> ConvertPartScribings(this Part part, ref CCam cam)
	{
		if (!(part is null))
		{
			if (!(part.GetToolings() is null))
			{
				if (!(part.GetToolings().Scribings is null))
				{
					if (part.GetToolings().Scribings.Count > 0)
					{
						List<CamPath> returnList = new List<CamPath>();
						foreach (PartScribing scribing in part.GetToolings().Scribings)
						{
							List<CamPath> result = scribing.ToCam();
							if (!(result is null))
							{
								foreach (CamPath temp in result)
								{
									cam.Scribing.Add(temp);
									returnList.Add(temp);
								}
							}
						}

						return returnList;
					}
				}
			}
		}

		return null;
	}

	public static List<CamPath> ToCam(this PartScribing scribing)
	{
		// A new converter is built for each scribing, and its list is returned as is, null
		// included.
		var converter = new ScribingBaseCamPathConverter(scribing);
		return converter.ToCamPath();
	}

	/// <summary>
	/// Same pattern for tool paths: each non-null result list is flattened into cam.Toolpath and
	/// the returned list, with null when the part has no tool paths.
	/// </summary>
	internal static List<CamToolPath> ConvertPartToolpath(this Part part, ref CCam cam)
	{
		if (!(part is null))
		{
			if (!(part.GetToolings() is null))
			{
				if (!(part.GetToolings().ToolPaths is null))
				{
					if (part.GetToolings().ToolPaths.Count > 0)
					{
						List<CamToolPath> returnList = new List<CamToolPath>();
						foreach (PartToolPath toolpath in part.GetToolings().ToolPaths)
						{
							var result = toolpath.ToCam();
							if (!(result is null))
							{
								foreach (var temp in result)
								{
									cam.Toolpath.Add(temp);
									returnList.Add(temp);
								}
							}
						}

						return returnList;
					}
				}
			}
		}

		return null;
	}
}
