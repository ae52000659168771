/*
 * Exposes Tekla Structures advanced options through the API settings type. The default constructor
 * stores a new native TeklaStructuresInfo in obj, but the option lookups below never read obj.
 */
namespace QuavoRio.V2022
{
    [System.Serializable]
    public class TTeklaStructuresSettings : QuavoRio.Api.TTeklaStructuresSettings
    {
        public TTeklaStructuresSettings() : base()
        {
            obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }

        public TTeklaStructuresSettings(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Each overload forwards to the static native GetAdvancedOption for the same value type.
        /// The native bool result is passed back unchanged, Value is read and written through ref,
        /// and the type of the caller's variable selects the overload.
        /// </summary>
        public override bool GetAdvancedOption(string VariableName, ref bool Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }

        public override bool GetAdvancedOption(string VariableName, ref double Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }

        public override bool GetAdvancedOption(string VariableName, ref int Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }

        public override bool GetAdvancedOption(string VariableName, ref string Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }
    }
}
