// Missing pieces of FormMaterialTypeManager: the string tables of another version (SpChms, SA) it reads its lock name, its
// duplicate-name message and its code list's heading from. The lock name is chosen (the name itself, as the other lock names
// of this part); nothing shows the two texts, so they throw.
using System;

namespace Jalvavel.Forms.Base
{
    internal static class SpChms
    {
        internal const string MaterialType = "MaterialType";

        internal static string Megabox_MatTyp_LeTypeMatExiste => throw new NotSupportedException("SpChms.Megabox_MatTyp_LeTypeMatExiste: its text did not come with the commit");
    }

    internal static class SA
    {
        internal static string MaterialCte => throw new NotSupportedException("SA.MaterialCte: its text did not come with the commit");
    }
}
