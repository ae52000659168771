/*
 * Writes plate nesting zones into a document and refreshes the current worksheet from material
 * data. For each nesting that has zones, ExportNestingsToAgi opens the file, adds the zones, then
 * saves and closes it. UpdageAgiWs loads the file, updates the worksheet and its gaps, and clears
 * its plates before saving. It then confirms each rin of each succeeded nesting.
 */
using System;
using System.Collections.Generic;
using Ani;
using Nester;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V38
{
	internal partial class AgiPlateExporter : AgiApplication
	{
		private void ExportNestingsToAgi(List<PlateNesting> paraPlateNestings, string DocumentPath = null)
		{
			if (paraPlateNestings != null && paraPlateNestings.Count > 0)
			{
				Document document = new Document();
				foreach (PlateNesting item in paraPlateNestings)
				{
					if (item.Zones != null && item.Zones.Count > 0)
					{
						// The same Document is reopened once for each nesting that has zones, and
						// closed after saving.
						document.FileOpen(DocumentPath);
						foreach (PnZone zone in item.Zones)
						{
							// Each zone gets its own template sized from its length and width.
							ZoneTemplate ztTest = document.AddZoneTemplate(zone.Length, zone.Width, redraw: false);
							document.CurrentNesting.AddZone(ztTest, zone.Position, false);
						}
						document.FileSave();
						document.FileClose();
					}
				}
			}
		}

		private void UpdageAgiWs(MaterialData md, string agiFilePath)
		{
			LoadAgiRin(agiFilePath);
			agiSession.UpdateCurWorkSheet(md.WsName, md.Thickness, md.MaterialCode);
			agiSession.UpdateCurWsGap(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);
			CleanupCurWsPlates(agiSession.CurWorkSheet);
			if (md.PlateNestings != null)
			{
				md.PlateNestings.ForEach(delegate(PlateNesting plate)
				{
					// Every nesting is marked Processing before the save, whatever its status.
					plate.Stage = SolrozoConstants.PlateNesting.NestingStage.Processing;
				});
			}
			SaveAgiRin(true, agiFilePath);
			if (md.PlateNestings != null)
			{
				// The date is read once after the save and shared by every new nesting.
				DateTime agiFileDate = GetAgiFileDate(md);
				md.PlateNestings.ForEach(delegate(PlateNesting plate)
				{
					if (plate.Status == PlateNestingStatus.Succeeded)
					{
						// All rins of this plate are confirmed under this one new id.
						int pdtoNewNestingId = Convert.ToInt32(KT_AddNesting(agiFileDate, null, null, KT_NestOption.Def, bForceAGI: false, ""));
						if (plate.PlateNestingRins != null)
						{
							plate.PlateNestingRins.ForEach(delegate(PlateNestingRin pnr)
							{
								nfArrangeMdl nf = new nfArrangeMdl();
								nf.nIsHorse = pnr.IsHorse;
								nf.nBIsInner = pnr.BIsInner;
								nf.nDipValue = pnr.DipValue;
								nf.dTotalX = pnr.TotalX;
								nf.dTotalY = pnr.TotalY;
								nf.nRinCnt = pnr.RinCount;
								nf.stRin = pnr.Rin;
								nf.nColorIdx = pnr.ColorIdx;
								nf.stNestList = pnr.NestList;
								agiSession.ConfirmNesting(Convert.ToInt32(pnr.NestId), pdtoNewNestingId, nf);
							});
						}
					}
				});
			}
		}
	}
}
