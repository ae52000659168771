/// <summary>
/// The piece that BaseInfoService, DiagnosticService and NestingStockService read their hidden strings through
/// (ok.clk(id)); no part holds a copy. It decodes nothing: it hands the id on to the ResourceStrings runtime linked
/// into this project.
/// </summary>
internal static class ok
{
  public static string clk(int id) => ResourceStrings.Get(id);
}
