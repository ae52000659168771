/*
 * Creates, updates, deletes and looks up link web data, and checks whether a given action and
 * action id have been executed.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.LinkWebData;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface ILinkWebDataProvider {
		ILinkWebData CreateWebData(ILinkWebData linkWebData);
		ILinkWebData UpdateWebData(ILinkWebData linkWebData);
		int DeleteWebData(int id);
		ILinkWebData GetWebData(int id);
		/// <summary>
		/// Returns the concrete LinkWebData type, and the parameter defaults to null.
		/// </summary>
		List<LinkWebData> GetAllWebData(ILinkWebDataGetListParameter param = null);
		bool ActionHasBeenExecuted(LinkWDataAction action, int actionId);
	}
}
