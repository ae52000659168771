namespace Jalvavel.Forms.Data.Link
{
  /// <summary>
  /// Classe pour un import en asynchrone qui ne requièrt pas de fichier
  /// </summary>
  /// <remarks>Ce type d'import va aller chercher les données directement
  ///  dans la base de donnée</remarks>
  public abstract class BackgroundImportNoFile : BackgroundImport
  {
    /// <summary>
    /// Retourne un booléen déterminant si le lien supporte un seul fichier.
    /// </summary>
    /// <value>false</value>
    public override bool SingleFile
    {
      // These imports read from the database, so file selection settings all report that no files
      // are involved.
      get { return false; }
    }
    /// <summary>
    /// Retourne le filtre des fichiers supportés.
    /// </summary>
    /// <returns>null</returns>
    public override string GetFileFilter()
    {
      // A null filter means that every file is accepted.
      return null;
    }
    /// <summary>
    /// Retourne un booléen pour vérifier la possibilité de recherche dans les sous-dossiers.
    /// </summary>
    /// <value>false</value>
    public override bool LookInSubFolders
    {
      // There are no files to look for in subfolders.
      get { return false; }
    }
  }
}
