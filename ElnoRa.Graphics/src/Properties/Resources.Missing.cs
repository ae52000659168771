using System;

namespace ElnoRa.Graphics.Properties
{
    public partial class Resources
    {
        // The tags that a legend label holds in place of its process, option and label texts (GraphicLegendItem).
        internal static string LEGEND_PROCESS_TAG => throw new NotSupportedException("Resources.LEGEND_PROCESS_TAG: its body did not come with the commit");

        internal static string LEGEND_OPTION_TAG => throw new NotSupportedException("Resources.LEGEND_OPTION_TAG: its body did not come with the commit");

        internal static string LEGEND_LABEL_TAG => throw new NotSupportedException("Resources.LEGEND_LABEL_TAG: its body did not come with the commit");

        internal static class Errors
        {
            // The message of the exception that GraphicControl.AddManager and PreviewControl.AddManager throw for a manager type they do not host.
            internal static string UnsupportedManager => throw new NotSupportedException("Resources.Errors.UnsupportedManager: its body did not come with the commit");
        }
    }
}
