namespace Jalvavel.Processes.Plm.Feedback
{
    // Written here: the type did not come with the commit. The columns RensarenConsumer reads from the bar rows
    // that NestBar_Factory.GetBarInfosForBarGuid / GetBarInfosForBarNesBon return; each text is the column's name.
    internal enum BarFields
    {
        BAR_ID,
        BAR_PRF,
        MAT_ID,
        NES_ID,
        PRF_ID,
    }

    internal static class BarFieldsExtensions
    {
        /// <summary>
        /// The column name of the field.
        /// </summary>
        internal static string ToText(this BarFields field) => field.ToString();
    }
}
