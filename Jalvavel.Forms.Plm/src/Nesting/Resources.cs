namespace Jalvavel.Forms.Plm.Nesting
{
    using ValvoNia.Base.Extensions;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal partial class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager(global::aps.aicm(489788), typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static System.Drawing.Icon customer => (System.Drawing.Icon)ResourceManager.GetObject(global::aps.aicm(489755), resourceCulture);

        internal static System.Drawing.Icon DATA_Profiles => (System.Drawing.Icon)ResourceManager.GetObject(global::aps.aicm(489828), resourceCulture);

        internal static System.Drawing.Bitmap Exit => (System.Drawing.Bitmap)ResourceManager.GetObject(global::aps.aicm(489842), resourceCulture);

        internal static string initConfigString => ResourceManager.GetString(global::aps.aicm(489855), resourceCulture);

        internal static string initConfigStringLayout => ResourceManager.GetString(global::aps.aicm(489823), resourceCulture);

        internal static System.Drawing.Icon LISTS_TABS_Project => (System.Drawing.Icon)ResourceManager.GetObject(global::aps.aicm(489910), resourceCulture);

        internal static System.Drawing.Icon LISTS_TABS_Unselected_error => (System.Drawing.Icon)ResourceManager.GetObject(global::aps.aicm(489867), resourceCulture);

        internal static System.Drawing.Bitmap mebParameters => (System.Drawing.Bitmap)ResourceManager.GetObject(global::aps.aicm(489931), resourceCulture);

        internal static System.Drawing.Bitmap mebParameters_SC => (System.Drawing.Bitmap)ResourceManager.GetObject(global::aps.aicm(460440), resourceCulture);

        internal static System.Drawing.Bitmap mebParameters_SL => (System.Drawing.Bitmap)ResourceManager.GetObject(global::aps.aicm(460521), resourceCulture);

        internal static System.Drawing.Bitmap mebParameters_SP => (System.Drawing.Bitmap)ResourceManager.GetObject(global::aps.aicm(460538), resourceCulture);

        internal static System.Drawing.Bitmap mebParameters_SRS => (System.Drawing.Bitmap)ResourceManager.GetObject(global::aps.aicm(460491), resourceCulture);

        internal static string PlateNestingInitConfigString => ResourceManager.GetString(global::aps.aicm(460509), resourceCulture);

        internal static string PlateNestingInitConfigStringLayout => ResourceManager.GetString(global::aps.aicm(460090), resourceCulture);

        internal static System.Drawing.Icon Status => (System.Drawing.Icon)ResourceManager.GetObject(global::aps.aicm(460061), resourceCulture);
    }
}
