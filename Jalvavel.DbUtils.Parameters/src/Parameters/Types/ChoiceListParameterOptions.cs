/*
 * Settings for choice lists: single or multiple selection, a translation flag, and the available
 * choices keyed by Key.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class ChoiceListParameterOptions : IParameterOptions
{
    public bool Multiple { get; set; }
    public bool NeedTranslation { get; set; }

    public ChoiceListValueCollection AvailableValues { get; private set; }
        = new();
}
