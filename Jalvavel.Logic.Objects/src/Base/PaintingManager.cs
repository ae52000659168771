/*
 * Holds pending painting changes: saves to create and update keyed by Id, painting Ids to delete,
 * and painting-tooling links to create or delete.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Properties have no initial values and start null; the debugger view uses null-conditional
    /// counts so it still renders.
    /// </summary>
    [DebuggerDisplay("PaintingToCreateKeyList={this.PaintingToCreateKeyList?.Count}, "
                   + "PaintingToUpdateKeyList={this.PaintingToUpdateKeyList?.Count}, "
                   + "PaintingToDeleteList={this.PaintingToDeleteList?.Count}")]
    public class PaintingManager : IPaintingManager, ILogicObject
    {

        public IPaintingSaveKeyList PaintingToCreateKeyList { get; set; }
        public IPaintingSaveKeyList PaintingToUpdateKeyList { get; set; }
        public HashSet<int> PaintingToDeleteList { get; set; }
        public List<IPaintingToolingSave> PaintingToolingToCreateList { get; set; }
        public List<IPaintingToolingSave> PaintingToolingToDeleteList { get; set; }
    }
}
