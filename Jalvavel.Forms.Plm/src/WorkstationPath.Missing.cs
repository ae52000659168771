// The mandatory marks of a workstation path (WSP_OBL) of another version, in no part: written from the workflow base
// manager's connection menu, which checks its mandatory item for "O", and 030's path query, which keeps the paths whose
// WSP_OBL is 0 (the preferential ones).
namespace Jalvavel.Forms.Plm
{
    public static class WorkstationPath
    {
        public const string OblFixed = "O";
        public const string OblPreferential = "0";
    }
}
