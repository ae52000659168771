/*
 * Pending material changes: keyed lists of materials to create and to update, ids to delete, and
 * material code links to add and to delete.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Base;

public interface IMaterialManager : ILogicObject
{
    IMaterialSaveKeyList MaterialToCreateKeyList { get; set; }
    IMaterialSaveKeyList MaterialToUpdateKeyList { get; set; }
    HashSet<int> MaterialToDeleteList { get; set; }
    List<IMaterialCodeMaterialSave> MaterialCodeMaterialIdToAddList { get; set; }
    List<IMaterialCodeMaterialSave> MaterialCodeMaterialIdToDeleteList { get; set; }
}
