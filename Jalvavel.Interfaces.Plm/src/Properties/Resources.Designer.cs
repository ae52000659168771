namespace Jalvavel.Interfaces.Plm.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Plm.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Icon macro_plasma
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("macro_plasma", resourceCulture); }
        }

        internal static global::System.Drawing.Icon New
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("New", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap pointing
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("pointing", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RotateGreen
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RotateGreen", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap scribing
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("scribing", resourceCulture); }
        }

        internal static global::System.Drawing.Icon warning
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("warning", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap XRotateGreen
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("XRotateGreen", resourceCulture); }
        }
    }
}
