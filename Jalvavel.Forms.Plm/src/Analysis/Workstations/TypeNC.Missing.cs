// TypeNC, in no part: the table name under which BuildWorkstationsFbkColumns (another version) has its columns look up their header descriptions; written from that caller. No query or table of this tree gives it, so the read throws and the grid stops at run there.
using System;

namespace Jalvavel.Forms.Plm.Analysis.Workstations
{
    internal static class TypeNC
    {
        internal static string String => throw new NotSupportedException("TypeNC.String: its value did not come with the commit");
    }
}
