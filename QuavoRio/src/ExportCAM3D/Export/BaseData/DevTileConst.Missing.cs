using System;

/// <summary>
/// The hidden-string piece Material.IsConcrete compares a material type's name with. No part holds it and its
/// string is not in the commit, so the lookup fails here.
/// </summary>
internal static class DevTileConst
{
    internal static string mkZpLiEcetDEX() { throw new NotSupportedException("DevTileConst.mkZpLiEcetDEX: the hidden string is not in the commit."); }
}
