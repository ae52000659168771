/// <summary>
/// A second piece that back-end clients of this assembly read their hidden strings through (in the global namespace,
/// apart from the client of the same name in Jalvavel.Processes.Base.BackendApi). It decodes nothing: each member hands
/// its id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class StockTraceabilityApiClient
{
  public static string coy(int id) => ResourceStrings.Get(id);

  public static string kll(int id) => ResourceStrings.Get(id);

  public static string lej(int id) => ResourceStrings.Get(id);

  public static string lcc(int id) => ResourceStrings.Get(id);

  public static string jos(int id) => ResourceStrings.Get(id);
}
