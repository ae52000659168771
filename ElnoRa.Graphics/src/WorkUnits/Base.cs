namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// The piece that BarNestingEyeshotCam2DWorkUnit2D reads its hidden strings through (Base.Resources.lv(id)); no
    /// part holds a copy. It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
    /// </summary>
    internal static class Base
    {
        internal static class Resources
        {
            internal static string lv(int id) => ResourceStrings.Get(id);
        }
    }
}
