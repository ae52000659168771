/*
 * Which parts a tooling applies to, valued 0 to 4.
 */
namespace ZalneBex.Default.Enums;

public enum ToolingPartTypeEntity
{
    AllParts = 0,
    MasterParts = 1,
    OtherParts = 2,
    FinishedParts = 3,
    FinishedPartsOrMasterParts= 4
}
