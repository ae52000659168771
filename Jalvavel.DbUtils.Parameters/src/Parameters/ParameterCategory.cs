/*
 * Named group identified by Key, with display Text, holding a mutable list of parameters that
 * starts empty.
 */
namespace Jalvavel.DbUtils.Parameters;

public class ParameterCategory
{
    #region Public Properties

    public string Key { get; private set; }

    public string Text { get; private set; }

    public List<IParameter> Parameters { get; set; } = new();

    #endregion

    #region Public Constructors

    public ParameterCategory(string key, string text)
    {
        Key = key;
        Text = text;
    }

    #endregion
}
