/*
 * Builds a run arguments file from a fixed set of named options. The constructor registers each
 * option once, keyed by a resource string and paired with a typed parameter and its default. The
 * properties look up the same keys so callers can set values, and WriteFile writes one templated
 * line per option, leaving out optional options still at their default.
 */
using Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.RunArgs.Param;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.RunArgs
{
    internal class RunArgsFile
    {
        private Dictionary<string, IParam> _params;

        public RunArgsFile()
        {
            _params = new Dictionary<string, IParam>();
            // Add throws ArgumentException if two option resource strings are equal, so each
            // CaseOption resource must be distinct.
            _params.Add(Properties.Resources.CaseOption_Ui, new BoolParam(false, optional: true));
            // Output is the only option registered as non-optional, so WriteFile always writes it,
            // even when its value is still empty.
            _params.Add(Properties.Resources.CaseOption_Output, new StringParam(string.Empty, false, true));
            _params.Add(Properties.Resources.CaseOption_PlantState, new StringParam(string.Empty, true, true));
            _params.Add(Properties.Resources.CaseOption_ScheduleFile, new StringParam(string.Empty, true, true));
            _params.Add(Properties.Resources.CaseOption_Input, new StringParam(string.Empty, true, true));
            _params.Add(Properties.Resources.CaseOption_Optimize, new BoolParam(false, true));
            // The numeric defaults are exit limit 8, population size 6, mutation probability 0.3
            // and 5 runs; WriteFile skips these entries while IsDefault reports them unchanged.
            _params.Add(Properties.Resources.CaseOption_ExitLimit, new IntParam(8, true));
            _params.Add(Properties.Resources.CaseOption_PopulationSize, new IntParam(6, true));
            _params.Add(Properties.Resources.CaseOption_MutationProbability, new FloatParam(0.3f, true));
            _params.Add(Properties.Resources.CaseOption_NumberOfRuns, new IntParam(5, true));
            _params.Add(Properties.Resources.CaseOption_Logfile, new StringParam(string.Empty, true, true));
            _params.Add(Properties.Resources.CaseOption_Loglevel, new RunArgsLogLevelParam(RunArgsLogLevel.Warning, true));
            // LicenseServer is the one string option not marked as a path, so its value is written
            // without separator conversion.
            _params.Add(Properties.Resources.CaseOption_LicenseServer, new StringParam(string.Empty, true, false));
        }

        public BoolParam Ui
        {
            // Each getter casts to the class stored under its key in the constructor; if that type
            // changes there, the cast must change too, or the getter throws InvalidCastException.
            get { return (BoolParam)_params[Properties.Resources.CaseOption_Ui]; }
        }

        /// <summary>
        /// Option path to Plant-State JSON file
        /// </summary>
        public StringParam Input
        {
            get { return (StringParam)_params[Properties.Resources.CaseOption_Input]; }
        }

        /// <summary>
        /// Option path to solver result JSON file
        /// </summary>
        public StringParam Output
        {
            get { return (StringParam)_params[Properties.Resources.CaseOption_Output]; }
        }

        /// <summary>
        /// Option path to solver result JSON file
        /// </summary>
        public StringParam ScheduleFile
        {
            get { return (StringParam)_params[Properties.Resources.CaseOption_ScheduleFile]; }
        }

        /// <summary>
        /// Option path to Plant-State XML file
        /// </summary>
        public StringParam PlantstateInput
        {
            get { return (StringParam)_params[Properties.Resources.CaseOption_PlantState]; }
        }

        public BoolParam Optimize
        {
            get { return (BoolParam)_params[Properties.Resources.CaseOption_Optimize]; }
        }

        public IntParam PopulationSize
        {
            get { return (IntParam)_params[Properties.Resources.CaseOption_PopulationSize]; }
        }

        public IntParam NumberOfRuns
        {
            get { return (IntParam)_params[Properties.Resources.CaseOption_NumberOfRuns]; }
        }

        public FloatParam MutationProbability
        {
            get { return (FloatParam)_params[Properties.Resources.CaseOption_MutationProbability]; }
        }

        public IntParam ExitLimit
        {
            get { return (IntParam)_params[Properties.Resources.CaseOption_ExitLimit]; }
        }

        public StringParam Logfile
        {
            get { return (StringParam)_params[Properties.Resources.CaseOption_Logfile]; }
        }

        public StringParam LicenseServer
        {
            get { return (StringParam)_params[Properties.Resources.CaseOption_LicenseServer]; }
        }

        public RunArgsLogLevelParam Loglevel
        {
            get { return (RunArgsLogLevelParam)_params[Properties.Resources.CaseOption_Loglevel]; }
        }

        public void WriteFile(string filePath)
        {
            // Builds the whole text in memory, then writes it in one call; File.WriteAllText
            // replaces any existing file at filePath.
            string content = string.Empty;
            foreach (KeyValuePair<string, IParam> param in _params)
            {
                if (param.Value.Optional && param.Value.IsDefault())
                {
                    continue;
                }
                // Each entry is the resource template filled with the option key and the parameter
                // object, and is followed by Environment.NewLine, so the file ends with a line
                // break.
                string parameterEntry =
                    string.Format(Properties.Resources.RunArgsParameterTemplate, param.Key, param.Value);
                content += parameterEntry + Environment.NewLine;
            }
            System.IO.File.WriteAllText(filePath, content);
        }
    }
}
