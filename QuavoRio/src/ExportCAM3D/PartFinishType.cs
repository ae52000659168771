namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Type de finition de pièce
    /// </summary>
    public enum PartFinishType
    {
        /// <summary>
        /// Traitement de surface
        /// </summary>
        Treatment,
        /// <summary>
        /// Peinture
        /// </summary>
        Painting
    }
}
