/*
 * Exposes the native advanced-option lookups for bool, double, int and string values. Each
 * overload forwards to the static TeklaStructuresSettings.GetAdvancedOption, so the obj set by the
 * constructors plays no part in these calls.
 */
namespace QuavoRio.V2019i
{
    using System.Xml.Serialization;
    
    [System.Serializable()]
    public class TTeklaStructuresSettings : QuavoRio.Api.TTeklaStructuresSettings
    {
        public TTeklaStructuresSettings() : 
                base()
        {
            this.obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }
        
        public TTeklaStructuresSettings(object obj) : 
                base(obj)
        {
        }
        
        public override bool GetAdvancedOption(string VariableName, ref bool Value)
        {
            // Value goes by reference to the native call, which may write into it, and the bool
            // the native call returns is passed back unchanged.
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
