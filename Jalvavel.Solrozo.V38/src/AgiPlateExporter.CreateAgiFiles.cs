/*
 * Writes the output for one material through the shared agiSession. It initialises the session and
 * sets its output name, then adds parts, stock plates and nestings, each only when its list is
 * non-empty and each after a scale reset. It then applies the material's gap settings, saves to
 * the computed path, exports any nestings to that same path and raises the file-created event.
 */
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.IO;

namespace Jalvavel.Solrozo.V38
{
	internal partial class AgiPlateExporter : Jalvavel.Solrozo.Base.Applications.AgiApplication
	{
		private void CreateAgiFiles(Jalvavel.Solrozo.Base.Model.MaterialData md, string agiOutputPath, int dprGenerationMethod, int mefId)
		{
			// The save, the nesting export and the raised event all use this one path.
			string path = Path.Combine(agiOutputPath, md.GetFileName());
			this.InitializeAgiRin();
			try
			{
				this.agiSession.setSimpleOutName(md.WsName, md.Thickness, md.MaterialCode);
			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(LogEventType.Error, "Setting Siminame in AgiRin has failed with error:{0}", "", "");
				throw ex;
			}
			if (md.NestParts != null && md.NestParts.Count > 0)
			{
				this.ResetScale(this.agiSession.agiCtrl);
				this.AddParts(this.agiSession.mvCell, md.NestParts, mefId);
			}
			if (md.StockPlates != null && md.StockPlates.Count > 0)
			{
				this.ResetScale(this.agiSession.agiCtrl);
				this.AddFormats(this.agiSession.mvCell, md.StockPlates);
			}
			this.ResetScale(this.agiSession.agiCtrl);
			if (md.PlateNestings != null && md.PlateNestings.Count > 0)
			{
				this.ResetScale(this.agiSession.agiCtrl);
				this.AddNestings(this.agiSession.mvCell, md.PlateNestings, dprGenerationMethod, md.MaterialCodeTyp, md.ProfileCategory);
			}
			this.agiSession.SetDefaultDPRSettings(md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);
			this.agiSession.actPlanNoSpecified = "";
			this.SaveAgiRin(true, path);
			if (md.PlateNestings != null && md.PlateNestings.Count > 0)
			{
				this.ExportNestingsToAgi(md.PlateNestings, path);
			}
			// Unlike the export check above, this also runs for an empty list, where ForEach makes
			// no dc calls.
			if (md.PlateNestings != null)
			{
				AgiFileInfo fileInfo = new AgiFileInfo();
				fileInfo.agiFileDate = base.GetAgiFileDate(md);
				md.PlateNestings.ForEach(new Action<Jalvavel.Solrozo.Base.Model.PlateNesting>(fileInfo.dc));
			}
			// Raised even when the material has no nestings.
			base.RaiseAgiFileCreatedEvent(path, md);
		}
	}
}
