using System;

/// <summary>
/// Written piece (no part holds it): the hidden-strings class that the user check (SolrozoCamUser) reads its error text
/// from. Its texts are not in the tree and no id shows which text each member is, so each member the build reads throws
/// when read; nothing is decoded here. Only the member of the built user check (f) is declared.
/// </summary>
internal static class Green
{
    internal static string f => throw Hidden(nameof(f));

    private static Exception Hidden(string name)
    {
        return new NotSupportedException("Green." + name + ": a hidden string whose text did not come with the commit");
    }
}
