namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Metadata keys that PartChamfer writes. The commit does not hold them: the texts are chosen here.
    /// </summary>
    internal static class StringValues
    {
        internal static class PartAssemblyValues
        {
            public const string TypeName = "ChamferType";
            public const string SideName = "Side";
            public const string AngleName = "Angle";
            public const string Angle2Name = "Angle2";
            public const string HeelHeightName = "HeelHeight";
            public const string HeelPositionName = "HeelPosition";
        }
    }
}
