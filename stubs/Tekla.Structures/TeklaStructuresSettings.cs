// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;

namespace Tekla.Structures
{

    /// <summary>Advanced options are variables of the host's environment: here, this process's environment variables.</summary>
    public static class TeklaStructuresSettings
    {
        public static bool GetAdvancedOption(string VariableName, ref string Value)
        {
            string text = Environment.GetEnvironmentVariable(VariableName);
            if (text == null)
                return false;
            Value = text;
            return true;
        }

        public static bool GetAdvancedOption(string VariableName, ref bool Value)
        {
            string text = null;
            if (!GetAdvancedOption(VariableName, ref text))
                return false;
            text = text.Trim().ToUpperInvariant();
            Value = text == "TRUE" || text == "1" || text == "YES";
            return true;
        }

        public static bool GetAdvancedOption(string VariableName, ref int Value)
        {
            string text = null;
            int result;
            if (!GetAdvancedOption(VariableName, ref text) || !int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result))
                return false;
            Value = result;
            return true;
        }

        public static bool GetAdvancedOption(string VariableName, ref double Value)
        {
            string text = null;
            double result;
            if (!GetAdvancedOption(VariableName, ref text) || !double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result))
                return false;
            Value = result;
            return true;
        }
    }
}
