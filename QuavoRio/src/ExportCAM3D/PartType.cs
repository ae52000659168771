namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Type de pièces supportées
    /// </summary>
    public enum PartType
    {
        /// <summary>
        /// Type de pièce non supporté
        /// </summary>
        Unknown,
        /// <summary>
        /// PolyBeam
        /// </summary>
        PolyBeam,
        /// <summary>
        /// ContourPlate
        /// </summary>
        ContourPlate,
        /// <summary>
        /// BentPlate
        /// </summary>
        BentPlate,
        /// <summary>
        /// BooleanPart
        /// </summary>
        BooleanPart,
        /// <summary>
        /// LoftedPlate
        /// </summary>
        LoftedPlate
    }
}
