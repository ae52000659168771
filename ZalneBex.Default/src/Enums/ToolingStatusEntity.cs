/*
 * Whether machining is allowed, disabled or subcontracted, valued 0 to 2.
 */
namespace ZalneBex.Default.Enums;

public enum ToolingStatusEntity
{
    AllowMachining = 0,
    DisableMachining = 1,
    Subcontracting = 2
}
