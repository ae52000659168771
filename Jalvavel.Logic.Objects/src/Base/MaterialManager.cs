/*
 * Holds pending material changes: saves to create and to update, each keyed by Id, Ids to delete,
 * and material-code link rows to add or delete.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// No constructor sets these properties, so they start null; the null-conditional counts keep
    /// the debugger view from throwing.
    /// </summary>
    [DebuggerDisplay("MaterialToCreateKeyList={this.MaterialToCreateKeyList?.Count}, "
                   + "MaterialToUpdateKeyList={this.MaterialToUpdateKeyList?.Count}, "
                   + "MaterialToDeleteList={this.MaterialToDeleteList?.Count}")]
    public class MaterialManager : IMaterialManager, ILogicObject
    {
        public IMaterialSaveKeyList MaterialToCreateKeyList { get; set; }
        public IMaterialSaveKeyList MaterialToUpdateKeyList { get; set; }
        public HashSet<int> MaterialToDeleteList { get; set; }
        public List<IMaterialCodeMaterialSave> MaterialCodeMaterialIdToAddList { get; set; }
        public List<IMaterialCodeMaterialSave> MaterialCodeMaterialIdToDeleteList { get; set; }
    }
}
