namespace ElnoRa.Graphics.Properties
{
    public partial class Resources
    {
        // The hidden-string lookup that BarNestingEyeshotCam2DWorkUnit2D reads through Resources.YL(id); no part holds
        // a copy. It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
        internal static string YL(int id) => ResourceStrings.Get(id);
    }
}
