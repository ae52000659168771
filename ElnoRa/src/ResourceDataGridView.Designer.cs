using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ElnoRa
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    public class ResourceDataGridView
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ElnoRa.ResourceDataGridView", typeof(ResourceDataGridView).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static Bitmap _1248288363_edit_add => (Bitmap)ResourceManager.GetObject("1248288363-edit-add", resourceCulture);

        public static Bitmap _1254217076_edit_remove => (Bitmap)ResourceManager.GetObject("1254217076-edit-remove", resourceCulture);

        public static Bitmap Search => (Bitmap)ResourceManager.GetObject("Search", resourceCulture);

        // Text resources that the grid columns read by number; the resource table did not come with the commit, so each reads nothing.
        public static string _1022 => ResourceManager.GetString("1022", resourceCulture);
        public static string _1045 => ResourceManager.GetString("1045", resourceCulture);
        public static string _1057 => ResourceManager.GetString("1057", resourceCulture);
        public static string _1105 => ResourceManager.GetString("1105", resourceCulture);
        public static string _2601 => ResourceManager.GetString("2601", resourceCulture);
        public static string _2920 => ResourceManager.GetString("2920", resourceCulture);
        public static string _2931 => ResourceManager.GetString("2931", resourceCulture);

        // The texts and icon of SP_DataGridViewEx's buttons; not in the resource table either, so each reads nothing.
        public static string Name_btnNew => ResourceManager.GetString("Name_btnNew", resourceCulture);
        public static string Name_btnEditGrid => ResourceManager.GetString("Name_btnEditGrid", resourceCulture);
        public static string Name_btnDelete => ResourceManager.GetString("Name_btnDelete", resourceCulture);
        public static string Name_SearchBar => ResourceManager.GetString("Name_SearchBar", resourceCulture);
        public static Icon Icone_SearchBar => (Icon)ResourceManager.GetObject("Icone_SearchBar", resourceCulture);

        internal static string child => ResourceManager.GetString("child", resourceCulture);

        internal static string close => ResourceManager.GetString("close", resourceCulture);

        internal static string open => ResourceManager.GetString("open", resourceCulture);

        internal static string two => ResourceManager.GetString("two", resourceCulture);

        internal static string zero => ResourceManager.GetString("zero", resourceCulture);

        internal ResourceDataGridView()
        {
        }
    }
}
