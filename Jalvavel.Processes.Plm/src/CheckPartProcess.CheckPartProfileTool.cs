/*
 * Checks each profile solid of one part plane against the part's tooling solids and returns the
 * problems found as PartCheckingError values. CheckPartProfileTool first clips every tooling solid
 * to the part with Eyeshot Boolean operations. Then, for each profile, it runs intersection, union
 * and difference tests against the positive tooling solids, their clipped forms, an offset marking
 * solid and the later profiles, and records the outcomes in six flags. Each raised flag becomes
 * one error tied to the profile's element data, and duplicates are skipped. A failure while
 * clipping ends the check at once, while a failure inside one profile's tests only marks that
 * profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;

using ValvoNia.Cad.Cam3D;
using NormeLin.Base;
using NormeLin.Base.EventClass;
using Jalvavel.Graphics.GraphicsData;
namespace Jalvavel.Processes.Plm
{
	public partial class CheckPartProcess : ApplicationProcess<CheckPartArgs, UpdateData[]>
	{
		private static PartCheckingError[] CheckPartProfileTool(Solid part, Dictionary<PartPlane, List<Solid>> partProfileSolidListsByPartPlane, PartPlane partPlane, Dictionary<ToolingSolidType, List<Solid>> toolingSolidListsByToolingSolidType, Design graphicsControl)
		{
			Solid[] intersectionSolids = null;
			Solid toolingSolid = null, toolingForbiddenSolid = null;
			// The indexer throws KeyNotFoundException before any check if partPlane is not a key
			// of the dictionary.
			List<Solid> preProfilePartSolidList = partProfileSolidListsByPartPlane[partPlane];
			List<PartCheckingError> checkingErrorList = new List<PartCheckingError>();
			// For each tooling type this holds exactly one clipped solid per source tooling solid,
			// in the same order, so the profile loop can read both lists with one index.
			Dictionary<ToolingSolidType, List<Solid>> intersectToolingSolidListsByToolingSolidType = new Dictionary<ToolingSolidType, List<Solid>>();
			foreach (ToolingSolidType sortedToolingSolidType in toolingSolidListsByToolingSolidType.Keys)
			{
				intersectToolingSolidListsByToolingSolidType.Add(sortedToolingSolidType, new List<Solid>());
				List<Solid> preToolingSolidList = toolingSolidListsByToolingSolidType[sortedToolingSolidType];

				// A null source list leaves its type with an empty clipped list.
				if (preToolingSolidList == null) continue;

				foreach (Solid toolingSolid1 in preToolingSolidList)
				{
					Solid intersectedSolid = null;
					try
					{
						intersectionSolids = Solid.Intersection(toolingSolid1, part, 0);
						// When the intersection is null, empty or splits into several solids, the
						// whole part stands in as the clipped solid, so the list stays aligned
						// with its source.
						if (intersectionSolids != null && intersectionSolids.Length == 1) intersectedSolid = intersectionSolids[0];
						else intersectedSolid = part;
					}
					catch
					{
						// Any exception while clipping abandons the check. The profile loop has
						// not run yet, so the result holds only this single error.
						PartCheckingError checkPartProfileSolidModelingError = new PartCheckingError();
						checkPartProfileSolidModelingError.ErrorType = bz.CheckingProfileSolidModeling;
						checkingErrorList.Add(checkPartProfileSolidModelingError);
						return checkingErrorList.ToArray();
					}
					if (intersectedSolid != null) intersectToolingSolidListsByToolingSolidType[sortedToolingSolidType].Add(intersectedSolid);
				}
			}
			Solid offsetMarkingSolid = null;
			// Each profile is checked on its own, and an exception in its tests adds a
			// ToolingSolidModeling error for that profile before moving to the next.
			for (Int32 profileIndex = 0; profileIndex < preProfilePartSolidList.Count; profileIndex++)
			{
				Solid profileSolid = preProfilePartSolidList[profileIndex];
				// This call sits outside the per-profile try, so an exception here leaves the
				// method.
				SolidData profileSolidData = cc.GetSolidData(profileSolid);
				// Only positive tooling solids drive the flag tests; negative ones are read only
				// when flag 1 is raised.
				ToolingSolidType toolingSolidType = ToolingSolidType.Positive;
				try
				{
					// Flags 0 to 5 map in order to the error types raised below; flag 0 starts
					// raised and is cleared only when the positive list passes validation.
					bool[] errorIndicators = new bool[6];
					errorIndicators[0] = true;
					if (toolingSolidListsByToolingSolidType[toolingSolidType] != null && CheckPartProcess.IsErrorToolingSolidValidationValid(toolingSolidListsByToolingSolidType[toolingSolidType])) errorIndicators[0] = false;

					offsetMarkingSolid = null;
					for (Int32 i = 0; toolingSolidListsByToolingSolidType[toolingSolidType] != null && i < toolingSolidListsByToolingSolidType[toolingSolidType].Count; i++)
					{
						// Flags 2 to 5 are reset for every tooling solid, so their final values
						// come from the last positive tooling solid; if that one misses the
						// profile, all four end false.
						errorIndicators[2] = false;
						errorIndicators[3] = false;
						errorIndicators[4] = false;
						errorIndicators[5] = false;
						toolingSolid = toolingSolidListsByToolingSolidType[toolingSolidType][i];
						toolingForbiddenSolid = intersectToolingSolidListsByToolingSolidType[toolingSolidType][i];

						intersectionSolids = Solid.Intersection(profileSolid, toolingSolid, 0);
						errorIndicators[1] = false;
						// A profile that does not touch this tooling solid raises no flags for it.
						if (intersectionSolids == null || intersectionSolids.Length == 0) continue;

						errorIndicators[2] = true;
						errorIndicators[3] = true;
						errorIndicators[4] = true;
						errorIndicators[5] = true;

						intersectionSolids = Solid.Intersection(profileSolid, toolingForbiddenSolid, 0);
						// Touching the full tooling solid but not its part-clipped form raises
						// ToolingInsideAnotherTooling.
						if (intersectionSolids != null && intersectionSolids.Length != 0) errorIndicators[2] = false;

						// Union followed by difference leaves nothing only when the profile lies
						// wholly inside the clipped tooling; if the union is not exactly one
						// solid, flag 3 stays raised.
						intersectionSolids = Solid.Union(toolingForbiddenSolid, profileSolid, tolerance: 0);
						if (intersectionSolids != null && intersectionSolids.Length == 1)
						{
							intersectionSolids = Solid.Difference(intersectionSolids[0], toolingForbiddenSolid, 0);
							if (intersectionSolids == null || intersectionSolids.Length == 0) errorIndicators[3] = false;
						}

						// When no offset marking solid is produced, flags 4 and 5 stay raised, and
						// flag 4 then reports a modeling error.
						offsetMarkingSolid = cc.GetOffsetMarkingSolid(profileSolid, true, graphicsControl);
						if (offsetMarkingSolid != null)
						{
							intersectionSolids = Solid.Union(toolingForbiddenSolid, offsetMarkingSolid, tolerance: 0);
							if (intersectionSolids != null && intersectionSolids.Length == 1)
							{
								// The same containment test applied to the offset marking solid:
								// an empty difference means the offset still fits inside the
								// clipped tooling.
								intersectionSolids = Solid.Difference(intersectionSolids[0], toolingForbiddenSolid, 0);
								if (intersectionSolids == null || intersectionSolids.Length == 0) errorIndicators[4] = false;

								errorIndicators[5] = false;
								// Only later profiles are compared, so each pair is tested once
								// and the error is attached to the earlier profile; the last
								// profile can only raise flag 5 through the raised default.
								for (Int32 j = 0; j < preProfilePartSolidList.Count; j++)
								{
									if (j <= profileIndex) continue;
									Solid comparingProfileSolid = preProfilePartSolidList[j];
									intersectionSolids = Solid.Intersection(profileSolid, comparingProfileSolid, 0);
									if (intersectionSolids == null) continue;
									if (intersectionSolids.Length == 0) continue;
									errorIndicators[5] = true;
									break;
								}
							}
						}
					}
					if (errorIndicators[0])
					{
						// The exception is caught at once, so its only effect is adding its error
						// unless List.Contains already finds an equal one.
						try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingForbidden }); }
						catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); }
					}
					if (errorIndicators[1])
					{
						Boolean toolingOutOfSurface = true;
						if (toolingSolidListsByToolingSolidType.ContainsKey(ToolingSolidType.Negative) && toolingSolidListsByToolingSolidType[ToolingSolidType.Negative] != null && toolingSolidListsByToolingSolidType[ToolingSolidType.Negative].Count > 0)
						{
							for (Int32 i = 0; i < toolingSolidListsByToolingSolidType[ToolingSolidType.Negative].Count; i++)
							{
								intersectionSolids = Solid.Intersection(profileSolid, toolingSolidListsByToolingSolidType[ToolingSolidType.Negative][i], 0);
								if ((intersectionSolids != null) && (intersectionSolids.Length >= 0))
								{
									toolingOutOfSurface = false;
									break;
								}
							}
						}
						if (toolingOutOfSurface)
						{
							try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingOutOfSurface }); }
							catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); }
						}
						else
						{
							try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingForbidden }); }
							catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); }
						}
					}
					if (errorIndicators[2])
					{
						try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingInsideAnotherTooling }); }
						catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); }
					}
					if (errorIndicators[3])
					{
						try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingOutOfSurface }); }
						catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); }
					}
					if (errorIndicators[4])
					{
						// The same flag yields ToolingOnSurfaceEdgeGap when an offset marking
						// solid exists, and ToolingSolidModeling otherwise.
						if (offsetMarkingSolid != null)
						{
							try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingOnSurfaceEdgeGap }); }
							catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); }
						}
						else
						{
							try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingSolidModeling }); }
							catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); }
						}
					}
					if (errorIndicators[5])
					{
						try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingIntersectionWithAnotherOne }); }
						catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); }
					}
				}
				catch { try { throw new PartCheckingException(new PartCheckingError() { ElementData = profileSolidData.ElementData, ErrorType = bz.ToolingSolidModeling }); } catch (PartCheckingException e) { if (!(checkingErrorList.Contains(e.CheckingError))) checkingErrorList.Add(e.CheckingError); } }
			}
			// Returns an empty array when no profile raised a flag, including when the plane has
			// no profiles.
			return checkingErrorList.ToArray();
		}
	}
}
