/// <summary>
/// A holder of the program's hidden strings that no part holds: the decompiled part picker (FormSelectPartManager)
/// reads several hidden texts (its error text, the binder's property names, the token symbol) under the one name
/// CurrentName, and no id to hand on. Nothing is decoded here: reading it throws.
/// </summary>
internal static class APS
{
    public static string CurrentName
    {
        get { throw new System.NotSupportedException("APS.CurrentName: a hidden string (not in the commit)"); }
    }
}
