/*
 * Writes nesting data out through two external interfaces. ExportZones creates a COM document
 * object from a class ID in the string table. For each plate that has zones, it opens the given
 * file, adds one zone template per zone, saves and closes. UpdageAgiWs loads the file at
 * agiFilePath, pushes material values through cached late-bound calls on connection, resets the
 * plates to Standby, saves, and then stamps each plate with a file date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
namespace Jalvavel.Solrozo.V36
{
	internal partial class AgiExporter : AgiApplication
	{
		private void ExportZones(List<PlateNesting> plateNestings, string fileName = null)
		{
			// A null or empty list returns before any COM object is created, so nothing needs
			// releasing.
			if (plateNestings == null || plateNestings.Count <= 0)
			{
				return;
			}
			// This one instance is reused for every plate and released exactly once in the outer
			// finally.
			global::Nester.Document document = (global::Nester.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(StringTable.GetString(38637))));
			try
			{
				foreach (PlateNesting plateNesting in plateNestings)
				{
					if (plateNesting.Zones != null && plateNesting.Zones.Count > 0)
					{
						// The same fileName is opened for every plate that has zones.
						document.FileOpen(fileName);
						try
						{
							foreach (PnZone pnZone in plateNesting.Zones)
							{
								// Each zone gets its own template sized by its length and width,
								// and is then placed at its position in the current nesting.
								Ani.ZoneTemplate zone = document.AddZoneTemplate(pnZone.Length, pnZone.Width, false);
								document.CurrentNesting.AddZone(zone, pnZone.Position, false);
							}
							document.FileSave();
						}
						finally
						{
							// Closing happens even when adding zones or saving throws, so the next
							// plate can open the file again.
							document.FileClose();
						}
					}
				}
			}
			finally
			{
				Marshal.ReleaseComObject(document);
			}
		}
		private void UpdageAgiWs(MaterialData md, string agiFilePath)
		{
			AgiFileInfo fileInfo;
			LoadAgiRin(agiFilePath);
			// Each call site is built only on first use and then cached, so later calls skip the
			// binder setup.
			if (CallSiteCache2.WriteLabel == null)
			{
				CallSiteCache2.WriteLabel = CallSite<Action<CallSite, object, string, double, string>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.GetString(38410), null, typeof(AgiExporter), new CSharpArgumentInfo[4]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
				}));
			}
			CallSiteCache2.WriteLabel.Target(CallSiteCache2.WriteLabel, connection, md.WsName, md.Thickness, md.MaterialCode);
			if (CallSiteCache2.SetSizes == null)
			{
				CallSiteCache2.SetSizes = CallSite<Action<CallSite, object, double, double, double, int>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.GetString(38458), null, typeof(AgiExporter), new CSharpArgumentInfo[5]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
				}));
			}
			// The last argument is the literal constant 0.
			CallSiteCache2.SetSizes.Target(CallSiteCache2.SetSizes, connection, md.StandardGap, md.CommonCutGap, md.SkeletonGap, 0);
			if (CallSiteCache2.SetOwnerValue == null)
			{
				CallSiteCache2.SetOwnerValue = CallSite<Action<CallSite, AgiExporter, object>>.Create(Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.GetString(38446), null, typeof(AgiExporter), new CSharpArgumentInfo[2]
				{
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
					CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
				}));
			}
			Action<CallSite, AgiExporter, object> target = CallSiteCache2.SetOwnerValue.Target;
			CallSite<Action<CallSite, AgiExporter, object>> site = CallSiteCache2.SetOwnerValue;
			AgiExporter owner = this;
			if (CallSiteCache2.GetSizeValue == null)
			{
				CallSiteCache2.GetSizeValue = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(CSharpBinderFlags.None, StringTable.GetString(38435), typeof(AgiExporter), new CSharpArgumentInfo[1] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
			}
			// The value read from a member of connection is passed straight into a member invoked
			// on this exporter.
			target(site, owner, CallSiteCache2.GetSizeValue.Target(CallSiteCache2.GetSizeValue, connection));
			if (md.PlateNestings != null)
			{
				md.PlateNestings.ForEach(delegate(PlateNesting plate)
				{
					plate.Stage = SolrozoConstants.PlateNesting.NestingStage.Standby;
				});
			}
			// Plates are set to Standby before the save, so the saved state includes the reset.
			SaveAgiRin(true, agiFilePath);
			if (md.PlateNestings != null)
			{
				fileInfo = new AgiFileInfo();
				// The file date is taken only after the save and is then applied to every plate.
				fileInfo.agiFileDate = GetAgiFileDate(md);
				md.PlateNestings.ForEach(fileInfo.ApplyPlateFileDate);
			}
		}
	}
}
