using System;

/// <summary>
/// The hidden-string piece the Garvefen XML point formats its coordinates with (Core.Cad.Interfaces.Plm.ci in another
/// version). No part holds it and it takes no id to hand on to ResourceStrings: its text is not in the commit, so reading
/// it fails here (only the Garvefen export, out of the build, writes points).
/// </summary>
internal static class ci
{
  internal static string r42 { get { throw new NotSupportedException("ci.r42: the hidden string is not in the commit."); } }
}
