// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Shared
{
    /// <summary>A report parameter: its name, prompt, use and values.</summary>
    public class ParameterField
    {
        public string Name { get; set; }

        public string ParameterFieldName { get => Name; set => Name = value; }

        public string PromptText { get; set; }

        public string ReportName { get; set; } = string.Empty;

        public ParameterType ReportParameterType { get; set; }

        public bool AllowCustomValues { get; set; } = true;

        public ParameterFieldUsage2 ParameterFieldUsage2 { get; set; } = ParameterFieldUsage2.InUse | ParameterFieldUsage2.ShowOnPanel | ParameterFieldUsage2.EditableOnPanel;

        public bool EnableAllowMultipleValue { get; set; }

        public bool HasCurrentValue => CurrentValues.Count > 0;

        public ParameterValues CurrentValues { get; set; } = new ParameterValues();

        public ParameterValues DefaultValues { get; set; } = new ParameterValues();
    }
}
