using System;

namespace NormeLin
{
  /// <summary>
  /// Pairs a linked item's Id and Data with the action to apply to it.
  /// </summary>
  public interface IDomainLink<TData> : IDomainLink
  {
    //#region Action
    DomainAction Action { get; set; }
    //#endregion

    //#region Id
    int? Id { get; set; }
    //#endregion

    //#region Data
    TData Data { get; set; }
    //#endregion

    bool CheckAction(bool isAddAllowed = false, bool isUpdateAllowed = false,
      bool isKeepAllowed = false, bool isNoneAllowed = false);
  }
}
