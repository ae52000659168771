/*
 * Provides two thin wrappers over static Tekla.Structures calls: TTeklaStructuresInfo reports the
 * running program version, and TTeklaStructuresSettings reads advanced options as bool, double,
 * int or string. Both default constructors put a new TeklaStructuresInfo in obj, but the members
 * shown call static methods and so do not depend on what obj holds.
 */
using QuavoRio.Api;
using System;
using Tekla.Structures;

namespace QuavoRio.V2023
{
    [Serializable]
    public class TTeklaStructuresInfo : QuavoRio.Api.TTeklaStructuresInfo
    {
        public TTeklaStructuresInfo()
        {
            obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }

        public TTeklaStructuresInfo(object obj) : base(obj)
        {
        }

        public override string GetCurrentProgramVersion()
        {
            return (TeklaStructuresInfo.GetCurrentProgramVersion());
        }
    }


    [Serializable]
    public class TTeklaStructuresSettings : QuavoRio.Api.TTeklaStructuresSettings
    {
        public TTeklaStructuresSettings()
        {
            obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }

        public TTeklaStructuresSettings(object obj) : base(obj)
        {
        }

        /// <summary>
        /// The result comes from the native call, and Value is passed by ref for that call to fill;
        /// the type of the variable passed picks the matching overload here and on the native side.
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
