namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (in no part): the date-picker setting that the workshop-activity module formats its presence dates
    /// with (DateTimePicker.DefaultShortCompleteDateFormat: the short date with the short time). Its value did not come:
    /// "g", the culture's short date and time pattern, chosen. (Nothing else in this namespace names a DateTimePicker.)
    /// </summary>
    internal static class DateTimePicker
    {
        public const string DefaultShortCompleteDateFormat = "g";
    }
}
