/*
 * Post-processes a cut part's toolings. PostProcessScribing turns plain plane-1 holes into
 * scribings and removes the converted holes. GetSPsForMeta finds the starting points for a nest
 * row's part in PNI-origin metadata, falling back to the fabjob row's newest metadata entry.
 * PostProcessHMill adds countersink hole-measurement holes for circular internal contours when the
 * part has chamfers; without chamfers it sends circular and slot internal contours to rework
 * scribing and marks them as milled. The methods share only the part passed in, and
 * PostProcessHMill reports through the toolingGrants reference.
 */
using Core = ValvoNia;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Data;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Plm.NotchTool.Macros;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Met
{
	public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
	{
		private void PostProcessScribing(Part cutPart, double scribePositionOffset)
		{
			// A part with no toolings or no hole list is left unchanged.
			List<PartHole> holes = cutPart.GetToolings()?.Holes;
			if (holes == null)
				return;
			IEnumerable<PartHole> filteredHoles = holes.Where(hol => hol.Geometry == PartHoleGeometry.Hole && hol.Plane == PartPlane.Plane1);
			List<PartHole> holesWithoutScribing = new List<PartHole>();
			foreach (PartHole hol in filteredHoles)
			{
				PartScribing[] scribings = PartHole.ConvertPointToScribing(hol, scribePositionOffset);
				// A hole that yields no scribings is kept below, so its machining information
				// stays on the part.
				if (scribings == null || scribings.Length == 0)
				{
					holesWithoutScribing.Add(hol);
					continue;
				}
				// Every scribing from a hole gets the same fixed plane, quality, process and type
				// before it is added to the part.
				foreach (PartScribing scribing in scribings)
				{
					scribing.Plane = PartPlane.Plane1;
					scribing.ProcessQuality = PartScribingProcessQuality.Routing;
					scribing.Process = PartScribingProcess.Plasma;
					scribing.Type = PartScribingType.ScribingMarkingAndMachining;
					cutPart.GetToolings().Add(scribing);
				}
			}
			// The same filter is applied again, and the result is materialized with ToList, so
			// removing holes does not disturb the enumeration of the hole list.
			List<PartHole> holesToRemove = holes.Where(hol => hol.Geometry == PartHoleGeometry.Hole && hol.Plane == PartPlane.Plane1 && !holesWithoutScribing.Contains(hol)).ToList();
			foreach (PartHole hol in holesToRemove)
			{
				cutPart.GetToolings().Remove(hol);
			}
		}

		private List<Core.Base.StartingPoint> GetSPsForMeta(Nestdet_Row nestdetRow, FabjobMetaDataInfo pniorigin, Fabjob_Row fabjobRow = null)
		{
			List<Core.Base.StartingPoint> startingPoints = null;
			// The fabjob fallback is used only when the caller passed no metadata and the row is
			// flagged as PNI origin.
			if (pniorigin == null && fabjobRow != null && fabjobRow.IsPniOrigin())
			{
				FabjobMetaData metaData = fabjobRow.MetaData;
				if (metaData != null && metaData.Count > 0)
				{
					// The entry with the latest ProcessingDate wins.
					pniorigin = metaData.OrderByDescending(x => x.ProcessingDate).First();
				}
			}
			if (pniorigin != null && pniorigin.Content != null && pniorigin.Content.Count > 0)
			{
				foreach (MetaDataItem metaDataItem in pniorigin.Content)
				{
					if (!(metaDataItem is PartEntityBase))
						continue;
					PartEntityBase partEntityBase = (PartEntityBase)metaDataItem;
					// The first entity whose PartId matches the row's PCE_ID supplies the result;
					// if none matches, null is returned.
					if (partEntityBase.PartId != nestdetRow.PCE_ID.ToInt32())
						continue;
					startingPoints = partEntityBase.StartingPoints;
					break;
				}
			}
			return startingPoints;
		}

		private void PostProcessHMill(int dptId, string WI, Part cutPart, ref SolrozoCamDrafterToolingGrants toolingGrants, double scribePositionOffset)
		{
			Path3D outline;
			PartToolings cutPartToolings = cutPart.GetToolings();
			// This branch needs more than one contour and at least one chamfer. The else branch
			// handles the same contour condition when there are no chamfers, and parts with one
			// contour or fewer get nothing.
			if (cutPartToolings.Contours != null && cutPartToolings.Contours.Count > 1
				&& cutPartToolings.Chamfers != null && cutPartToolings.Chamfers.Count > 0)
			{
				var filteredContours = cutPartToolings.Contours.Where(cont => cont.Type == PartContourType.Internal);
				foreach (PartContour cont in filteredContours)
				{
					var contourPlane = cont.Plane;

					outline = cont.Contour.GetWithoutMultiArcs(cont.Plane.GetPlane());

					if (!outline.IsCircle())
						continue;

					// This check does not depend on the current contour, so one circular tapping
					// chamfer makes every contour skip.
					List<PartChamfer> existingChamfers = cutPartToolings.Chamfers.FindAll(chm => chm.Path3D.IsCircle());
					if (existingChamfers != null && existingChamfers.Exists(cham => (cham.Type == PartChamferType.OutwardsTapping || cham.Type == PartChamferType.InwardsTapping)))
						continue;

					Circle3D holeCenter = outline.Curves[0] as Circle3D;
					if (holeCenter == null)
						continue;
					// The countersink tool is chosen by the circle's diameter, and a contour with
					// no matching tool gets no tooling.
					GenericTool hmillTool = WsParamGetter.GetTool(dptId, WI, Core.Base.Enums.ToolType.Countersink, holeCenter.Diameter);
					if (hmillTool == null)
						continue;

					PartHole hm = new PartHole
					{
						Diameter = holeCenter.Diameter,
						Geometry = PartHoleGeometry.CounterSinkInverted,
						Process = PartHoleProcess.HoleMeasurement,
						Depth = 0,
					};
					hm.Origin = ToolingOrigin.Global;
					// The reference point is placed at the circle centre on the contour's plane
					// with zero offset.
					hm.RefPoints = new PartHoleRefPoints(hm, contourPlane, PartHoleReference.External, holeCenter.Center, 0);
					cutPart.AddTooling(hm);
					toolingGrants.HMillEnabled = true;
				}
			}
			else if (cutPartToolings.Contours != null && cutPartToolings.Contours.Count > 1 && (cutPartToolings.Chamfers == null || cutPartToolings.Chamfers.Count == 0))
			{
				var filteredContours = cutPartToolings.Contours.Where(cont => cont.Type == PartContourType.Internal);
				foreach (PartContour cont in filteredContours)
				{
					Path3D h3DOutline = cont.Path3D.GetWithoutMultiArcs(cont.Plane.GetPlane());
					if (!h3DOutline.IsCircle())
					{
						// A slot is marked as milled only when its rework scribing is created, and
						// the continue stops slots from reaching the circle path.
						if (h3DOutline.IsSlot() && CreateSlotScribingForReworkInEditFlow(dptId, WI, scribePositionOffset, h3DOutline))
							cont.Process = PartContourProcess.Milling;
						continue;
					}

					if (CreateScribingForReworkInEditFlow(dptId, WI, scribePositionOffset, h3DOutline))
						cont.Process = PartContourProcess.Milling;
				}
			}
		}
	}
}
