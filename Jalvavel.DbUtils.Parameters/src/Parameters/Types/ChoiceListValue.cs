namespace Jalvavel.DbUtils.Parameters.Types;

/// <summary>
/// One selectable entry: a key, its display text, its sort order and the value stored in the
/// database.
/// </summary>
public class ChoiceListValue
{
    #region Public Properties

    /// <summary>
    /// Chiave di identificazione della scelta
    /// </summary>
    public int Key { get; private set; }

    /// <summary>
    /// Visualizzazione da mostrare all utente
    /// </summary>
    public string Value { get; private set; }

    /// <summary>
    /// Ordinamento di visualizzazione
    /// </summary>
    public int Order { get; private set; }

    /// <summary>
    /// Valore corrispondenza da salvare nel database
    /// </summary>
    public object DataBaseValue { get; private set; }

    #endregion

    #region Public Constructors

    // Written for the build: the constructor its callers use, which no part held.
    public ChoiceListValue(int key, string value, int order, object dataBaseValue)
    {
        Key = key;
        Value = value;
        Order = order;
        DataBaseValue = dataBaseValue;
    }

    #endregion
}
