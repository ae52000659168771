namespace ValvoNia.UI.TaskBarProgress
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Shows a form's progress on its taskbar button (Windows 7 and later). The button exists only
    /// once the shell sends "TaskbarButtonCreated", which the form hands on through WndProc; state
    /// and value set before that are applied then.
    /// </summary>
    public class TaskBarProgressFormManager
    {
        private static readonly bool isSupported = Environment.OSVersion.Platform == PlatformID.Win32NT
            && Environment.OSVersion.Version >= new Version(6, 1);

        private static readonly uint taskbarButtonCreatedMessage = isSupported ? RegisterWindowMessage("TaskbarButtonCreated") : 0;

        private readonly Form form;

        private ITaskbarList3 taskbarList;

        private TaskBarProgressState state = TaskBarProgressState.NoProgress;

        private int value;

        private int maximum = 100;

        public TaskBarProgressFormManager(Form form)
        {
            this.form = form;
        }

        public TaskBarProgressState State
        {
            get { return state; }
            set
            {
                state = value;
                ApplyState();
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                ApplyValue();
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                ApplyValue();
            }
        }

        public void WndProc(Message m)
        {
            if (isSupported && m.Msg == (int)taskbarButtonCreatedMessage)
            {
                taskbarList = (ITaskbarList3)new TaskbarList();
                taskbarList.HrInit();
                ApplyState();
                ApplyValue();
            }
        }

        private void ApplyState()
        {
            if (taskbarList != null && form.IsHandleCreated)
                taskbarList.SetProgressState(form.Handle, state);
        }

        private void ApplyValue()
        {
            // Windows shows a value only in the Normal, Paused and Error states.
            if (taskbarList != null && form.IsHandleCreated && state != TaskBarProgressState.NoProgress && state != TaskBarProgressState.Indeterminate)
                taskbarList.SetProgressValue(form.Handle, (ulong)Math.Max(0, value), (ulong)Math.Max(0, maximum));
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint RegisterWindowMessage(string lpString);

        [ComImport]
        [Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
        [ClassInterface(ClassInterfaceType.None)]
        private class TaskbarList
        {
        }

        [ComImport]
        [Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface ITaskbarList3
        {
            // ITaskbarList
            void HrInit();
            void AddTab(IntPtr hwnd);
            void DeleteTab(IntPtr hwnd);
            void ActivateTab(IntPtr hwnd);
            void SetActiveAlt(IntPtr hwnd);

            // ITaskbarList2
            void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);

            // ITaskbarList3
            void SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
            void SetProgressState(IntPtr hwnd, TaskBarProgressState tbpFlags);
        }
    }
}
