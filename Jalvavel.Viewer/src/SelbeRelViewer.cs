// SelbeRelViewer, the viewer's main window: no part holds it, so it is written from its manager's uses
// (SelbeRelViewerManager.cs): only the controls and members the manager names, with the types its uses need.
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.Viewer
{
    public partial class SelbeRelViewer : Jalvavel.Forms.FormRibbonBase
    {
        // The message by which another start of the program hands its arguments on (Jalvavel.Forms.ProgramManager):
        // wParam 0 opens a transfer, 1 carries one UTF-8 byte in lParam, 2 ends it.
        private const int WM_ARGUMENTS = 0x0401;

        private List<byte> receivedArguments;

        /// <summary>
        /// Raised with the path that another start of the program handed on.
        /// </summary>
        internal event EventHandler<FilePathLoadingEventArgs> FilePathLoading;

        public SelbeRelViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the open file's path in the title after the module name; null shows the module name alone.
        /// </summary>
        public void SetFileText(string filePath)
        {
            string moduleName = ValvoNia.Base.Variables.DisplayModuleName;
            this.Text = string.IsNullOrEmpty(filePath) ? moduleName : moduleName + " - " + filePath;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_ARGUMENTS)
            {
                switch (m.WParam.ToInt32())
                {
                    case 0:
                        this.receivedArguments = new List<byte>();
                        break;
                    case 1:
                        if (this.receivedArguments != null)
                            this.receivedArguments.Add((byte)m.LParam.ToInt32());
                        break;
                    case 2:
                        if (this.receivedArguments != null)
                        {
                            // The arguments travel as "\r\nA\r\nB"; they are joined back into one path, as the
                            // manager does with the command line of the first start.
                            string[] arguments = Encoding.UTF8.GetString(this.receivedArguments.ToArray())
                                .Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            this.receivedArguments = null;
                            this.FilePathLoading?.Invoke(this, new FilePathLoadingEventArgs(string.Join(" ", arguments)));
                        }
                        break;
                }
                return;
            }
            base.WndProc(ref m);
        }
    }
}
