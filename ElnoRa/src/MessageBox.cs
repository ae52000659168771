/*
 * Shows a modal message dialog built on a DotNetBar form: a message label, an icon picked from an
 * image list, optional detail text and a row of buttons matching a MessageBoxButtons value. The
 * static Show overloads build an instance through a chain of private constructors, set optional
 * properties, then call ShowDialog and return the result. The button row is only built in the
 * Shown handler, so properties set between construction and ShowDialog still change which buttons
 * appear. When detail text is given, a "Détail" button switches the label between the message and
 * the details, and a "Copier" button copies the details to the clipboard on a separate STA thread.
 */
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using System.Threading;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar.Controls;

namespace ElnoRa
{
    public class MessageBox : SpOffice2007Form
    {
        #region Dll Imports
        /// <summary>
        /// Win32 call that returns the active window attached to the calling thread's message
        /// queue; the static ShowDialog helper uses it to choose the dialog's owner.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetActiveWindow();
        #endregion Dll Imports

        #region Fields
        /// <summary>
        /// Scales designer-unit points, sizes and paddings through Get, GetX and GetY before they
        /// are applied to runtime-created controls.
        /// </summary>
        DpiManager dpiManager = DpiManager.GetDefault();
        /// <summary>
        /// Detail text; stays empty unless a constructor receives a non-blank detail string, and
        /// addButtons checks it to place the OK button.
        /// </summary>
        private string mAbout;
        /// <summary>
        /// Kept so that the details toggle can put the message back after the details were shown.
        /// </summary>
        private string mOriginalMessage;
        /// <summary>
        /// True while the label shows the details in scroll mode; CreateAbout writes it and
        /// bt_Copy_Click reads it to choose which way to toggle.
        /// </summary>
        private bool mMessageAutoScroll = false;
        /// <summary>
        /// Only read by the AbortRetryIgnore layout, and only when Shown runs, so it can be set any
        /// time before ShowDialog.
        /// </summary>
        private bool mButtonRetryVisible = true;
        private bool mCheckboxApplyToAllVisible = false;
        private bool mApplyToAll = false;
        /// <summary>
        /// False means the Shown handler adds a single OK button; true means it uses mButtons.
        /// </summary>
        private bool mFinalShow = false;
        private MessageBoxButtons mButtons;
        /// <summary>
        /// When non-empty, CopyText copies this instead of mAbout.
        /// </summary>
        private string mRawDetails;
        #endregion Fields

        #region Properties
        public bool MessageAutoScroll
        {
            get
            {
                
                return mMessageAutoScroll;
               
                
        }
            set
            {

                // Only a change is acted on, so setting false on a fresh instance, which is
                // already false, does nothing. CreateAbout stores the new value itself.
                if (value != mMessageAutoScroll)
                {
                    CreateAbout(value);
                    Invalidate();
                }
            }
        }

        public bool ButtonRetryVisible
        {
            get
            {
       
                    return mButtonRetryVisible;

                
            }
            set
            {
  
                    mButtonRetryVisible = value;
            }
        }

        public bool CheckboxApplyToAllVisible
        {
            get { return mCheckboxApplyToAllVisible; }
            set
            {
                mCheckboxApplyToAllVisible = value;
                // Each assignment of true adds a new checkbox to row 1 of the layout table; false
                // does not remove one already added.
                if (value) AddCheckboxApplyToAll();
            }
        }
        public bool ApplyToAll
        {
            get { return mApplyToAll; }
            set { mApplyToAll = value; }
        }
        #endregion Properties


        /// <summary>
        /// This is the base constructor that every other constructor chains to. mOriginalMessage keeps the
        /// original message so the details toggle can restore it.
        /// </summary>
        private MessageBox(String pMsg, String pTitle)
        {
                
            // Must run first, because every following line uses controls that InitializeComponent
            // creates.
            InitializeComponent();
            mFinalShow = false;
            mMessageAutoScroll = false;
            mAbout = "";
            Text = pTitle;
            mOriginalMessage = pMsg;
            TitleText = pTitle;
            label1.Text = pMsg;
            mApplyToAll = false;
            // Starts in centered mode, with the label filling panel2 and no scrollbars.
            CreateAbout(false);

        }

        private MessageBox(String pMsg, String pTitle, SP_Message_Image image) : this(pMsg, pTitle)
        {

            // The enum value is used directly as an index, so SP_Message_Image values must follow
            // the order of the images loaded into imageList1.
            picLogo.Image = imageList1.Images[(int)image];
        }

        private MessageBox(String pMsg, String pTitle, SP_Message_Image image, string pAbout, string rawMessageDetails = null) : this(pMsg, pTitle)
        {
            picLogo.Image = imageList1.Images[(int)image];
            // Blank or whitespace-only details are ignored, so no Copier or Détail button is
            // created and mAbout stays empty.
            if (pAbout is not null && !string.IsNullOrEmpty(pAbout.Trim()))
            {
                mAbout = pAbout;
                // These buttons are added to panel1 right away, before Shown, so the YesNo layout
                // in addButtons can find and move them.
                CreateButtonCopy();
                CreateButtonOk();
            }
            if (rawMessageDetails is not null && !string.IsNullOrEmpty(rawMessageDetails.Trim()))
            {
                mRawDetails = rawMessageDetails;
            }
        }

        private MessageBox(String pMsg, String pTitle, SP_Message_Image image, MessageBoxButtons buttons, string rawDetails = null) : this(pMsg, pTitle, image)
        {
            mFinalShow = true;
            mButtons = buttons;
            if (rawDetails is not null && !string.IsNullOrEmpty(rawDetails.Trim()))
            {
                mRawDetails = rawDetails;
            }
        }

        private MessageBox(String pMsg, String pTitle, SP_Message_Image image, string pAbout, MessageBoxButtons buttons, string rawDetails = null) : this(pMsg, pTitle, image, pAbout, rawDetails)
        {
            // With OK, mFinalShow stays false and Shown falls back to a single OK button, which
            // gives the same result.
            if (buttons != MessageBoxButtons.OK)
            {
                mFinalShow = true;
                mButtons = buttons;
            }

        }

        private void MessageBox_Shown(object sender, EventArgs e)
        {
            // Buttons are built here rather than in a constructor so that ButtonRetryVisible and
            // the other properties set after construction are taken into account.
            if (!mFinalShow)
            {
                addButtons(MessageBoxButtons.OK);
            }
            else
            {
                addButtons(mButtons);
            }
            Focus();
            // Without an owner, the dialog is forced above other non-topmost windows.
            if (Owner is null) TopMost = true;
        }

        private void CreateButtonCopy()
        {
            var bt_Copy = CreateButton();
            bt_Copy.Location = new System.Drawing.Point(211, 8);
            bt_Copy.Text = (Traduction.TradWord("Copier"));
            bt_Copy.ColorTable = eButtonColor.BlueWithBackground;
            bt_Copy.Click += bt_About_Click;
        }

        private void CreateButtonOk()
        {
            var bt_About = CreateButton();
            bt_About.Location = new System.Drawing.Point(326, 8);
            bt_About.Text = Traduction.TradWord("Détail");
            bt_About.ColorTable = eButtonColor.BlueWithBackground;
            bt_About.Click += bt_Copy_Click;
        }

        private void AddCheckboxApplyToAll()
        {
            DevComponents.DotNetBar.Controls.CheckBoxX cbUseThisAction = CreateCheckbox();
            cbUseThisAction.Margin = dpiManager.Get(new Padding(46, 3, 3, 3));
            cbUseThisAction.Size = dpiManager.Get(new Size(200, 23));
            cbUseThisAction.Text = Traduction.TradWord("Appliquer ce choix à tous les évènements");
            cbUseThisAction.CheckedChanged += CheckboxApplyToAll_CheckChanged;
        }

        private void bt_Copy_Click(object sender, EventArgs e)
        {
            // Switches to details in scroll mode. Text longer than 50000 characters is cut with
            // SP_Substring(…, 0, 50000) and given a trailing "...", so a 60000-character detail
            // shows its first part followed by "...".
            if (!MessageAutoScroll)
            {
                if (mAbout.Length > 50000)
                {
                    label1.Text = StringFunctions.SP_Substring(mAbout, 0, 50000) + "...";
                }
                else
                {
                    label1.Text = mAbout;
                }
                MessageAutoScroll = true;
            }
            else
            {
                // Switches back to the original message in centered mode, with the same
                // 50000-character cut.
                if (mOriginalMessage.Length > 50000)
                {
                    label1.Text = StringFunctions.SP_Substring(mOriginalMessage, 0, 50000) + "...";
                }
                else
                {
                    label1.Text = mOriginalMessage;
                }
                MessageAutoScroll = false;

            }
        }
        private void CheckboxApplyToAll_CheckChanged(object sender, EventArgs e)
        {
            // The handler is only attached to the apply-to-all checkbox; the type check guards the
            // cast.
            if (sender is DevComponents.DotNetBar.Controls.CheckBoxX)
            {
                var sended = (DevComponents.DotNetBar.Controls.CheckBoxX)sender;
                mApplyToAll = sended.Checked;
            }
        }
        private void bt_About_Click(object sender, EventArgs e)
        {
            // Clipboard calls need a single-threaded apartment thread, so CopyText runs on a new
            // STA thread. Join blocks the UI thread until the copy finishes.
            Thread staThread = new Thread(CopyText);
            staThread.SetApartmentState(ApartmentState.STA);
            staThread.Start();
            staThread.Join();
        }

        /// <summary>
        /// Creates the buttons for btns inside panel1. Positions are designer units that are
        /// DPI-scaled, with buttons 100 wide spaced 115 apart and centered in the 522-wide form.
        /// One button at (522-100)/2 = 211; two at 153 and 269, since the total width is 216 and
        /// (522-216)/2 = 153; three at 96, 211 and 326. A MessageBoxButtons value that is not
        /// listed adds no button.
        /// </summary>
        private void addButtons(MessageBoxButtons btns)
        {
            // Marks the row as built.
            mFinalShow = true;
            switch (btns)
            {
                case MessageBoxButtons.OK:
                    var bt_OK = CreateButton(true);
                    bt_OK.DialogResult = DialogResult.OK;
                    // With details present, Copier and Détail already sit at 211 and 326, so OK
                    // moves to 96 to finish a row of three.
                    if (mAbout.Trim() != "")
                    {
                        bt_OK.Location = dpiManager.Get(new Point(96, 8));
                    }
                    else
                    {
                        bt_OK.Location = dpiManager.Get(new Point(211, 8));
                    }
                    bt_OK.ColorTable = eButtonColor.BlueWithBackground;
                    bt_OK.Text = (Traduction.TradWord("OK"));
                    this.ActiveControl = bt_OK;
                    break;

                case MessageBoxButtons.OKCancel:
                    var bt_OK0 = CreateButton(true);
                    bt_OK0.ColorTable = eButtonColor.BlueWithBackground;
                    bt_OK0.Text = (Traduction.TradWord("OK"));
                    bt_OK0.DialogResult = DialogResult.OK;
                    bt_OK0.Location = dpiManager.Get(new Point(153, 8));
                    var bt_Cancel = CreateButton(true);
                    bt_Cancel.DialogResult = DialogResult.Cancel;
                    bt_Cancel.Location = dpiManager.Get(new Point(269, 8));
                    bt_Cancel.ColorTable = eButtonColor.BlueWithBackground;
                    bt_Cancel.Text = (Traduction.TradWord("Annuler"));
                    this.ActiveControl = bt_OK0;
                    break;
                case MessageBoxButtons.RetryCancel:
                    var bt_Retry = CreateButton(true);
                    bt_Retry.ColorTable = eButtonColor.BlueWithBackground;
                    bt_Retry.DialogResult = DialogResult.Retry;
                    bt_Retry.Text = (Traduction.TradWord("Recommencer"));
                    bt_Retry.Location = dpiManager.Get(new Point(153, 8));
                    var bt_Cancel2 = CreateButton(true);
                    bt_Cancel2.DialogResult = DialogResult.Cancel;
                    bt_Cancel2.Location = dpiManager.Get(new Point(269, 8));
                    bt_Cancel2.ColorTable = eButtonColor.BlueWithBackground;
                    bt_Cancel2.Text = (Traduction.TradWord("Annuler"));
                    this.ActiveControl = bt_Retry;
                         break;

                case MessageBoxButtons.YesNo:
                    var haveAnotherButtons = false;
                    // Finds the Copier and Détail buttons by their translated text and moves them
                    // right, making a row of four: Yes at 42, No at 157, Copier at 272 and Détail
                    // at 387. The foreach casts every child of panel1 to ButtonX, so panel1 must
                    // hold only buttons.
                    if (panel1.Controls.Count > 0)
                    {
                        foreach (ButtonX item in panel1.Controls)
                        {
                            if (item.Text != Traduction.TradWord("Copier") && item.Text != Traduction.TradWord("Détail"))
                            {
                                continue;
                            }
                            haveAnotherButtons = true;
                            if (item.Text == Traduction.TradWord("Copier")) item.Location = dpiManager.Get(new Point(272, 8));
                            if (item.Text == Traduction.TradWord("Détail")) item.Location =  dpiManager.Get(new Point(387, 8));                       
                        }
                    }

                    var bt_Yes = CreateButton(true);
                    bt_Yes.DialogResult = DialogResult.Yes;
                    if (!haveAnotherButtons)
                    {
                        bt_Yes.Location = dpiManager.Get(new Point(153, 8));
                    }
                    else
                    {
                        bt_Yes.Location = dpiManager.Get(new Point(42, 8));
                    }
                    bt_Yes.ColorTable = eButtonColor.BlueWithBackground;
                    bt_Yes.Text = (Traduction.TradWord("Oui"));
                    var bt_No = CreateButton(true);
                    bt_No.DialogResult = DialogResult.No;
                    if (!haveAnotherButtons)
                    {
                        bt_No.Location = dpiManager.Get(new Point(269, 8));
                    }
                    else
                    {
                        bt_No.Location = dpiManager.Get(new Point(157, 8));
                    }
                    bt_No.ColorTable = eButtonColor.BlueWithBackground;
                    bt_No.Text = (Traduction.TradWord("Non"));
                    this.ActiveControl = bt_Yes;
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    DevComponents.DotNetBar.ButtonX bt_Retry2 = null;
                    var bt_Abort = CreateButton(true);
                    bt_Abort.DialogResult = DialogResult.Abort;
                    // With Retry hidden, only Abort and Ignore remain, at the two-button positions
                    // 153 and 269; otherwise three buttons at 96, 211 and 326. The Abort button
                    // carries the "Annuler" label.
                    if (mButtonRetryVisible)
                    {
                        bt_Abort.Location =  dpiManager.Get(new Point(96, 8));
                    }
                    else
                    {
                        bt_Abort.Location =  dpiManager.Get(new Point(153, 8));
                    }
                    bt_Abort.ColorTable = eButtonColor.BlueWithBackground;
                    bt_Abort.Text = (Traduction.TradWord("Annuler"));
                    if (mButtonRetryVisible)
                    {
                        bt_Retry2 = CreateButton(true);
                        bt_Retry2.DialogResult = DialogResult.Retry;
                        bt_Retry2.Location =  dpiManager.Get(new Point(211, 8));
                        bt_Retry2.ColorTable = eButtonColor.BlueWithBackground;
                        bt_Retry2.Text = (Traduction.TradWord("Recommencer"));
                    }

                    var bt_Ignore = CreateButton(true);
                    bt_Ignore.DialogResult = DialogResult.Ignore;
                    if (mButtonRetryVisible)
                    {
                        bt_Ignore.Location =  dpiManager.Get(new Point(326, 8));
                    }
                    else
                    {
                        bt_Ignore.Location =  dpiManager.Get(new Point(269, 8));
                    }
                    bt_Ignore.ColorTable = eButtonColor.BlueWithBackground;
                    bt_Ignore.Text = (Traduction.TradWord("Ignorer"));
                    // Default focus goes to Retry when it exists, otherwise to Abort.
                    if (mButtonRetryVisible)
                    {
                        this.ActiveControl = bt_Retry2;
                    }
                    else
                    {
                        this.ActiveControl = bt_Abort;
                    }
                    break;

                case MessageBoxButtons.YesNoCancel:
                    var bt_Yes2 = CreateButton(true);
                    bt_Yes2.DialogResult = DialogResult.Yes;
                    bt_Yes2.Location =  dpiManager.Get(new Point(96, 8));
                    bt_Yes2.ColorTable = eButtonColor.BlueWithBackground;
                    bt_Yes2.Text = (Traduction.TradWord("Oui"));
                    var bt_No2 = CreateButton(true);
                    bt_No2.DialogResult = DialogResult.No;
                    bt_No2.Location =  dpiManager.Get(new Point(211, 8));
                    bt_No2.ColorTable = eButtonColor.BlueWithBackground;
                    bt_No2.Text = (Traduction.TradWord("Non"));
                    var bt_Cancel3 = CreateButton(true);
                    bt_Cancel3.DialogResult = DialogResult.Cancel;
                    bt_Cancel3.Location =  dpiManager.Get(new Point(326, 8));
                    bt_Cancel3.ColorTable = eButtonColor.BlueWithBackground;
                    bt_Cancel3.Text = (Traduction.TradWord("Annuler"));
                    this.ActiveControl = bt_Yes2;
                    break;

            }
        }

        /// <summary>
        /// Creates a 100x23 button, DPI-scaled only when dpiScale is true, and adds it to panel1.
        /// The caller sets its position, text and result.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX CreateButton(bool dpiScale = false)
        {
            DevComponents.DotNetBar.ButtonX button = new DevComponents.DotNetBar.ButtonX();
            button.Width = dpiScale ? dpiManager.GetX(100) : 100;
            button.Height = dpiScale ? dpiManager.GetY(23) : 23;
            panel1.Controls.Add(button);
            return button;
        }
        /// <summary>
        /// Row 1 of the layout table is the auto-sized row between the message area and the
        /// 40-pixel button row, so the checkbox takes its own line.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX CreateCheckbox()
        {
            DevComponents.DotNetBar.Controls.CheckBoxX chb = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tableLayoutPanel1.Controls.Add(chb, 0, 1);
            return chb;
        }

        /// <summary>
        /// In scroll mode the label sizes itself to its text, is left-aligned, and panel2 shows
        /// scrollbars. Otherwise the label is resized to fill panel2 with centered text. The label
        /// is moved back to the origin in both modes, so a previous scroll offset is not kept.
        /// </summary>
        private void CreateAbout(bool pVisible)
        {
            mMessageAutoScroll = pVisible;

            label1.AutoSize = pVisible;
            
            label1.Location =  dpiManager.Get(new Point(0, 0));
      
            panel2.AutoScroll = pVisible;
            if (pVisible)
            {
                label1.TextAlignment = StringAlignment.Near;
            }
            else
            {
                label1.TextAlignment = StringAlignment.Center;
                label1.Size = panel2.Size;
            }
        }

        #region STATIC Function
        /// <summary>
        /// One item opens this dialog with the item's message, title, image, details and the
        /// description's buttons. Several items are passed to AgregateExceptionMessageBox. An empty
        /// Item array throws InvalidOperationException.
        /// </summary>
        public static DialogResult Show(MessageBoxDescription messageBoxDescription)
        {
            if (messageBoxDescription == null)
                throw new ArgumentNullException("messageBoxDescription");


            if (messageBoxDescription.Item.Length == 1)
                using (MessageBox box = new MessageBox(messageBoxDescription.Item[0].Message, messageBoxDescription.Item[0].Title, messageBoxDescription.Item[0].Image, messageBoxDescription.Item[0].Details, messageBoxDescription.Buttons))
                {
                    return ShowDialog(box);
                }
            else if (messageBoxDescription.Item.Length > 1)
                return AgregateExceptionMessageBox.Show(messageBoxDescription);
            else
                throw new InvalidOperationException();
        }
        public static DialogResult Show(String message, String title)
        {
            using (MessageBox box = new MessageBox(message, title)) 
                return box.ShowDialog();
        }
        public static DialogResult Show(String message, String title, SP_Message_Image image)
        {
            using (MessageBox box = new MessageBox(message, title, image))
                return box.ShowDialog();
        }
        /// <summary>
        /// The modifier keys are read after the dialog closes, so the flag is true only if Ctrl,
        /// Shift and Alt, and no other modifier, are all held when the call returns.
        /// </summary>
        public static DialogResult Show(String message, String title, SP_Message_Image image, out bool altControlShiftPressed)
        {
            var res = Show(message, title, image);
            altControlShiftPressed = Control.ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt);
            return res;
        }
        public static DialogResult Show(String message, String title, SP_Message_Image image, string detail, string rawDetail = null)
        {
            using (MessageBox box = new MessageBox(message, title, image, detail, rawDetail)) 
                return box.ShowDialog();
        }
        public static DialogResult Show(String message, String title, SP_Message_Image image, MessageBoxButtons buttons)
        {
            using (MessageBox box = new MessageBox(message, title, image, buttons, null)) 
                return box.ShowDialog();
        }
        public static DialogResult Show(String message, String title, SP_Message_Image image, string detail, MessageBoxButtons buttons, string rawDetail = null)
        {
            using (MessageBox box = new MessageBox(message, title, image, detail, buttons, rawDetail)) 
                return box.ShowDialog();
        }
        /// <summary>
        /// ApplyToAll is read after ShowDialog returns but before disposal, and holds the checkbox
        /// state at that time; it stays false when no checkbox was shown.
        /// </summary>
        public static Tuple<DialogResult, bool> Show(String message, String title, SP_Message_Image image, string detail, MessageBoxButtons buttons, bool checkboxApplyToAllVisible, string rawDetail = null) 
        {
            using (MessageBox box = new MessageBox(message, title, image, detail, buttons, rawDetail)) 
            {
                box.CheckboxApplyToAllVisible = checkboxApplyToAllVisible;
                return new Tuple<DialogResult, bool>(box.ShowDialog(), box.ApplyToAll);
            }
        }
        public static DialogResult Show(String message, String title, SP_Message_Image image, MessageBoxButtons buttons, Form owner)
        {
            using (MessageBox messageBox = new MessageBox(message, title, image, buttons, null))
            {
                messageBox.Owner = owner;
                return messageBox.ShowDialog();
            }
        }
        /// <summary>
        /// MessageAutoScroll is set before the dialog opens, so the message appears directly in
        /// scroll mode when true.
        /// </summary>
        public static DialogResult Show(String message, String title, SP_Message_Image image, MessageBoxButtons buttons, bool messageAutoScroll)
        {
            using (MessageBox messageBox = new MessageBox(message, title, image, buttons, null))
            {
                messageBox.MessageAutoScroll = messageAutoScroll;
                return messageBox.ShowDialog();
            }
        }
        public static DialogResult Show(String message, String title, SP_Message_Image image, MessageBoxButtons buttons, bool messageAutoScroll, bool buttonRetryVisible, bool checkboxApplyToAllVisible = false)
        {
            using (MessageBox messageBox = new MessageBox(message, title, image, buttons, null))
            {
                messageBox.MessageAutoScroll = messageAutoScroll;
                messageBox.CheckboxApplyToAllVisible = checkboxApplyToAllVisible;
                messageBox.ButtonRetryVisible = buttonRetryVisible;
                return messageBox.ShowDialog();
            }
        }
        /// <summary>
        /// Uses the thread's active window as owner. Control.FromHandle gives null when that handle
        /// belongs to no control in this process, in which case the dialog opens with no explicit
        /// owner.
        /// </summary>
        private static DialogResult ShowDialog(MessageBox messageBox)
        {
            var parent = GetActiveWindow();
            messageBox.StartPosition = FormStartPosition.CenterScreen;
            return messageBox.ShowDialog(Control.FromHandle(parent));
        }
        public static DialogResult Show(String message, String title, SP_Message_Image image, MessageBoxButtons buttons, bool messageAutoScroll, bool buttonRetryVisible, Form owner)
        {
            using (MessageBox messageBox = new MessageBox(message, title, image, buttons, null))
            {
                messageBox.MessageAutoScroll = messageAutoScroll;
                messageBox.Owner = owner;
                messageBox.ButtonRetryVisible = buttonRetryVisible;
                return messageBox.ShowDialog();
            }
        }
        /// <summary>
        /// The exception is logged before the dialog appears, then shown through the description
        /// path with a single OK button.
        /// </summary>
        public static DialogResult Show(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            Log.WriteLog(exception);
            return MessageBox.Show(new MessageBoxDescription(MessageBoxDescriptionItem.FromException(exception), MessageBoxButtons.OK));
        }
        #endregion STATIC Function
     



        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private ImageList imageList1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel3;
        private PictureBox picLogo;
        private Panel panel1;
        private DevComponents.DotNetBar.LabelX label1;
        private Panel panel2;
        private PanelEx paneEx2;

        /// <summary>
        /// Builds a three-row table: row 0 holds the icon and the scrollable message panel and
        /// takes the remaining height, row 1 sizes to content, and row 2 holds the 40-pixel button
        /// panel. It also loads the image list whose order the SP_Message_Image index relies on and
        /// attaches the Shown handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBox));
            imageList1 = new ImageList(components);
            tableLayoutPanel1 = new TableLayoutPanel();
            panel3 = new Panel();
            panel2 = new Panel();
            label1 = new DevComponents.DotNetBar.LabelX();
            picLogo = new PictureBox();
            panel1 = new Panel();
            paneEx2 = new PanelEx();
            tableLayoutPanel1.SuspendLayout();
            panel3.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
            paneEx2.SuspendLayout();
            SuspendLayout();


            imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = Color.Red;
            imageList1.Images.SetKeyName(0, "Message-Status-Conflict-icon.png");
            imageList1.Images.SetKeyName(1, "message-generic.png");
            imageList1.Images.SetKeyName(2, "error.png");
            imageList1.Images.SetKeyName(3, "About.ico");
            imageList1.Images.SetKeyName(4, "progress_animation.gif");
            imageList1.Images.SetKeyName(5, "warning-icon.png");
            imageList1.Images.SetKeyName(6, "message_progress.gif");
            imageList1.Images.SetKeyName(7, "marquee.bmp");

            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(panel3, 0, 0);
            tableLayoutPanel1.Controls.Add(panel1, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.Size = new Size(522, 154);
            tableLayoutPanel1.TabIndex = 7;

            panel3.Controls.Add(panel2);
            panel3.Controls.Add(picLogo);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(0, 0);
            panel3.Margin = new Padding(0);
            panel3.Name = "panel3";
            panel3.Size = new Size(522, 114);
            panel3.TabIndex = 6;

            panel2.AutoScroll = true;
            panel2.Controls.Add(label1);
            panel2.Location = new Point(58, 5);
            panel2.Name = "panel2";
            panel2.Size = new Size(461, 106);
            panel2.TabIndex = 10;

            label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(47, 23);
            label1.TabIndex = 9;
            label1.Text = "...";
            label1.WordWrap = true;

            picLogo.BackColor = Color.Transparent;
            picLogo.BackgroundImageLayout = ImageLayout.None;
            picLogo.Image = (Image)resources.GetObject("picLogo.Image");
            picLogo.Location = new Point(13, 30);
            picLogo.Name = "picLogo";
            picLogo.Size = new Size(32, 32);
            picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            picLogo.TabIndex = 7;
            picLogo.TabStop = false;

            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 114);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(522, 40);
            panel1.TabIndex = 7;

            paneEx2.CanvasColor = SystemColors.Control;
            paneEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            paneEx2.Controls.Add(tableLayoutPanel1);
            paneEx2.DisabledBackColor = Color.Empty;
            paneEx2.Dock = DockStyle.Fill;
            paneEx2.Location = new Point(0, 0);
            paneEx2.Name = "paneEx2";
            paneEx2.Size = new Size(522, 154);
            paneEx2.Style.Alignment = StringAlignment.Center;
            paneEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            paneEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            paneEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            paneEx2.Style.GradientAngle = 90;
            paneEx2.TabIndex = 10;

            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(522, 154);
            Controls.Add(paneEx2);
            Name = "MessageBox";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Shown += MessageBox_Shown;
            tableLayoutPanel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
            paneEx2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Designer

        #region Methods
        /// <summary>
        /// Runs on the STA thread started by bt_About_Click. Raw details are preferred and mAbout
        /// is the fallback; any exception from the clipboard is caught and ignored, so a failed
        /// copy leaves no message.
        /// </summary>
        private void CopyText()
        {
            try
            {
                Clipboard.Clear();
                string clipboardText = string.IsNullOrEmpty(mRawDetails) ? mAbout : mRawDetails;
                Clipboard.SetText(clipboardText);
            }
            catch
            {
              
            }
        }
        #endregion Methods
    }
}
