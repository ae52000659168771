using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Jalvavel.Forms.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public partial class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Jalvavel.Forms.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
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

        public static global::System.Drawing.Bitmap Base_SQL
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Base_SQL", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap btnAdd1
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btnAdd1", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap btnRemove
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btnRemove", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap eee14
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("eee14", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap Error__critical_
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Error__critical_", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap Health_Monitor_icon32
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Health_Monitor_icon32", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap Instaleur___petit_logo
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Instaleur - petit logo", resourceCulture);
            }
        }

        public static string LicenseTermsEn
        {
            get
            {
                return ResourceManager.GetString("LicenseTermsEn", resourceCulture);
            }
        }

        public static string LicenseTermsFr
        {
            get
            {
                return ResourceManager.GetString("LicenseTermsFr", resourceCulture);
            }
        }

        public static global::System.Drawing.Icon BeltaZo
        {
            get
            {
                return (global::System.Drawing.Icon)ResourceManager.GetObject("BeltaZo", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap Sp48
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Sp48", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap splashScreenImage
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("splashScreenImage", resourceCulture);
            }
        }

        internal Resources()
        {
        }
    }
}
