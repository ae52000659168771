namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Metadata keys that PartTooling writes for every tooling. The commit does not hold them: the
    /// texts are chosen here; the tooling type and the plane go under the keys GXF ("Tooling_Family")
    /// and DDX ("Plane") read back.
    /// </summary>
    internal static class PropertyChar
    {
        public const string CamProjectId_2 = "ProjectId";
        public const string CamPartId_2 = "PartId";
        public const string CamPartName_2 = "PartName";
        public const string CamToolingType_2 = "Tooling_Family";
        public const string CamPartPlane_2 = "Plane";
        public const string CamPartStatus_2 = "Status";
    }
}
