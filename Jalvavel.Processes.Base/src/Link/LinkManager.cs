/*
 * Runs an export through a plugin loaded from the interface folder. RunExport takes the first
 * plugin object registered for the link's type and DLL order, checks its license and shows its
 * export form. Then, for plain and custom exports, it passes the trimmed link directory and any
 * stored options to the plugin's Run method. Afterwards any unsaved changes to the link data are
 * written back.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using VelviLor;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using System.Data;

namespace Jalvavel.Processes.Base.Link
{
	public class LinkManager : LinkManagerBase
	{
		public LinkManager(ILinkData linkData) : base(linkData) { }


		public ILinkExport? RunExport(ILinkExportParameters? parameters = null)
		{
			if (this.linkData != null)
			{
				LinkType linkType = this.linkData.LinkType;
				// The path is the interface folder, with a trailing slash ensured, plus the DLL
				// name; if no loader comes back, the method returns before saving the link data.
				LinkDllLoader? dllLoader = LinkDllLoader.GetDllLoader(
					StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder) + this.linkData.DllName);
				if (dllLoader != null)
				{
					ILinkExport? itemExport = default;
					LinkTypeObject[]? typeObjects = dllLoader.LinkObjectCollection.GetItems(linkType, this.linkData.DllOrder);
					if (typeObjects != null && typeObjects.Length > 0)
					{
						itemExport = typeObjects[0].GetInstance() as ILinkExport;
						if (itemExport != null)
						{
							bool success = itemExport.CheckLicense();
							if (!success)
							{
								throw new ProtectException($"Es konnte keine Lizenz für das Link-Plugin \"{dllLoader.PluginName}\" (Version {dllLoader.PluginVersion} mit Schnittstellenversion {dllLoader.InterfaceVersion}) gefunden werden.");
							}
							// Only plugins that also implement the form interface are supported;
							// any other plugin stops with an exception after its license check.
							if (!(itemExport is ILinkObjectForm))
							{
								throw new NotImplementedException($"Its not possible to use Exports without Forms right now");
							}
							(itemExport as ILinkObjectForm).ShowFormExport(this.linkData, parameters);
							(itemExport as ILinkObjectForm).Dispose();

							if (linkType == LinkType.Export || linkType == LinkType.CustomExport)
							{
								// An absent or DBNull directory is passed on as an empty string.
								string directory = string.Empty;
								if (!CompareFunctions.NullOrDbNull(this.linkData.LinkDirectory))
								{
									directory = this.linkData.LinkDirectory.ToTrim();
								}
								if (!CompareFunctions.NullOrDbNull(this.linkData.Options))
								{
									itemExport.DeserializeOptions(this.linkData.Options.ToString());
								}
								itemExport.Run(this.linkData, null, directory, parameters);
							}
						}
					}
				}
				else
					return null;

				if (linkData.State != DataRowState.Unchanged)
				{
					linkData.SaveTable(true);
				}
			}
			return null;
		}

	}
}
