namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// The name of the custom-field type that SolrozoCamCustomField.Name answers (no piece of 4.1.3 holds this class);
    /// written as the 4.1.1 wrapper (040) names it: the class's own name.
    /// </summary>
    internal static class FieldDescriptionManager
    {
        public const string CustomFieldTypeName = nameof(SolrozoCamCustomField);
    }
}
