/// <summary>
/// The piece that some hidden strings of this assembly are read through (CMacro's categories). It
/// decodes nothing: like jm, it hands the id on to the ResourceStrings runtime linked into this
/// project.
/// </summary>
internal static class StringDecoder
{
  public static string Decode(int id) => ResourceStrings.Get(id);

  // The name Jalvavel.Interfaces.Fenlenix's job import (069) uses for the same hand-on.
  public static string GetString(int id) => Decode(id);
}
