using System;
using ObvaTec.Enums;

namespace ObvaTec.Permissions;

/// <summary>
/// This enum is used to fix the list of basic actions that can be performed on a feature.
/// </summary>
[Flags]
public enum FeatureAction
{
    /// <summary>
    /// The composite members below refer to bits defined later, which C# allows inside an enum.
    /// Each single action must stay a distinct power of two.
    /// </summary>
    None = 0,

    /// <summary>
    /// Create, Read, Update, Delete
    /// </summary>
    CRUD = Create | Read | Update | Delete, // 15

    /// <summary>
    /// Classical data set of module functionalities.
    /// </summary>
    Data = List | Search | Filter | Sort, // 912

    /// <summary>
    /// Wildcard included in all set of actions. means that every action known and unknown is included in the set.
    /// </summary>
    Any = (1 << 10) - 1, // 1023

    #region One Bit actions

    /// <summary>
    /// Account the action of creating a new item.
    /// </summary>
    Create = 1 << 0, // 1

    /// <summary>
    /// Account the action of reading an item.
    /// </summary>
    Read = 1 << 1, // 2

    /// <summary>
    /// Account the action of updating an existing item.
    /// </summary>
    Update = 1 << 2, // 4

    /// <summary>
    /// Account the action of deleting an existing item.
    /// </summary>
    Delete = 1 << 3, // 8

    /// <summary>
    /// Account the action of listing items.
    /// </summary>
    List = 1 << 4, // 16

    /// <summary>
    /// Account the action of exporting items to another information system.
    /// </summary>
    Export = 1 << 5, // 32

    /// <summary>
    /// Account the action of importing items from another information system.
    /// </summary>
    Import = 1 << 6, // 64

    /// <summary>
    /// Account the action of searching items.
    /// </summary>
    Search = 1 << 7, // 128

    /// <summary>
    /// Account the action of filtering items.
    /// </summary>
    Filter = 1 << 8, // 256

    /// <summary>
    /// Account the action of sorting items.
    /// </summary>
    Sort = 1 << 9, // 512

    #endregion

    #region Special Custom Actions

    /// <summary>
    /// All actions done with or in interface solutions to import, export, load or parse any IFC.
    /// </summary>
    Interface = Import | Export, // 96

    #endregion
}
