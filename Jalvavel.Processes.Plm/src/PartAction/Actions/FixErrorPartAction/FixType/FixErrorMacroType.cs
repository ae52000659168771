/*
 * Macro fix kinds; Null is 0, the default, ConvertToScribing is 1.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction.FixType
{
    public enum FixErrorMacroType
    {
        Null,
        ConvertToScribing
    }
}
