using System;

namespace Jalvavel.Interfaces.Tornetor
{
    // The ObjectResources texts that the project export compares with or writes into the list file as a part's type:
    // the profile category of fabricated parts, the types written for them and for the others, and the type whose weight
    // is not multiplied by the quantity. They did not come with the commit and nothing shows them.
    internal static partial class ObjectResources
    {
        internal static string LocCFabStr => throw new NotSupportedException("ObjectResources.LocCFabStr: its text did not come with the commit");

        internal static string LocCFabBradavanStr => throw new NotSupportedException("ObjectResources.LocCFabBradavanStr: its text did not come with the commit");

        internal static string LocPcef => throw new NotSupportedException("ObjectResources.LocPcef: its text did not come with the commit");
    }
}
