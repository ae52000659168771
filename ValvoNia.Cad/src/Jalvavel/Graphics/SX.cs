namespace Jalvavel.Graphics
{
    /// <summary>
    /// The messages of the nesting graphics accessors, read from the resources named after this
    /// class (SX.resx beside this file).
    /// </summary>
    internal static class SX
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Graphics.SX", typeof(SX).Assembly);
                return resourceMan;
            }
        }

        internal static string InvalidGraphicsNestingPartEMFType => ResourceManager.GetString("InvalidGraphicsNestingPartEMFType");

        internal static string InvalidGraphicsRemainMeshType => ResourceManager.GetString("InvalidGraphicsRemainMeshType");

        internal static string InvalidNestingRemainCamType => ResourceManager.GetString("InvalidNestingRemainCamType");

        internal static string InvalidNestingRemainImageType => ResourceManager.GetString("InvalidNestingRemainImageType");

        internal static string NestingRemainErrorDataType => ResourceManager.GetString("NestingRemainErrorDataType");

        internal static string NestingRemainInlineSolidCollectionDataType => ResourceManager.GetString("NestingRemainInlineSolidCollectionDataType");

        internal static string NestingRemainOutlineSolidCollectionDataType => ResourceManager.GetString("NestingRemainOutlineSolidCollectionDataType");

        internal static string NestingRemainProfileSolidDataType => ResourceManager.GetString("NestingRemainProfileSolidDataType");
    }
}
