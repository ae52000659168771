/*
 * Collects pending material type changes: key lists of types to create and to update, a set of
 * type ids to delete, and lists of code-to-type links to add and to remove.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Base
{
    class MaterialTypeManager : IMaterialTypeManager, ILogicObject
    {
        #region Public Properties

        public IMaterialTypeSaveKeyList MaterialTypeToCreateKeyList { get; set; }

        public IMaterialTypeSaveKeyList MaterialTypeToUpdateKeyList { get; set; }

        public HashSet<int> MaterialTypeToDeleteList { get; set; }

        public List<IMaterialCodeMaterialTypeSave> MaterialCodeMaterialTypeIdToAddList { get; set; }

        public List<IMaterialCodeMaterialTypeSave> MaterialCodeMaterialTypeIdToDeleteList { get; set; }

        #endregion
    }
}
