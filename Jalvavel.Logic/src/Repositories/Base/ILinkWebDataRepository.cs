/*
 * Declares create, update, delete and single read of link web data by integer id, a listing with
 * optional parameters, and a check of whether an action with a given id has been executed.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.LinkWebData;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Base;

internal interface ILinkWebDataRepository
{
  ILinkWebData CreateWebData(ILinkWebData linkWebData);

  ILinkWebData UpdateWebData(ILinkWebData linkWebData);

  int DeleteWebData(int id);

  ILinkWebData GetWebData(int id);

  /// <summary>
  /// The list parameter defaults to null when the caller omits it.
  /// </summary>
  List<LinkWebData> GetAllWebData(ILinkWebDataGetListParameter param = null);

  bool ActionHasBeenExecuted(LinkWDataAction action, int actionId);
}
