/*
 * Forwards advanced-option lookups to Tekla's static TeklaStructuresSettings.GetAdvancedOption,
 * with one overload per value type. None of the methods reads the wrapped obj.
 */
using QuavoRio.Api;
using System;

using Tekla.Structures;

namespace QuavoRio.V2020
{
    [Serializable]
    public class TTeklaStructuresSettings : Api.TTeklaStructuresSettings
    {
        public TTeklaStructuresSettings() { obj = new TeklaStructuresInfo(); }
        public TTeklaStructuresSettings(object obj) : base(obj) { }

        /// <summary>
        /// The returned bool is whatever Tekla's lookup reports, and Value holds whatever that call
        /// wrote into the ref argument. The double, int and string overloads below follow this same
        /// pattern.
        /// </summary>
        public override bool GetAdvancedOption(string VariableName, ref bool Value)
        {
            return TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }
        public override bool GetAdvancedOption(string VariableName, ref double Value)
        {
            return TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }
        public override bool GetAdvancedOption(string VariableName, ref int Value)
        {
            return TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }
        public override bool GetAdvancedOption(string VariableName, ref string Value)
        {
            return TeklaStructuresSettings.GetAdvancedOption(VariableName, ref Value);
        }
    }
}
