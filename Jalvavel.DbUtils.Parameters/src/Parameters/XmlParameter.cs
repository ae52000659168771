/*
 * A parameter holding XML as a plain string, with no options and no checks beyond the base
 * Validate, which always passes.
 */
namespace Jalvavel.DbUtils.Parameters;

public class XmlParameter : BaseParameter<string, DefaultParameterOptions>
{
    #region Public Constructors

    public XmlParameter(string name, string description, bool enabled, string comment, object parentEnableValue = null)
        : base(ParameterType.Xml, name, description, enabled, comment, parentEnableValue) { }

    #endregion
}
