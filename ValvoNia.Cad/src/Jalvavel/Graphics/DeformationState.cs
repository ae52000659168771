namespace Jalvavel.Graphics
{
    /// <summary>
    /// Deformation type
    /// </summary>
    public enum DeformationState
    {
        /// <summary>
        /// No deformation applied
        /// </summary>
        Undeformed,
        /// <summary>
        /// Deformation applied
        /// </summary>
        Deformed
    }
}
