namespace Jalvavel.Forms.Base
{
  internal partial class ModuleState
  {
    /// <summary>
    /// The hidden-string piece that the users screen's module list reads its first item's text through
    /// (ModuleState.ays(54)). It decodes nothing: it hands the id on to the StringTable runtime linked into this project.
    /// </summary>
    internal static string ays(int id) => StringTable.Get(id);
  }
}
