namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Metadata keys that Cam3D items write; they are the keys GraphicsMetadata reads back as Id
    /// and Type.
    /// </summary>
    public static class CamMetadata
    {
        public static string ItemId => jm.fwd(9160);
        public static string ItemType => jm.fwd(8981);
    }
}
