/*
 * Holds the outcome of one process run as a record that Json.NET can serialize: an execution
 * timestamp, a program name, a validity flag, error entries, a working area, lists of the tools
 * used in each category, and vice positions. The constructor fixes ExecutionDate, which has only a
 * private setter afterwards. It also starts every list empty and ProgramName as an empty string,
 * so callers can append entries without null checks. The nested classes are plain records that
 * callers fill and add to those lists. Every serialized member has an explicit JsonProperty name,
 * so renaming a C# member leaves the JSON keys unchanged.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Jalvavel.Processes.Plm.Rensaren
{
    public class ProcessDataOutput
    {
        /// <summary>
        /// The timestamp is stored exactly as passed, with no conversion or range check, and only
        /// this constructor can set it.
        /// </summary>
        public ProcessDataOutput(long executionDate)
        {
            ExecutionDate = executionDate;

            // A run that logs nothing still serializes these as empty arrays rather than null,
            // unless a caller later assigns null through a public setter.
            Errors = new List<ProcessLogError>();
            SpindleToolsUsed = new List<ProcessLogDrillTool>();
            PlasmaCuttingToolsUsed = new List<ProcessLogPlaTool>();
            OxyCuttingToolsUsed = new List<ProcessLogOxyTool>();
            MarkingToolsUsed = new List<ProcessLogMarkingTool>();
            ViceList = new List<ProcessLogVice>();
            // An empty string rather than null, so the JSON holds "" when no program name is ever
            // set.
            ProgramName = string.Empty;
        }

        [JsonProperty("ExecutionDate")]
        public long ExecutionDate { get; private set; }

        [JsonProperty("ProgramName")]
        public string ProgramName { get; set; }
        
        /// <summary>
        /// A plain auto-property that nothing here derives from Errors, so it stays false until a
        /// caller sets it, even when Errors is empty.
        /// </summary>
        [JsonProperty("IsValid")]
        public bool IsValid { get; set; }
        
        [JsonProperty("Errors")]
        public List<ProcessLogError> Errors { get; set; }
        
        /// <summary>
        /// Stays 0 unless a caller assigns it, because the constructor leaves it alone.
        /// </summary>
        [JsonProperty("WorkingArea")]
        public float WorkingArea { get; set; }
        
        [JsonProperty("SpindleToolsUsed")]
        public List<ProcessLogDrillTool> SpindleToolsUsed { get; set; }
        
        [JsonProperty("PlasmaCuttingToolsUsed")]
        public List<ProcessLogPlaTool> PlasmaCuttingToolsUsed { get; set; }
        
        [JsonProperty("OxyCuttingToolsUsed")]
        public List<ProcessLogOxyTool> OxyCuttingToolsUsed { get; set; }
        
        [JsonProperty("MarkingToolsUsed")]
        public List<ProcessLogMarkingTool> MarkingToolsUsed { get; set; }
        
        [JsonProperty("ViceList")]
        public List<ProcessLogVice> ViceList { get; set; }
        
        public class ProcessLogError
        {
                /// <summary>
                /// A public field rather than a property. The JsonProperty attribute still makes
                /// Json.NET serialize it under this name, and it is null unless a caller assigns
                /// it.
                /// </summary>
                [JsonProperty("ErrorLocalizationText")]
                public LocalizedText ErrorLocalizationText;
                
                [JsonProperty("Contract")]
                public string Contract { get; set; }
                
                [JsonProperty("Drawing")]
                public string Drawing { get; set; }
                
                [JsonProperty("Assembly")]
                public string Assembly { get; set; }
                
                [JsonProperty("Project")]
                public string Project { get; set; }
                
                [JsonProperty("Part")]
                public string Part { get; set; }
                
                /// <summary>
                /// Defaults to 0 when a caller records an error without a line.
                /// </summary>
                [JsonProperty("ErrorLine")]
                public int ErrorLine { get; set; }
        }
        
        public class ProcessLogDrillTool
        {
            /// <summary>
            /// The parameterless constructors on these records let Json.NET create instances during
            /// deserialization, and they leave every member at its default value.
            /// </summary>
            public ProcessLogDrillTool() { }

            /// <summary>
            /// Maps ts to ToolType, dn to ToolDiameter, cod to ToolCode, operationNumber to
            /// OperationsCount, toolLifeInitial to InitialToolLife and toolLifeFinal to
            /// FinalToolLife.
            /// </summary>
            public ProcessLogDrillTool(int toolIndex, string ts, float dn, string cod, float toolLifeUsed, int operationNumber, float toolLifeInitial, float toolLifeFinal)
            {
                ToolIndex = toolIndex;
                ToolType = ts;
                ToolDiameter = dn;
                ToolCode = cod;
                OperationsCount = operationNumber;
                InitialToolLife = toolLifeInitial;
                FinalToolLife = toolLifeFinal;
            }

            [JsonProperty("ToolIndex")]
            public int ToolIndex { get; set; }
            
            [JsonProperty("ToolType")]
            public string ToolType { get; set; }
            
            [JsonProperty("ToolDiameter")]
            public float ToolDiameter { get; set; }
            
            [JsonProperty("ToolCode")]
            public string ToolCode { get; set; }
            
            [JsonProperty("OperationsCount")]
            public int OperationsCount { get; set; }
            
            [JsonProperty("InitialToolLife")]
            public float InitialToolLife { get; set; }
            
            [JsonProperty("FinalToolLife")]
            public float FinalToolLife { get; set; }
            
            [JsonProperty("MaxToolLife")]
            public float MaxToolLife { get; set; }
        }
        
        public class ProcessLogPlaTool
        {
            public ProcessLogPlaTool() { }

            /// <summary>
            /// The argument order differs from the property order: am comes second and is widened
            /// from int to decimal when it is stored in AM. For example, am = 3 is stored as 3m.
            /// </summary>
            public ProcessLogPlaTool(int toolIndex, int am, int operationCutCount, float cuttingLength, int operationMarkCount, float markingLength)
            {
                ToolIndex = toolIndex;
                CuttingOperationsCount = operationCutCount;
                CuttingLength = cuttingLength;
                AM = am;
                MarkingOperationsCount = operationMarkCount;
                MarkingLength = markingLength;
            }

            [JsonProperty("ToolIndex")]
            public int ToolIndex { get; set; }
            
            /// <summary>
            /// A decimal, although the constructor only ever supplies whole numbers. Any fraction
            /// must come from the setter or from deserialized JSON.
            /// </summary>
            [JsonProperty("AM")]
            public decimal AM { get; set; }
            
            [JsonProperty("CuttingOperationsCount")]
            public int CuttingOperationsCount { get; set; }
            
            [JsonProperty("CuttingLength")]
            public float CuttingLength { get; set; }
            
            [JsonProperty("MarkingOperationsCount")]
            public int MarkingOperationsCount { get; set; }
            
            [JsonProperty("MarkingLength")]
            public float MarkingLength { get; set; }
        }

        public class ProcessLogOxyTool
        {
            public ProcessLogOxyTool() { }

            /// <summary>
            /// ns is stored as Nozzle and operationCutCount as CuttingOperationsCount.
            /// </summary>
            public ProcessLogOxyTool(int toolIndex, string ns, int operationCutCount, float cuttingLength)
            {
                ToolIndex = toolIndex;
                CuttingOperationsCount = operationCutCount;
                Nozzle = ns;
                CuttingLength = cuttingLength;
            }

            [JsonProperty("ToolIndex")]
            public int ToolIndex { get; set; }
            
            [JsonProperty("Nozzle")]
            public string Nozzle { get; set; }
            
            [JsonProperty("CuttingOperationsCount")]
            public int CuttingOperationsCount { get; set; }
            
            [JsonProperty("CuttingLength")]
            public float CuttingLength { get; set; }
        }
        
        public class ProcessLogMarkingTool
        {
            public ProcessLogMarkingTool() { }

            /// <summary>
            /// ts becomes ToolType and operationNumber becomes OperationsCount. There are no length
            /// fields for marking tools.
            /// </summary>
            public ProcessLogMarkingTool(int toolIndex, string ts, int operationNumber)
            {
                ToolIndex = toolIndex;
                ToolType = ts;
                OperationsCount = operationNumber;
            }

            [JsonProperty("ToolIndex")]
            public int ToolIndex { get; set; }
            
            [JsonProperty("ToolType")]
            public string ToolType { get; set; }
            
            [JsonProperty("OperationsCount")]
            public int OperationsCount { get; set; }
        }
        
        public class ProcessLogVice
        {
            public ProcessLogVice() { }
            /// <summary>
            /// Both values are stored unchanged. Nothing checks that Index is unique within
            /// ViceList or that Position falls in any range.
            /// </summary>
            public ProcessLogVice(int index, float position)
            {
                Index = index;
                Position = position;
            }
            
            [JsonProperty("Index")]
            public int Index { get; set; }
            
            [JsonProperty("Position")]
            public float Position { get; set; }
        }
    }
}
