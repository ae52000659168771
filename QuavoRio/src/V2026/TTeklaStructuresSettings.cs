/*
 * Exposes Tekla Structures advanced options through Api.TTeklaStructuresSettings. Each typed
 * overload calls the static TeklaStructuresSettings.GetAdvancedOption with the variable name and
 * the caller's ref value, and returns its bool unchanged.
 */
using System;
using Tekla.Structures;

namespace QuavoRio.V2026
{
    [Serializable()]
    public class TTeklaStructuresSettings : Api.TTeklaStructuresSettings
    {
        /// <summary>
        /// Stores a TeklaStructuresInfo object. The option methods below are static calls and never
        /// read obj.
        /// </summary>
        public TTeklaStructuresSettings() : base()
        {
            obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }

        public TTeklaStructuresSettings(object obj) : base(obj)
        {

        }

        /// <summary>
        /// Pick the overload that matches the option's type. The ref variable receives whatever the
        /// static call writes.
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
