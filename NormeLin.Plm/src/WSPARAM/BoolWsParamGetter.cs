using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.WSPARAM
{
    /// <summary>
    /// Reads one on/off workstation parameter (named in WsParamHelper) with the value a workstation
    /// that does not set it gets. In no part; written from the mobile feedback service's call
    /// (145, another version).
    /// </summary>
    public class BoolWsParamGetter
    {
        private readonly string paramName;
        private readonly bool defaultValue;

        public BoolWsParamGetter(string paramName, bool defaultValue)
        {
            this.paramName = paramName;
            this.defaultValue = defaultValue;
        }

        public bool IsModeEnabled(int wsId)
        {
            return new WsParamGetter().GetParameterValue(wsId, paramName).ToBoolean(defaultValue);
        }
    }
}
