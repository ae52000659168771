using System.Resources;

namespace ValvoNia.Base.Tools
{
    public static partial class StringFunctions
    {
        /// <summary>
        /// The VariousResources string table that the selection filters read their SQL fragments from by name.
        /// Its .resx did not come with the commit, so a lookup fails at run time (MissingManifestResourceException).
        /// </summary>
        public static readonly ResourceManager VariousResources = new ResourceManager("ValvoNia.Base.VariousResources", typeof(StringFunctions).Assembly);
    }
}
