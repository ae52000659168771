/*
 * Defines the typed parameters of the run arguments file. Each derives from BaseParam and
 * overrides GetStringValue to turn its Value into text for that type. Booleans and log levels map
 * to resource strings, floats use a resource format, integers use ToString, and strings may have
 * their directory separators converted when they are paths.
 */
using ValvoNia.Base.Tools;
using System;
using System.Globalization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.RunArgs.Param
{
    internal class BoolParam : BaseParam<bool>
    {
        public BoolParam(bool defaultValue, bool optional) : base(defaultValue, optional)
        {
        }

        public override string GetStringValue()
        {
            return Value ? Properties.Resources.FileOptionOn : Properties.Resources.FileOptionOff;
        }
    }

    internal class FloatParam : BaseParam<float>
    {
        public FloatParam(float defaultValue, bool optional) : base(defaultValue, optional)
        {
        }

        public override string GetStringValue()
        {
            // Formatting uses the invariant culture, so the decimal separator does not follow the
            // machine's culture.
            return string.Format(CultureInfo.InvariantCulture, Properties.Resources.ValueFormatterFloat, Value);
        }
    }

    internal class IntParam : BaseParam<int>
    {
        public IntParam(int defaultValue, bool optional) : base(defaultValue, optional)
        {
        }

        public override string GetStringValue()
        {
            return Value.ToString();
        }
    }

    internal class RunArgsLogLevelParam : BaseParam<RunArgsLogLevel>
    {
        public RunArgsLogLevelParam(RunArgsLogLevel defaultValue, bool optional) : base(defaultValue, optional)
        {
        }

        public override string GetStringValue()
        {
            // Only four log levels have a text form; any other value, such as one cast from an
            // undefined number, throws InvalidOperationException.
            switch (Value)
            {
                case RunArgsLogLevel.Severe:
                    return Properties.Resources.SolverSpLogLevelSevere;
                case RunArgsLogLevel.Warning:
                    return Properties.Resources.SolverSpLogLevelWarning;
                case RunArgsLogLevel.Info:
                    return Properties.Resources.SolverSpLogLevelInfo;
                case RunArgsLogLevel.Config:
                    return Properties.Resources.SolverSpLogLevelConfig;
                default:
                    throw new InvalidOperationException();
            }
        }
    }

    internal class StringParam : BaseParam<string>
    {
        /// <summary>
        /// isPath is fixed for the parameter's lifetime and decides in GetStringValue whether the
        /// value is converted.
        /// </summary>
        public StringParam(string defaultValue, bool optional, bool isPath) : base(defaultValue, optional)
        {
            _isPath = isPath;
        }

        public override string GetStringValue()
        {
            if (_isPath)
            {
                // Only path parameters pass through the separator conversion; other strings are
                // returned exactly as stored.
                return StringFunctions.ToUnixDirectorySeparatorChar(Value);
            }

            return Value;
        }

        private bool _isPath;
    }
}
