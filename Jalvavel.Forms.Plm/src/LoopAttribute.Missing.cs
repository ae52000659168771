// The loop marks of a workstation path (WSP_LOO) of another version, in no part: written from the workflow base manager's
// connection menu, which checks its start-loop item for "O" and its end-loop item for "N"; no mark is a null value (chosen).
using System;

namespace Jalvavel.Forms.Plm
{
    public static class LoopAttribute
    {
        public const string Start = "O";
        public const string End = "N";
        public static readonly object None = DBNull.Value;
    }
}
