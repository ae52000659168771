/*
 * Reads named advanced options; one overload per value type fills the ref argument and returns a
 * bool.
 */
namespace QuavoRio.Api
{
    public interface ITeklaStructuresSettings : ITekla
    {
        bool GetAdvancedOption(string VariableName, ref bool Value);
        bool GetAdvancedOption(string VariableName, ref double Value);
        bool GetAdvancedOption(string VariableName, ref int Value);
        bool GetAdvancedOption(string VariableName, ref string Value);
    }
}
