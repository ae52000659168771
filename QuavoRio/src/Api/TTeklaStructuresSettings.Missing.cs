using System.Collections;
using System;

namespace QuavoRio.Api
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TTeklaStructuresSettings
    {
        public virtual bool GetAdvancedOption(string VariableName, ref bool Value) => throw new NotSupportedException("TTeklaStructuresSettings.GetAdvancedOption: the version's wrapper does this");
        public virtual bool GetAdvancedOption(string VariableName, ref double Value) => throw new NotSupportedException("TTeklaStructuresSettings.GetAdvancedOption: the version's wrapper does this");
        public virtual bool GetAdvancedOption(string VariableName, ref int Value) => throw new NotSupportedException("TTeklaStructuresSettings.GetAdvancedOption: the version's wrapper does this");
        public virtual bool GetAdvancedOption(string VariableName, ref string Value) => throw new NotSupportedException("TTeklaStructuresSettings.GetAdvancedOption: the version's wrapper does this");
    }
}
