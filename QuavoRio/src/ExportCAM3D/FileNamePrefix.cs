namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Préfixe utilisé pour le nom des fichiers exportés
    /// </summary>
    public enum FileNamePrefix
    {
        /// <summary>
        /// Le préfixe donné contient un numéro
        /// </summary>
        Number,
        /// <summary>
        /// Le préfixe donné contient une description
        /// </summary>
        Description
    }
}
