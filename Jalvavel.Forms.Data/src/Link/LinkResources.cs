using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Jalvavel.Forms.Data.Link
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    public class LinkResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal LinkResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager resourceManager = new ResourceManager("Jalvavel.Forms.Data.Link.LinkResources", typeof(LinkResources).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        public static Icon link_export
        {
            get
            {
                return (Icon)ResourceManager.GetObject("link_export", resourceCulture);
            }
        }
        public static Icon link_import
        {
            get
            {
                return (Icon)ResourceManager.GetObject("link_import", resourceCulture);
            }
        }

        // Read by Plm/ExportSelectManager as its export window's title; its text did not come with the commit (not in the .resx), so it reads null.
        public static string ActionOfProjectExport
        {
            get
            {
                return ResourceManager.GetString("ActionOfProjectExport", resourceCulture);
            }
        }

    }
}
