using System;

/// <summary>
/// Written piece (no part holds it): the hidden strings that CncDllFile and CncDllFileHelper read by bare field name
/// (the name shown with the library's version, the temporary ini file's extension, its section and key, an error text).
/// The ids these fields are read from are not in the tree, so each throws when reached; nothing is decoded here.
/// </summary>
internal static class lch
{
  internal static string fc => throw new NotSupportedException("lch.fc: a hidden string whose id did not come with the commit");
  internal static string ng => throw new NotSupportedException("lch.ng: a hidden string whose id did not come with the commit");
  internal static string ln => throw new NotSupportedException("lch.ln: a hidden string whose id did not come with the commit");
  internal static string lo => throw new NotSupportedException("lch.lo: a hidden string whose id did not come with the commit");
  internal static string an => throw new NotSupportedException("lch.an: a hidden string whose id did not come with the commit");
  internal static string cc => throw new NotSupportedException("lch.cc: a hidden string whose id did not come with the commit");
}
