namespace Jalvavel.WorkshopAssistant.Properties
{
    /// <summary>
    /// Written piece: entries the screens read that Resources.Designer.cs does not name (another
    /// version's resources): the label buttons' captions and the label-mode error text; the numerical control tabs' texts;
    /// the module manager's title parts (Label_*) and its error texts (Error_*); the feedback screen's warning on closing
    /// while in production. They are read through the same ResourceManager, whose name is a hidden string.
    /// </summary>
    internal partial class Resources
    {
        internal static string SP_No
        {
            get { return ResourceManager.GetString("SP_No", resourceCulture); }
        }

        internal static string YourAsInProduction
        {
            get { return ResourceManager.GetString("YourAsInProduction", resourceCulture); }
        }

        internal static string YouWillNotBeAbleTo
        {
            get { return ResourceManager.GetString("YouWillNotBeAbleTo", resourceCulture); }
        }

        internal static string Attention
        {
            get { return ResourceManager.GetString("Attention", resourceCulture); }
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

        internal static string Label_Post
        {
            get { return ResourceManager.GetString("Label_Post", resourceCulture); }
        }

        internal static string Label_Post_Base
        {
            get { return ResourceManager.GetString("Label_Post_Base", resourceCulture); }
        }

        internal static string Label_Operator_Factorize
        {
            get { return ResourceManager.GetString("Label_Operator_Factorize", resourceCulture); }
        }

        internal static string Label_Dynamic_Implementation_Title
        {
            get { return ResourceManager.GetString("Label_Dynamic_Implementation_Title", resourceCulture); }
        }

        internal static string Error_Missing_Value_WaContext
        {
            get { return ResourceManager.GetString("Error_Missing_Value_WaContext", resourceCulture); }
        }

        internal static string Error_Invalid_Operation_ModuleItemList
        {
            get { return ResourceManager.GetString("Error_Invalid_Operation_ModuleItemList", resourceCulture); }
        }

        internal static string Error_InvalidOperation_ShowManagerForModule
        {
            get { return ResourceManager.GetString("Error_InvalidOperation_ShowManagerForModule", resourceCulture); }
        }
    }
}
