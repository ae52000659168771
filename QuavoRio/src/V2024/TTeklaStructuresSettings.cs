/*
 * Reads Tekla Structures advanced options for the QuavoRio settings API. Each GetAdvancedOption
 * overload calls the static Tekla method with the variable name and the caller's ref value, and
 * returns its bool result. The type of Value selects bool, double, int or string reading. None of
 * the overloads uses the wrapped obj, so the constructor chosen has no effect on the results.
 */
using System;
using QuavoRio.Api;

namespace QuavoRio.V2024
{
    [Serializable]
    public class TTeklaStructuresSettings : QuavoRio.Api.TTeklaStructuresSettings
    {
        public TTeklaStructuresSettings()
        {
            this.obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }

        public TTeklaStructuresSettings( object obj) : base(obj)
        {
            
        }

        public override bool GetAdvancedOption(string VariableName, ref bool Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption( VariableName, ref Value );
        }

        public override bool GetAdvancedOption(string VariableName, ref double Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption( VariableName,ref Value );
        }

        public override bool GetAdvancedOption(string VariableName, ref int Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption( VariableName, ref Value );
        }

        public override bool GetAdvancedOption(string VariableName, ref string Value)
        {
            return global::Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption( VariableName, ref Value );
        }
    }
}
