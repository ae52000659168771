namespace ElnoRa
{
    public partial class TimeSpanInput
    {
        // The picker's custom formats with and without seconds (EditSecond); the picker starts on "HH:mm", EditSecond's
        // default (false). No part holds them.
        private const string FormatsTime = "HH:mm:ss";

        private const string FormatsTimeWithoutMillisecond = "HH:mm";
    }
}
