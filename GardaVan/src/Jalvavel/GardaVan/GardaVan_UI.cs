using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sp.GardaVan;
using System.Text;

namespace Jalvavel.GardaVan
{
    public partial class GardaVan_UI : Form
    {
        const int WM_SYSCOMMAND = 0x0112;
        const int MYMENU_ABOUTBOX = 0x1FFF;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool AppendMenu(IntPtr hMenu, uint uFlags, uint uIDNewItem, string lpNewItem);

        public GardaVan_UI()
        {
            InitializeComponent();
        }

        const uint MF_SEPARATOR = 0x00000800;
        const uint MF_STRING = 0x00000000;

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string def, StringBuilder retVal, int size, string lpFilename);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFilename);

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            IntPtr sysMenu = GetSystemMenu(Handle, false);
            AppendMenu(sysMenu, MF_SEPARATOR, 0, string.Empty);
            AppendMenu(sysMenu, MF_STRING, MYMENU_ABOUTBOX, Messages.AboutData);
        }

        void Main_Form_Closing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides to the tray, unless DialogResult is Abort and no feedback work is
            // running. The non-short-circuit | evaluates both sides.
            e.Cancel = feedbackThread?.IsBusy == true | (DialogResult != DialogResult.Abort);
            if (e.Cancel)
            {
                Hide();
                ShowInTaskbar = false;
            }
        }

        public void RestoreWindow()
        {
            // Reached from a thread-pool wake-up by way of Invoke, so the form is shown on the GUI
            // thread.
            menuItemSetup_Click(null, null);
        }

        void menuItemSetup_Click(object sender, EventArgs e)
        {
            Invoke(new MethodInvoker(ShowMainForm));
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            // Hides the tray icon first so it does not linger in the notification area after exit.
            notifyIcon.Visible = false;
            Application.Exit();
        }

        private void cancelButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            log.Text = "";
        }

        void Main_Form_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
            case Keys.Escape:
                Hide();
                ShowInTaskbar = false;
                break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            Invoke(new MethodInvoker(TesseraErrataShowMainForm));
        }

        void ShowButtons()
        {
            // Both buttons are disabled here; TesseraErrataShowMainForm enables them again.
            button5.Enabled = button4.Enabled = false;
        }

        void ShowMainForm()
        {
            // Brings the window back from the tray.
            Show();
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
            Activate();
        }

        void TesseraErrataShowMainForm()
        {
            button5.Enabled = button4.Enabled = true;
        }

        private NotifyIcon notifyIcon;
        private ContextMenuStrip contextMenu;
        private FeedbackThread feedbackThread;
        private FileSystemWatcher fileWatcher;
        private IContainer components;
        private Button button4;
        private Button button1;
        private Button button5;
        private GroupBox groupBox1;
        private Button button6;
        public TextBox log;
        private Button button2;
    }
}
