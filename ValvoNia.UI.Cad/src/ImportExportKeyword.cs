namespace ValvoNia.UI.Cad
{
    /// <summary>
    /// The metadata keys that the planar (2D) entities of a part carry.
    /// </summary>
    internal static class ImportExportKeyword
    {
        /// <summary>
        /// The PartPlane the entity lies on; the key the Cam3D metadata gives a plane ("Plane").
        /// </summary>
        internal const string PlanarEntityPlaneMetaData = "Plane";

        /// <summary>
        /// The id of the tooling the entity draws (name chosen).
        /// </summary>
        internal const string PlanarEntityToolingIdMetaData = "ToolingId";

        /// <summary>
        /// The raw data of the entity, such as its line type (name chosen).
        /// </summary>
        internal const string PlanarEntityRawDataMetadata = "RawData";
    }
}
