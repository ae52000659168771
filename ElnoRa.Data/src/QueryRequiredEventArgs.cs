/*
 * Carries one query request: the raiser fixes the prefix and result column name at construction,
 * and a handler writes the query text back.
 */
namespace ElnoRa.Data;

public class QueryRequiredEventArgs
{
    public string ResultColumnName => _resultColumnName;
    public string Prefix => _prefix;

    /// <summary>
    /// Stays null unless a handler assigns it.
    /// </summary>
    public string Query
    {
        get => _query;
        set => _query = value;
    }

    public QueryRequiredEventArgs(string prefix, string resultColumnName)
    {
        _resultColumnName = resultColumnName;
        _prefix = prefix;
    }
    
    private string _resultColumnName;
    
    private string _prefix;
    
    private string _query;
}
