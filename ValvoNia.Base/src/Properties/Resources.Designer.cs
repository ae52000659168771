namespace ValvoNia.Base.Properties
{
    /// <summary>
    /// The images of this assembly (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ValvoNia.Base.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The icon of a document whose own icon cannot be found.
        /// </summary>
        internal static global::System.Drawing.Icon FILES_New
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("FILES_New"); }
        }
    }
}
