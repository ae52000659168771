// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.BaseUI.DescriptionEditor
{
    /// <summary>The description editor's texts; the stand-in has no translations and answers the key.</summary>
    public static class Helper
    {
        public static string GetString(string key) => key;
    }
}
