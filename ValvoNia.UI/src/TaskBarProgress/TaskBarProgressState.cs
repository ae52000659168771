namespace ValvoNia.UI.TaskBarProgress
{
    using System;

    /// <summary>
    /// Describes the state of a taskbar progressbar
    /// </summary>
    public enum TaskBarProgressState
    {
        /// <summary>Nothing shown</summary>
        NoProgress = 0,
        /// <summary>The Normal Progress Indicator.</summary>
        Normal = 0x2,
        /// <summary>The Paused Progress Indicator.</summary>
        Paused = 0x8,
        /// <summary>The Error Progress Indicator.</summary>
        Error = 0x4,
        /// <summary>The 'Working in Background Mode' Indicator. </summary>
        Indeterminate = 0x1
    };
}
