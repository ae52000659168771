namespace Jalvavel.WorkshopAssistant
{
    /// <summary>
    /// Written piece (no file holds it): the main window as Helper's attendance toasts use it —
    /// the form the toast shows over, the badge reader's state and message, and the two calls
    /// that lock the window while the toast shows and free it after.
    /// </summary>
    internal interface IWaTimeAttendanceForm
    {
        bool IsReaderDisabled { get; }

        string ReaderDisableLabel { get; }

        System.Windows.Forms.Form GetForm();

        void DisableUI();

        void EnableUIForTimeAttendance();
    }
}
