namespace NormeLin
{
    /// <summary>
    /// Evénement après insertion d'une ligne en base
    /// </summary>
    public delegate void AfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e);

    /// <summary>
    /// Evénement avant suppression d'une ligne
    /// </summary>
    public delegate void BeforeDeleteRow(object sender, SPDeleteRowEventArgs e);

    /// <summary>
    /// Evénement d'exécution d'une commande
    /// </summary>
    public delegate void ExecCommandEventHandler(object sender, ExecCommandEventArgs e);

    /// <summary>
    /// Evénement d'action sur un identifiant
    /// </summary>
    public delegate void IDActionEventHandler(object sender, IDActionEventArgs e);

    /// <summary>
    /// Evénement d'information sur la base de données
    /// </summary>
    public delegate void InfoDatabaseEventHandler(object sender, InfoDatabaseArgs e);

    /// <summary>
    /// Evénement d'ajout d'une ligne
    /// </summary>
    public delegate void RowAddedEventHandler(object sender, RowAddedEventArgs e);

    /// <summary>
    /// Evénement de validation
    /// </summary>
    public delegate void ValidateEventHandler(object sender, ValidateEventArgs e);
}
