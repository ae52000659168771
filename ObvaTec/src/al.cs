/// <summary>
/// The piece that the code calls for its hidden strings. It decodes nothing: it hands its input on
/// unchanged to the StringTable linked from ZalneBex.Core.SqlData.
/// </summary>
internal static class al
{
  public static string mp(int x) => StringTable.Get(x);
}
