/*
 * Immutable pair of a bool and an optional bool; ReadonlyValue stays null when omitted.
 */
namespace ElnoRa
{
    public class ReadonlyParamBoolValue
    {
        public bool Value { get; }
        public bool? ReadonlyValue { get; }

        public ReadonlyParamBoolValue(bool value, bool? readonlyValue = null)
        {
            this.Value = value;
            this.ReadonlyValue = readonlyValue;
        }
    }
}
