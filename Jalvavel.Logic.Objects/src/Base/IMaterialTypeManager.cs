/*
 * Pending material type changes: keyed lists of types to create and to update, ids to delete, and
 * material code links to add and to delete.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Base;

public interface IMaterialTypeManager : ILogicObject
{
    IMaterialTypeSaveKeyList MaterialTypeToCreateKeyList { get; set; }
    IMaterialTypeSaveKeyList MaterialTypeToUpdateKeyList { get; set; }
    HashSet<int> MaterialTypeToDeleteList { get; set; }
    List<IMaterialCodeMaterialTypeSave> MaterialCodeMaterialTypeIdToAddList { get; set; }
    List<IMaterialCodeMaterialTypeSave> MaterialCodeMaterialTypeIdToDeleteList { get; set; }
}
