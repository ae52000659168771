/*
 * Pending painting changes: keyed lists of paintings to create and to update, ids to delete, and
 * painting tooling rows to create and to delete.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Base;

public interface IPaintingManager : ILogicObject
{
    IPaintingSaveKeyList PaintingToCreateKeyList{ get; set; }
    IPaintingSaveKeyList PaintingToUpdateKeyList{ get; set; }
    HashSet<int> PaintingToDeleteList{ get; set; }
    List<IPaintingToolingSave> PaintingToolingToCreateList{ get; set; }
    List<IPaintingToolingSave> PaintingToolingToDeleteList{ get; set; }
}
