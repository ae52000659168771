namespace Jalvavel.WorkshopAssistant.Properties
{
    /// <summary>
    /// Written piece: entries the screens read that Resources.Designer.cs does not name (another
    /// version's resources): the label buttons' captions and the label-mode error text. They are
    /// read through the same ResourceManager, whose name is a hidden string.
    /// </summary>
    internal partial class Resources
    {
        internal static string SP_No
        {
            get { return ResourceManager.GetString("SP_No", resourceCulture); }
        }

        internal static string SP_One
        {
            get { return ResourceManager.GetString("SP_One", resourceCulture); }
        }

        internal static string SP_LabelMode
        {
            get { return ResourceManager.GetString("SP_LabelMode", resourceCulture); }
        }

        internal static string MSG_NC_NOTHING
        {
            get { return ResourceManager.GetString("MSG_NC_NOTHING", resourceCulture); }
        }

        internal static string CAPTION_NC_ORIGINAL
        {
            get { return ResourceManager.GetString("CAPTION_NC_ORIGINAL", resourceCulture); }
        }
    }
}
