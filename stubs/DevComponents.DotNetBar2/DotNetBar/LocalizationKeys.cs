// Stand-in for DevComponents.DotNetBar.LocalizationKeys of the DevComponents DotNetBar control library
// (not served by any registry): the keys of the captions the library shows, and the event through
// which the application gives its own text for them.
namespace DevComponents.DotNetBar
{
    public static class LocalizationKeys
    {
        public const string QatCustomizeTooltip = "qatcustomizetooltip";
        public const string ColorPickerCaption = "colorpickercaption";
        public const string ColorPickerDialogColorModelLabel = "colorpickerdialogcolormodellabel";
        public const string ColorPickerDialogCurrentColorLabel = "colorpickerdialogcurrentcolorlabel";
        public const string ColorPickerDialogNewColorLabel = "colorpickerdialognewcolorlabel";
        public const string ColorPickerDialogCustomColorsLabel = "colorpickerdialogcustomcolorslabel";
        public const string ColorPickerDialogRgbLabel = "colorpickerdialogrgblabel";
        public const string ColorPickerDialogRedLabel = "colorpickerdialogredlabel";
        public const string ColorPickerDialogGreenLabel = "colorpickerdialoggreenlabel";
        public const string ColorPickerDialogBlueLabel = "colorpickerdialogbluelabel";
        public const string ColorPickerDialogOKButton = "colorpickerdialogokbutton";
        public const string ColorPickerDialogCancelButton = "colorpickerdialogcancelbutton";
        public const string ColorPickerDialogStandardColorsLabel = "colorpickerdialogstandardcolorslabel";
        public const string ColorPickerMoreColorsMenuItem = "colorpickermorecolorsmenuitem";
        public const string ColorPickerStandardColorsLabel = "colorpickerstandardcolorslabel";
        public const string ColorPickerTabCustom = "colorpickertabcustom";
        public const string ColorPickerTabStandard = "colorpickertabstandard";
        public const string ColorPickerThemeColorsLabel = "colorpickerthemecolorslabel";
        public const string MonthCalendarTodayButtonText = "monthcalendartodaybuttontext";
        public const string MonthCalendarClearButtonText = "monthcalendarclearbuttontext";
        public const string MdiSystemItemMinimizeTooltip = "mdisystemitemminimizetooltip";
        public const string MdiSystemItemRestoreTooltip = "mdisystemitemrestoretooltip";
        public const string MdiSystemItemCloseTooltip = "mdisystemitemclosetooltip";
        public const string MdiSystemItemMenuMaximize = "mdisystemitemmenumaximize";
        public const string MdiSystemItemMenuMinimize = "mdisystemitemmenuminimize";
        public const string MdiSystemItemMenuSize = "mdisystemitemmenusize";
        public const string MdiSystemItemMenuRestore = "mdisystemitemmenurestore";
        public const string MdiSystemItemMenuMove = "mdisystemitemmenumove";
        public const string MdiSystemItemMenuNext = "mdisystemitemmenunext";
        public const string MessageBoxAbortButton = "messageboxabortbutton";
        public const string MessageBoxCancelButton = "messageboxcancelbutton";
        public const string MessageBoxCloseButton = "messageboxclosebutton";
        public const string MessageBoxContinueButton = "messageboxcontinuebutton";
        public const string MessageBoxHelpButton = "messageboxhelpbutton";
        public const string MessageBoxIgnoreButton = "messageboxignorebutton";
        public const string MessageBoxNoButton = "messageboxnobutton";
        public const string MessageBoxOkButton = "messageboxokbutton";
        public const string MessageBoxRetryButton = "messageboxretrybutton";
        public const string MessageBoxTryAgainButton = "messageboxtryagainbutton";
        public const string MessageBoxYesButton = "messageboxyesbutton";
        public const string TimeSelectorClearButton = "timeselectorclearbutton";
        public const string TimeSelectorHourLabel = "timeselectorhourlabel";
        public const string TimeSelectorMinuteLabel = "timeselectorminutelabel";
        public const string TimeSelectorOkButton = "timeselectorokbutton";

        public static event LocalizeStringEventHandler LocalizeString;

        /// <summary>
        /// The caption for a key: the application's text when a handler answers, else the default.
        /// </summary>
        internal static string Localize(string key, string defaultValue)
        {
            LocalizeStringEventHandler handler = LocalizeString;
            if (handler == null)
                return defaultValue;
            var e = new LocalizeEventArgs(key, defaultValue);
            handler(null, e);
            return e.Handled ? e.LocalizedValue : defaultValue;
        }
    }
}
