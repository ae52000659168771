using System;

/// <summary>
/// The hidden-string table that FormUpdate's designer (and FormPrintPreview's) reads its texts and font names from
/// (ah.xt). No part holds a copy, and it decodes nothing here: a lookup throws.
/// </summary>
internal static class ah
{
    internal static string xt(int id) => throw new NotImplementedException("ah.xt: the hidden-string table did not come with the commit");
}
