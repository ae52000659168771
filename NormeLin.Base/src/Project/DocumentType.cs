namespace NormeLin.Base.Project
{
    /// <summary>
    /// Document types counted by Project_Factory.GetCommandToUpdateDocFlag, a piece of another version; no part gives their values, so they
    /// are chosen here. Their document ids come from <see cref="DocumentTypeExtensions.DocType_GetAttributes"/>.
    /// </summary>
    public enum DocumentType
    {
        /// <summary>Delivery slip document.</summary>
        DelSol = 0,
        /// <summary>Product in buffer document.</summary>
        PrdInBuffer = 1
    }
}
