using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// The folder picker of the Sp controls: the Windows Forms folder dialog, shown over the window
    /// whose handle the caller gives.
    /// </summary>
    public class SpFolderBrowser : Component
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public bool ShowNewFolderButton
        {
            get => this.dialog.ShowNewFolderButton;
            set => this.dialog.ShowNewFolderButton = value;
        }

        public Environment.SpecialFolder RootFolder
        {
            get => this.dialog.RootFolder;
            set => this.dialog.RootFolder = value;
        }

        public string SelectedPath
        {
            get => this.dialog.SelectedPath;
            set => this.dialog.SelectedPath = value;
        }

        public DialogResult ShowDialog(IntPtr ownerHandle)
        {
            var owner = new NativeWindow();
            owner.AssignHandle(ownerHandle);
            try
            {
                return this.dialog.ShowDialog(owner);
            }
            finally
            {
                owner.ReleaseHandle();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.dialog.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
