/*
 * Routes the built-in interface strings of the DotNetBar component library through the
 * application's own word translation. HandleDotNetBarLocalizationKeys attaches a static handler to
 * the library's global LocalizationKeys.LocalizeString event, and
 * UnhandleDotNetBarLocalizationKeys detaches it. When the library asks for a string, the handler
 * compares the requested key with a fixed list of color picker, month calendar, MDI system item,
 * message box and time selector keys. On a match it stores the result of
 * ValvoNia.Base.Traduction.TradWord for an English source word, sometimes with punctuation added,
 * marks the request handled and returns. Keys outside the list pass through untouched.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;

namespace ValvoNia.UI
{
    /// <summary>
    /// Has the same name as ValvoNia.Base.Traduction, so every call to the word service is
    /// written fully qualified to avoid binding to this class.
    /// </summary>
    public static class Traduction
    {
        /// <summary>
        /// Attaches the handler to a static event, so it covers every DotNetBar control in the
        /// process; call it before controls first ask for their captions, or those strings are
        /// produced without this handler.
        /// </summary>
        public static void HandleDotNetBarLocalizationKeys()
        {

            // A C# event keeps one entry per subscription, so calling this twice makes the handler
            // run twice per request; pair each call with one call to
            // UnhandleDotNetBarLocalizationKeys.
            LocalizationKeys.LocalizeString += LocalizationKeys_LocalizeString;
        }
        /// <summary>
        /// Removes one subscription added by HandleDotNetBarLocalizationKeys; if nothing was
        /// attached, removing the handler has no effect.
        /// </summary>
        public static void UnhandleDotNetBarLocalizationKeys()
        {
            LocalizationKeys.LocalizeString -= LocalizationKeys_LocalizeString;
        }
        /// <summary>
        /// Runs once for each string request; each branch returns right after filling e, so at most
        /// one branch acts per call, and a key with no branch leaves both e.LocalizedValue and
        /// e.Handled as the caller passed them.
        /// </summary>
        private static void LocalizationKeys_LocalizeString(object sender, LocalizeEventArgs e)
        {

            // The English text given to TradWord acts as the lookup word in the translation
            // service, not as the final label, so changing it changes which translation is found.
            if (e.Key == LocalizationKeys.QatCustomizeTooltip)
            {
                 // Here Handled is set after the value, while later branches set it first; both
                 // are done before the method returns, so the order does not change what the
                 // caller reads.
                 e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Add to Quick Access Toolbar");
                e.Handled = true;
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerCaption)
            {
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Color");
                e.Handled = true;
                return;
            }
            // Punctuation is appended after translation so the translated word itself carries
            // none; for "Mode" the label becomes the translated word directly followed by ":".
            if (e.Key == LocalizationKeys.ColorPickerDialogColorModelLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Mode") + ":";
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogCurrentColorLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord( "");
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogNewColorLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("New");
                return;
            }
            // Custom colors, standard colors in the dialog and the picker caption all ask TradWord
            // for "Color", so one translation entry feeds all three labels.
            if (e.Key == LocalizationKeys.ColorPickerDialogCustomColorsLabel)
            {
                e.Handled = true;
                // The suffix here is a space and a colon, unlike the bare colon used for the color
                // model label; for "Red" and a translation "Rouge" the same pattern gives "Rouge
                // :".
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Color") + " :";
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogRgbLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("RGB");
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogRedLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Red") + " :";
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogGreenLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Green") + " :";
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogBlueLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Blue") + " :";
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogOKButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("OK");
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogCancelButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Cancel");
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerDialogStandardColorsLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Color") + " :";
                return;
            }
            // The "..." is appended outside the translation, so the menu item shows the translated
            // word for "More" followed by three dots.
            if (e.Key == LocalizationKeys.ColorPickerMoreColorsMenuItem)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("More") + "...";
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerStandardColorsLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Standard");
                return;
            }
            // The tab keys and the ColorPickerStandardColorsLabel key above both request
            // "Standard", so they always show the same text.
            if (e.Key == LocalizationKeys.ColorPickerTabCustom)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Custom");
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerTabStandard)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Standard");
                return;
            }
            if (e.Key == LocalizationKeys.ColorPickerThemeColorsLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Theme");
                return;
            }
            // Today and Clear for the month calendar use single words that the time selector
            // branches further down reuse, so they share translations.
            if (e.Key == LocalizationKeys.MonthCalendarTodayButtonText)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Today");
                return;
            }
            if (e.Key == LocalizationKeys.MonthCalendarClearButtonText)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Clear");
                return;
            }
            // The minimize tooltip and the minimize menu entry both request "Minimized", and both
            // restore keys request "Restore", so each pair always shows identical text.
            if (e.Key == LocalizationKeys.MdiSystemItemMinimizeTooltip)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord( "Minimized");
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemRestoreTooltip)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Restore");
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemCloseTooltip)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Close");
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuMaximize)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Maximizes");
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuMinimize)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Minimized");
                return;
            }
            // The size menu entry is looked up under the word "Scale", so its translation comes
            // from that entry rather than one named for size.
            if (e.Key == LocalizationKeys.MdiSystemItemMenuSize)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Scale");
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuRestore)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Restore");
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuMove)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Move");
                return;
            }
            if (e.Key == LocalizationKeys.MdiSystemItemMenuNext)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Next");
                return;
            }
            // Each message box button key has its own branch; any button key not listed here, like
            // every other unlisted key, is left unhandled.
            if (e.Key == LocalizationKeys.MessageBoxAbortButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Cancellation");
                return;
            }
            // The same "Cancel" word serves both this button and the color picker dialog's cancel
            // button.
            if (e.Key == LocalizationKeys.MessageBoxCancelButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Cancel");
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxCloseButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Close");
                return;
            }
            // The continue button is looked up under "Next", the same word used for the MDI next
            // menu entry, so the two share one translation.
            if (e.Key == LocalizationKeys.MessageBoxContinueButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Next");
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxHelpButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Help");
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxIgnoreButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Ignore");
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxNoButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("No");
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxOkButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("OK");
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxRetryButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Retry");
                return;
            }
            // Both the retry and the try again button keys request "Retry", so the two buttons
            // show the same caption.
            if (e.Key == LocalizationKeys.MessageBoxTryAgainButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Retry");
                return;
            }
            if (e.Key == LocalizationKeys.MessageBoxYesButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Yes");
                return;
            }
            if (e.Key == LocalizationKeys.TimeSelectorClearButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Clear");
                return;
            }
            // The hour label asks for the plural "Hours" while the minute label asks for the
            // singular "Minute"; each is a separate lookup word and needs its own translation
            // entry.
            if (e.Key == LocalizationKeys.TimeSelectorHourLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Hours");
                return;
            }
            if (e.Key == LocalizationKeys.TimeSelectorMinuteLabel)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("Minute");
                return;
            }
            // This is the last key in the chain; a request for any later or unlisted key runs
            // through every comparison above and exits without changing e.
            if (e.Key == LocalizationKeys.TimeSelectorOkButton)
            {
                e.Handled = true;
                e.LocalizedValue = ValvoNia.Base.Traduction.TradWord("OK");
                return;
            }
        }
    }
}
