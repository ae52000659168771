// Hidden-string accessors of this assembly that no piece holds, written from their one caller (AutoMarkNameControl).
/// <summary>
/// The hidden texts the auto-mark name list (AutoMarkNameControl) reads through `using static aps`: the text its
/// selector state is refreshed with and the fixed text put back on rows that may not be edited. They carry no id that
/// could be handed on to the ResourceStrings runtime, so each read throws: no text is written in their place.
/// </summary>
internal static partial class aps
{
  public static string с0xc6 => throw Hidden(nameof(с0xc6));
  public static string с0xc46 => throw Hidden(nameof(с0xc46));
  public static string с0xc93 => throw Hidden(nameof(с0xc93));

  private static System.NotSupportedException Hidden(string name) =>
    new System.NotSupportedException("aps." + name + ": a hidden string with no id (not in the commit)");
}
