/*
 * Shows a borderless progress window for background work. It keeps a 0–100 progress bar, an
 * optional taskbar progress indicator, a title label that mirrors the window text, a status line,
 * a read-only log box that can be expanded, and OK, Cancel, Log and custom buttons. Callers on
 * other threads use the internal Set…Invoke, AppendLogText and EndLogMode methods, which route
 * each change through MultiThreading helpers wrapped around the form's controls. Each setter
 * rebuilds the window and bar texts from the shared state: percentage, progress type, and the raw
 * and translated title and status.
 */
namespace Jalvavel.Forms;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ValvoNia.UI.TaskBarProgress;
using Core = ValvoNia;

/// <summary>
/// The title label stands in for the caption bar, because the form has no border and no control
/// box.
/// </summary>
public class FormBackGroundWorker : Form
  {
    #region Fields
    private TaskBarProgressFormManager taskBarProgressFormManager;
    private DpiManager dpi;
    private bool isMainForm;
    private int percentageValue;
    private string percentageValueText = string.Empty;
    private bool supportsCancellation;
    private string titleText = string.Empty;
    private string statusText = string.Empty;
    private string translatedTitleText = string.Empty;
    private string translatedStatusText = string.Empty;
    private bool tradStatusText = true;
    private bool tradText = true;
    private bool logEnabled;
    private MultiThreading multiThreadingForm;
    private MultiThreading multiThreadingTextBoxLog;
    private MultiThreading multiThreadingWindow;
    private MultiThreading multiThreadingProgressBar;
    private bool buttomCustomVisible;
    private bool isButtonCancelVisible;
    private EventHandler canceledAction;
    private EventHandler validatedAction;
    private EventHandler showLogAction;
    private EventHandler buttonCustomClick;
    private System.ComponentModel.IContainer components;
    private PanelEx fulPanel;
    private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
    private PanelEx pnlButton;
    internal ButtonItem btnCancel;
    private PanelEx pnlTitle;
    private LabelX lblTitle;
    private SPTextBox txtLog;
    private ItemContainer cntActionButton;
    private ItemContainer cntLogInfo;
    internal ButtonItem btnOk;
    internal CheckBoxItem chbShowLog;
    internal ButtonItem btnLog;
    internal Bar barStatus;
    internal LabelItem lblShowLog;
    private PanelEx cntLog;
    private ButtonItem btnCustomButton;
    #endregion

    #region Events
    /// <summary>
    /// Event Click Cancel
    /// </summary>
    public event EventHandler CanceledAction
    {
      // Lock-free add: take the current delegate, build the combined one, and store it only if the
      // field still holds the delegate that was read. If another thread changed the field in
      // between, CompareExchange returns the newer value and the loop retries with it.
      add
      {
        EventHandler handler;
        EventHandler comparand;

        EventHandler mycanceledAction = canceledAction;
        do
        {
          comparand = mycanceledAction;
          handler = comparand + value;
          mycanceledAction = Interlocked.CompareExchange(ref canceledAction, handler, comparand);
        } while (mycanceledAction != comparand);
      }
      // Lock-free remove, built the same way as add; a handler that was never added leaves the
      // delegate unchanged.
      remove
      {
        EventHandler handler;
        EventHandler comparand;

        EventHandler mycanceledAction = canceledAction;
        do
        {
          comparand = mycanceledAction;
          handler = comparand - value;
          mycanceledAction = Interlocked.CompareExchange(ref canceledAction, handler, comparand);
        } while (mycanceledAction != comparand);
      }
    }

    /// <summary>
    /// Event OK Click
    /// </summary>
    public event EventHandler ValidatedAction
    {
      add
      {
        EventHandler handler;
        EventHandler comparand;

        EventHandler myvalidatedAction = validatedAction;
        do
        {
          comparand = myvalidatedAction;
          handler = comparand + value;
          myvalidatedAction = Interlocked.CompareExchange(ref validatedAction, handler, comparand);
        } while (myvalidatedAction != comparand);
      }
      remove
      {
        EventHandler handler;
        EventHandler comparand;

        EventHandler myvalidatedAction = validatedAction;
        do
        {
          comparand = myvalidatedAction;
          handler = comparand - value;
          myvalidatedAction = Interlocked.CompareExchange(ref validatedAction, handler, comparand);
        } while (myvalidatedAction != comparand);
      }
    }

    /// <summary>
    /// Event Show Log
    /// </summary>
    public event EventHandler ShowLogAction
    {
      add
      {
        EventHandler handler;
        EventHandler comparand;

        EventHandler myshowLogAction = showLogAction;
        do
        {
          comparand = myshowLogAction;
          handler = comparand + value;
          myshowLogAction = Interlocked.CompareExchange(ref showLogAction, handler, comparand);
        } while (myshowLogAction != comparand);
      }
      remove
      {
        EventHandler handler;
        EventHandler comparand;

        EventHandler myshowLogAction = showLogAction;
        do
        {
          comparand = myshowLogAction;
          handler = comparand - value;
          myshowLogAction = Interlocked.CompareExchange(ref showLogAction, handler, comparand);
        } while (myshowLogAction != comparand);
      }
    }

    /// <summary>
    /// Event Click Custom Button
    /// </summary>
    public event EventHandler ButtonCustomClick
    {
      add
      {
        EventHandler handler;
        EventHandler comparand;

        EventHandler mybuttonCustomClick = buttonCustomClick;
        do
        {
          comparand = mybuttonCustomClick;
          handler = comparand + value;
          mybuttonCustomClick = Interlocked.CompareExchange(ref buttonCustomClick, handler, comparand);
        } while (mybuttonCustomClick != comparand);
      }
      remove
      {
        EventHandler handler;
        EventHandler comparand;

        EventHandler mybuttonCustomClick = buttonCustomClick;
        do
        {
          comparand = mybuttonCustomClick;
          handler = comparand - value;
          mybuttonCustomClick = Interlocked.CompareExchange(ref buttonCustomClick, handler, comparand);
        } while (mybuttonCustomClick != comparand);
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Get Set Is Button Cancel Visible
    /// </summary>
    public bool IsButtomCancelVisible
    {
      get
      {
        return isButtonCancelVisible;
      }

      set
      {
        isButtonCancelVisible = value;
      }
    }

    /// <summary>
    /// Get/ Set Is Button Custom Visible
    /// </summary>
    public bool ButtomCustomVisible
    {
      get { return buttomCustomVisible; }
      set { buttomCustomVisible = value; }
    }

    /// <summary>
    /// Get/Set Buttom custom Text
    /// </summary>
    public string ButtomCustomText
    {
      get { return btnCustomButton.Text; }
      set { btnCustomButton.Text = value; }
    }

    /// <summary>
    /// Get/Set Buttom custom icon
    /// </summary>
    public System.Drawing.Icon ButtomCustomIcon
    {
      get
      {
        return btnCustomButton.Icon;
      }

      set
      {
        btnCustomButton.Icon = value;
      }
    }

    /// <summary>
    /// Valeur pourcentage
    /// </summary>
    public int PercentageValue
    {
      get
      {
        return percentageValue;
      }

      // Values outside 0–100 throw, matching the bar and taskbar maximum of 100. Writing the
      // current value does nothing, so repeated reports cause no redraw. For example, 45 with
      // TradText off and the title "Import" gives a bar value of 45, the text "45 %" and the
      // window text "Import - 45 %".
      set
      {
        if (value > 100 || value < 0)
        {
          throw new ArgumentOutOfRangeException();
        }

        if (value != percentageValue)
        {
          percentageValue = value;
          progressBar.Value = percentageValue;
          if (taskBarProgressFormManager != null)
          {
            taskBarProgressFormManager.Value = percentageValue;
          }

          percentageValueText = GetPercentageValueText(percentageValue);

          AppendWindowTitle();
          AppendProgressTitle();

          Refresh();
        }
      }
    }

    /// <summary>
    /// Supports Cancellation
    /// </summary>
    public bool SupportsCancellation
    {
      get
      {
        return supportsCancellation;
      }

      set
      {
        if (supportsCancellation != value)
        {
          supportsCancellation = value;

          btnCancel.Enabled = supportsCancellation;
        }
      }
    }

    /// <summary>
    /// Titre
    /// </summary>
    public string TitleText
    {
      get
      {
        return titleText;
      }

      // A null value is kept as null, and any other value is trimmed before it is compared, so
      // "Import " and "Import" count as the same title.
      set
      {
        if (value is not null)
        {
          value = value.Trim();
        }

        if (titleText != value)
        {
          titleText = value;

          if (TradText)
          {
            translatedTitleText = Core.Base.Traduction.TradWord(titleText);
          }
          else
          {
            translatedTitleText = titleText;
          }

          // The label is updated on its own thread through Invoke when the caller is on another
          // thread.
          if (lblTitle.InvokeRequired)
          {
            AppendWindowTitleDelegate appendWindowTitleDelegate = AppendWindowTitle;
            _ = lblTitle.Invoke(appendWindowTitleDelegate);
          }
          else
          {
            AppendWindowTitle();
          }
        }
      }
    }

    /// <summary>
    /// Status
    /// </summary>
    public string StatusText
    {
      get
      {
        return statusText;
      }

      set
      {
        // Wraps the plain string in a state object with default flags, so translation and colour
        // follow that type's defaults.
        SetProgressStatus(new BackgroundWorkerUserState(value));
      }
    }

    /// <summary>
    /// Status
    /// </summary>
    public BackgroundWorkerUserState StatusObject
    {
      get
      {
        // Only the text is carried back; the colour and translation flag of the last set state are
        // not kept.
        return new BackgroundWorkerUserState(statusText);
      }

      set
      {
        SetProgressStatus(value);
      }
    }

    /// <summary>
    /// Progress type
    /// </summary>
    public eProgressItemType ProgressType
    {
      get
      {
        return progressBar.ProgressType;
      }

      // Marquee hides the bar's percentage and puts the taskbar into indeterminate mode; any other
      // type sets the taskbar to normal. Both titles are rebuilt because their format depends on
      // the type.
      set
      {
        if (progressBar.ProgressType != value)
        {
          if (value == eProgressItemType.Marquee)
          {
            progressBar.TextVisible = false;
          }
          else
          {
            progressBar.TextVisible = true;
          }

          progressBar.ProgressType = value;
          if (taskBarProgressFormManager != null)
          {
            if (value == eProgressItemType.Marquee)
            {
              taskBarProgressFormManager.State = TaskBarProgressState.Indeterminate;
            }
            else
            {
              taskBarProgressFormManager.State = TaskBarProgressState.Normal;
            }
          }

          AppendWindowTitle();
          AppendProgressTitle();
        }
      }
    }

    /// <summary>
    /// Force Traduction Text
    /// </summary>
    public bool TradStatusText
    {
      get { return tradStatusText; }
      // Re-derives the shown status from the stored raw status; the per-state TradUserState flag
      // used in SetProgressStatus is not consulted here.
      set
      {
        if (tradStatusText != value)
        {
          tradStatusText = value;
          if (tradStatusText)
          {
            translatedStatusText = Core.Base.Traduction.TradWord(statusText);
          }
          else
          {
            translatedStatusText = statusText;
          }

          AppendProgressTitle();
        }
      }
    }

    /// <summary>
    /// Force Traduction Text
    /// </summary>
    public bool TradText
    {
      get { return tradText; }
      // Rebuilds the translated title from the stored raw title, then refreshes the window text on
      // the label's thread.
      set
      {
        if (tradText != value)
        {
          tradText = value;

          if (tradText)
          {
            translatedTitleText = Core.Base.Traduction.TradWord(titleText);
          }
          else
          {
            translatedTitleText = titleText;
          }

          if (lblTitle.InvokeRequired)
          {
            AppendWindowTitleDelegate appendWindowTitleDelegate = AppendWindowTitle;
            _ = lblTitle.Invoke(appendWindowTitleDelegate);
          }
          else
          {
            AppendWindowTitle();
          }
        }
      }
    }

    /// <summary>
    /// Get/Set Log Enabled
    /// </summary>
    public bool LogEnabled
    {
      get
      {
        return logEnabled;
      }

      // Shows or hides the container that holds the show-log check box and its label.
      set
      {
        if (logEnabled != value)
        {
          logEnabled = value;

          cntActionButton.Visible = value;
        }
      }
    }

    /// <summary>
    /// LogText
    /// </summary>
    public string LogText
    {
      get
      {
        return txtLog.Text;
      }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the FormBackGroundWorker class.
    /// </summary>
    public FormBackGroundWorker()
      : this(false)
    {
    }

    /// <summary>
    /// Initializes a new instance of the FormBackGroundWorker class.
    /// </summary>
    public FormBackGroundWorker(bool isMainForm)
    {
      dpi = DpiManager.GetDefault();

      // Only a main form gets taskbar progress. Its maximum is 100 so taskbar values line up with
      // PercentageValue.
      this.isMainForm = isMainForm;
      if (isMainForm)
      {
        taskBarProgressFormManager = new TaskBarProgressFormManager(this);
        taskBarProgressFormManager.Maximum = 100;
        taskBarProgressFormManager.State = TaskBarProgressState.Normal;
        multiThreadingForm = new MultiThreading(this);
      }
      else
      {
        multiThreadingForm = new MultiThreading();
      }
      // Must run before the helpers below, because progressBar and txtLog are null until the
      // controls are created.
      this.InitializeComponent();

      multiThreadingProgressBar = new MultiThreading(this.progressBar);
      multiThreadingTextBoxLog = new MultiThreading(this.txtLog);
      multiThreadingWindow = new MultiThreading(this);

      if (!this.DesignMode)
      {
        // The Cancel caption is translated only at run time, so the designer shows the raw text.
        btnCancel.Text = Core.Base.Traduction.TradWord(btnCancel.Text);
      }

      btnCancel.Enabled = supportsCancellation;

      progressBar.Minimum = 0;
      progressBar.Maximum = 100;

      btnLog.Visible = false;
      // Starts in the compact layout with the log hidden.
      SetShowLog(false);
      btnOk.Visible = false;
    }
    #endregion

    private delegate void AppendWindowTitleDelegate();

    private delegate void SetProgressStatusDelegate(string message);

    private void ButtonCustom_Click(object sender, EventArgs e)
    {
      OnButtonCustomClick();
    }

    private void OnCancelled()
    {
      if (canceledAction != null)
      {
        canceledAction(this, new EventArgs());
      }
    }

    private void OnValidated()
    {
      if (validatedAction != null)
      {
        validatedAction(this, new EventArgs());
      }
    }

    private void OnShowLog()
    {
      if (showLogAction != null)
      {
        showLogAction(this, new EventArgs());
      }
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
      OnCancelled();
    }

    private void BtnOk_Click(object sender, EventArgs e)
    {
      OnValidated();
    }

    private void BtnLog_Click(object sender, EventArgs e)
    {
      OnShowLog();
    }

    /// <summary>
    /// Chooses the window text by progress type. Standard with an empty title gives only the
    /// percentage, for example "30 %". Standard with a title gives "title - 30 %". Marquee shows
    /// the title without a percentage. Marquee without a title, and any other type, fall back to a
    /// fixed literal. The result is copied to lblTitle.
    /// </summary>
    private void AppendWindowTitle()
    {
      if (progressBar.ProgressType == eProgressItemType.Standard
        && string.IsNullOrEmpty(translatedTitleText))
      {
        Text = percentageValueText;
      }
      else if (progressBar.ProgressType == eProgressItemType.Standard)
      {
        Text = translatedTitleText + " - " + percentageValueText;
      }
      else if (progressBar.ProgressType == eProgressItemType.Marquee)
      {
        if (!string.IsNullOrEmpty(translatedTitleText))
        {
          Text = translatedTitleText;
        }
        else
        {
          Text = "PatienceDetail";
        }
      }
      else
      {
        Text = "PatienceDetail";
      }

      lblTitle.Text = Text;
    }

    /// <summary>
    /// Same rule for the bar text, using the status: "Copying" at 60 in Standard mode gives
    /// "Copying - 60 %". Marquee shows the status alone, and other types show nothing. Text
    /// visibility then follows whether any text was produced, so an empty status in Marquee mode
    /// hides the bar text.
    /// </summary>
    private void AppendProgressTitle()
    {
      if (progressBar.ProgressType == eProgressItemType.Standard
        && string.IsNullOrEmpty(translatedStatusText))
      {
        progressBar.Text = percentageValueText;
      }
      else if (progressBar.ProgressType == eProgressItemType.Standard)
      {
        progressBar.Text = translatedStatusText + " - " + percentageValueText;
      }
      else if (progressBar.ProgressType == eProgressItemType.Marquee)
      {
        progressBar.Text = translatedStatusText;
      }
      else
      {
        progressBar.Text = string.Empty;
      }

      progressBar.TextVisible = !string.IsNullOrEmpty(progressBar.Text);
    }

    /// <summary>
    /// The incoming state's text is trimmed in place, so the caller's object is modified.
    /// </summary>
    private void SetProgressStatus(BackgroundWorkerUserState backgroundWorkerUserState)
    {
      if (backgroundWorkerUserState is not null
          && backgroundWorkerUserState.UserState is not null)
      {
        backgroundWorkerUserState.UserState = backgroundWorkerUserState.UserState.Trim();
      }

      // Nothing changes when the trimmed text equals the current status, and that includes the
      // colour. A colour change therefore needs a different text to take effect.
      if (statusText != backgroundWorkerUserState.UserState)
      {
        statusText = backgroundWorkerUserState.UserState;

        // Translation applies only when both the form-wide flag and the state's own flag are set.
        if (tradStatusText && backgroundWorkerUserState.TradUserState)
        {
          translatedStatusText = Core.Base.Traduction.TradWord(statusText);
        }
        else
        {
          translatedStatusText = statusText;
        }

        if (backgroundWorkerUserState.StateColor != null)
        {
          // StateColor is nullable here and is cast directly to the bar's colour table enum.
          progressBar.ColorTable = (eProgressBarItemColor)backgroundWorkerUserState.StateColor;
        }

        AppendProgressTitle();
      }
    }

    /// <summary>
    /// The expanded layout adds 150 units of height for the log box, giving 292×253 instead of
    /// 292×103 before DPI scaling by dpi.Get.
    /// </summary>
    internal void SetShowLog(bool value)
    {
      if (value)
      {
        // The log box is shown before the form grows, so the extra space is filled right away.
        multiThreadingTextBoxLog.InvokeMethod(SetLogTextBoxVisible);
        SetSizeInvoke(dpi.Get(new System.Drawing.Size(292, 103 + 150)));
      }
      else
      {
        multiThreadingTextBoxLog.InvokeMethod(SetLogTextBoxNotVisible);
        SetSizeInvoke(dpi.Get(new System.Drawing.Size(292, 103)));
      }
    }

    private void ChbShowLog_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      SetShowLog(chbShowLog.Checked);

      Refresh();
    }

    /// <summary>
    /// A null message is ignored. A missing trailing newline is added so each call starts a new
    /// line, and the box scrolls to the caret so the latest line stays in view.
    /// </summary>
    private void AppendToLog(string message)
    {
      if (message != null)
      {
        if (!message.EndsWith(Environment.NewLine))
        {
          message += Environment.NewLine;
        }

        txtLog.AppendText(message);

        txtLog.ScrollToCaret();
      }
    }

    private string GetLogText()
    {
      return txtLog.Text;
    }

    private void ClearLogText()
    {
      txtLog.Clear();
    }

    internal void AppendLogText(string message)
    {
      // The message is captured in the lambda, and the append runs through the helper built around
      // txtLog.
      multiThreadingTextBoxLog.InvokeMethod(() => { this.AppendToLog(message); });
    }

    /// <summary>
    /// Switches the window to its finished state. OK is shown and enabled, taskbar progress is
    /// cleared, and Cancel and the custom button follow their visibility flags. The Log button
    /// appears only when requested. A second call then repaints and activates the window.
    /// </summary>
    internal void EndLogMode(bool showLogButton)
    {
      multiThreadingTextBoxLog.InvokeMethod(() =>
      {
        btnOk.Visible = true;

        SetProgressFinished();
        btnCancel.Enabled = isButtonCancelVisible;
        btnOk.Enabled = true;
        btnCancel.Visible = isButtonCancelVisible;
        btnCustomButton.Visible = buttomCustomVisible;
        if (showLogButton)
        {
          btnLog.Visible = true;
          btnLog.Enabled = true;
        }
      });

      multiThreadingTextBoxLog.InvokeMethod(() =>
      {
        this.Refresh();
        this.Activate();
      });
    }

    internal string InvokeGetLogText()
    {
      // res stays null unless InvokeMethod runs the lambda before returning.
      string res = null;

      multiThreadingTextBoxLog.InvokeMethod(() =>
      {
        res = GetLogText();
      });

      return res;
    }

    internal void InvokeClearLogText()
    {
      multiThreadingTextBoxLog.InvokeMethod(ClearLog);
    }

    /// <summary>
    /// After resizing, the window is brought to the foreground only if it is already visible, then
    /// recentred on its parent so the change in height stays centred.
    /// </summary>
    internal void SetSizeInvoke(System.Drawing.Size size)
    {
      multiThreadingTextBoxLog.InvokeMethod(() =>
      {
        this.Size = size;

        if (this.Visible)
        {
          WinApi.SetForegroundWindow(this.Handle);
        }

        this.CenterToParent();
      });
    }

    /// <summary>
    /// The type is set first because the percentage setter rebuilds titles according to the current
    /// type. A percentage outside 0–100 throws inside the invoked lambda.
    /// </summary>
    internal void SetProgressInvoke(eProgressItemType progressType, int percentValue, string statusText)
    {
      multiThreadingProgressBar.InvokeMethod(() =>
      {
        ProgressType = progressType;
        PercentageValue = percentValue;
        StatusText = statusText;
      });
    }

    /// <summary>
    /// No-op for forms created without taskbar support.
    /// </summary>
    internal void SetProgressFinished()
    {
      if (taskBarProgressFormManager != null)
      {
        taskBarProgressFormManager.State = TaskBarProgressState.NoProgress;
      }
    }

    /// <summary>
    /// Every message is passed to the taskbar manager before normal handling, when one exists.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      if (taskBarProgressFormManager != null)
      {
        taskBarProgressFormManager.WndProc(m);
      }

      base.WndProc(ref m);
    }

    #region Methodes
    /// <summary>
    /// Raise the ButtonCustomClick event
    /// </summary>
    protected virtual void OnButtonCustomClick()
    {
      if (buttonCustomClick != null)
      {
        buttonCustomClick(this, new EventArgs());
      }
    }

    /// <summary>
    /// Raise the Shown event
    /// </summary>
    /// <param name="e"></param>
    protected override void OnShown(EventArgs e)
    {
      // After the form is shown, the control tree is walked and Cancel is re-enabled according to
      // SupportsCancellation.
      base.OnShown(e);

      if (this.Controls is not null)
      {
        ProcessControl(this.Controls);
      }

      btnCancel.Enabled = supportsCancellation;
    }

    /// <summary>
    /// Recursive walk over nested controls. Reading Handle creates a control's window handle if it
    /// has none, so every control in the tree ends up with a handle.
    /// </summary>
    private void ProcessControl(Control.ControlCollection controls)
    {
      if (controls is not null)
      {
        if (controls.Count > 0)
        {
          foreach (System.Windows.Forms.Control control in controls)
          {
            if (control is not null)
            {
              if (control.Handle != System.IntPtr.Zero)
              {
                ProcessControl(control.Controls);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Get precentage value
    /// </summary>
    /// <param name="percentageValue"></param>
    public static string GetPercentageValueText(int percentageValue)
    {
      // Same 0–100 range as PercentageValue; 75 gives "75 %".
      if (percentageValue > 100 || percentageValue < 0)
      {
        throw new ArgumentOutOfRangeException();
      }

      return percentageValue + " %";
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Disposes the designer component container when it exists, before the base form releases
        // its own resources.
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. A fixed 20-unit title panel docks at the top, and a filling panel holds
    /// the progress bar, a thin spacer and the hidden log box. A bottom panel holds a status bar
    /// containing the show-log container and the custom, OK, Cancel and Log buttons. The form is
    /// borderless and stays out of the taskbar.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.FormBackGroundWorker));
      fulPanel = new DevComponents.DotNetBar.PanelEx();
      txtLog = new SPTextBox();
      cntLog = new DevComponents.DotNetBar.PanelEx();
      progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
      pnlButton = new DevComponents.DotNetBar.PanelEx();
      barStatus = new DevComponents.DotNetBar.Bar();
      cntActionButton = new DevComponents.DotNetBar.ItemContainer();
      cntLogInfo = new DevComponents.DotNetBar.ItemContainer();
      chbShowLog = new DevComponents.DotNetBar.CheckBoxItem();
      lblShowLog = new DevComponents.DotNetBar.LabelItem();
      btnCustomButton = new DevComponents.DotNetBar.ButtonItem();
      btnOk = new DevComponents.DotNetBar.ButtonItem();
      btnCancel = new DevComponents.DotNetBar.ButtonItem();
      btnLog = new DevComponents.DotNetBar.ButtonItem();
      pnlTitle = new DevComponents.DotNetBar.PanelEx();
      lblTitle = new DevComponents.DotNetBar.LabelX();
      fulPanel.SuspendLayout();
      pnlButton.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(barStatus)).BeginInit();
      pnlTitle.SuspendLayout();
      SuspendLayout();
      // 
      // fulPanel
      // 
      fulPanel.CanvasColor = System.Drawing.SystemColors.Control;
      fulPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      fulPanel.Controls.Add(txtLog);
      fulPanel.Controls.Add(cntLog);
      fulPanel.Controls.Add(progressBar);
      fulPanel.DisabledBackColor = System.Drawing.Color.Empty;
      fulPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      fulPanel.Location = new System.Drawing.Point(0, 20);
      fulPanel.Margin = new System.Windows.Forms.Padding(0);
      fulPanel.Name = "fulPanel";
      fulPanel.Padding = new System.Windows.Forms.Padding(10);
      fulPanel.Size = new System.Drawing.Size(350, 159);
      fulPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      fulPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      fulPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      fulPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      fulPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
      fulPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      fulPanel.Style.GradientAngle = 90;
      fulPanel.TabIndex = 3;
      // 
      // txtLog
      // 
      txtLog.Border.Class = "TextBoxBorder";
      txtLog.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      txtLog.DisabledBackColor = System.Drawing.Color.White;
      txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
      txtLog.FocusHighlightColor = System.Drawing.SystemColors.Control;
      txtLog.FocusHighlightEnabled = true;
      txtLog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      txtLog.Location = new System.Drawing.Point(10, 41);
      txtLog.Multiline = true;
      txtLog.Name = "txtLog";
      txtLog.ReadOnly = true;
      txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      txtLog.Size = new System.Drawing.Size(330, 108);
      txtLog.TabIndex = 2;
      txtLog.Visible = false;
      // 
      // cntLog
      // 
      cntLog.CanvasColor = System.Drawing.SystemColors.Control;
      cntLog.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      cntLog.DisabledBackColor = System.Drawing.Color.Empty;
      cntLog.Dock = System.Windows.Forms.DockStyle.Top;
      cntLog.Location = new System.Drawing.Point(10, 32);
      cntLog.Name = "cntLog";
      cntLog.Size = new System.Drawing.Size(330, 9);
      cntLog.Style.Alignment = System.Drawing.StringAlignment.Center;
      cntLog.Style.BackColor1.Alpha = ((byte)(0));
      cntLog.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      cntLog.Style.BackColor2.Alpha = ((byte)(0));
      cntLog.Style.BackColor2.Color = System.Drawing.Color.Transparent;
      cntLog.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      cntLog.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      cntLog.Style.GradientAngle = 90;
      cntLog.TabIndex = 4;
      // 
      // progressBar
      // 
      progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      progressBar.Dock = System.Windows.Forms.DockStyle.Top;
      progressBar.FocusCuesEnabled = false;
      progressBar.Location = new System.Drawing.Point(10, 10);
      progressBar.Margin = new System.Windows.Forms.Padding(0);
      progressBar.Name = "progressBar";
      progressBar.Size = new System.Drawing.Size(330, 22);
      progressBar.TabIndex = 0;
      progressBar.TabStop = false;
      progressBar.Text = "progressBarX1";
      progressBar.TextVisible = true;
      // 
      // pnlButton
      // 
      pnlButton.CanvasColor = System.Drawing.SystemColors.Control;
      pnlButton.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      pnlButton.Controls.Add(barStatus);
      pnlButton.DisabledBackColor = System.Drawing.Color.Empty;
      pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
      pnlButton.Location = new System.Drawing.Point(0, 179);
      pnlButton.Name = "pnlButton";
      pnlButton.Padding = new System.Windows.Forms.Padding(1);
      pnlButton.Size = new System.Drawing.Size(350, 41);
      pnlButton.Style.Alignment = System.Drawing.StringAlignment.Center;
      pnlButton.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      pnlButton.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      pnlButton.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      pnlButton.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      pnlButton.Style.GradientAngle = 90;
      pnlButton.TabIndex = 4;
      // 
      // barStatus
      // 
      barStatus.AntiAlias = true;
      barStatus.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { cntActionButton, btnCustomButton, btnOk, btnCancel, btnLog });
      barStatus.Name = "barStatus";
      barStatus.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
      barStatus.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
      barStatus.IsMaximized = false;
      barStatus.Location = new System.Drawing.Point(1, -4);
      barStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
      barStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
      barStatus.Size = new System.Drawing.Size(348, 44);
      barStatus.Stretch = true;
      barStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      barStatus.TabIndex = 3;
      barStatus.TabStop = false;
      barStatus.Text = "barStatus";
      // 
      // cntActionButton
      // 
      cntActionButton.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      cntActionButton.Visible = false;
      cntActionButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      cntActionButton.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      cntActionButton.Name = "cntActionButton";
      cntActionButton.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
      cntActionButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { cntLogInfo });
      // 
      // 
      // 
      cntActionButton.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // cntLogInfo
      // 
      cntLogInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      cntLogInfo.Name = "cntLogInfo";
      cntLogInfo.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      cntLogInfo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { chbShowLog, lblShowLog });
      // 
      // 
      // 
      cntLogInfo.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // chbShowLog
      // 
      chbShowLog.Name = "chbShowLog";
      chbShowLog.TextVisible = false;
      chbShowLog.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(ChbShowLog_CheckedChanged);
      // 
      // lblShowLog
      // 
      lblShowLog.Name = "lblShowLog";
      lblShowLog.Text = "Show Log";
      // 
      // btnCustomButton
      // 
      btnCustomButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      btnCustomButton.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCustomButton.Icon")));
      btnCustomButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      btnCustomButton.Name = "btnCustomButton";
      btnCustomButton.Visible = false;
      btnCustomButton.Click += new System.EventHandler(ButtonCustom_Click);
      // 
      // btnOk
      // 
      btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
      btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      btnOk.Name = "btnOk";
      btnOk.Text = "&Ok";
      btnOk.Click += new System.EventHandler(BtnOk_Click);
      // 
      // btnCancel
      // 
      btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
      btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      btnCancel.Name = "btnCancel";
      btnCancel.Text = "&Cancel";
      btnCancel.Click += new System.EventHandler(BtnCancel_Click);
      // 
      // btnLog
      // 
      btnLog.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      btnLog.Icon = ((System.Drawing.Icon)(resources.GetObject("btnLog.Icon")));
      btnLog.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      btnLog.Name = "btnLog";
      btnLog.Text = "Log";
      btnLog.Click += new System.EventHandler(BtnLog_Click);
      // 
      // pnlTitle
      // 
      pnlTitle.CanvasColor = System.Drawing.SystemColors.Control;
      pnlTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      pnlTitle.Controls.Add(lblTitle);
      pnlTitle.DisabledBackColor = System.Drawing.Color.Empty;
      pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
      pnlTitle.Location = new System.Drawing.Point(0, 0);
      pnlTitle.MaximumSize = new System.Drawing.Size(0, 20);
      pnlTitle.MinimumSize = new System.Drawing.Size(0, 20);
      pnlTitle.Name = "pnlTitle";
      pnlTitle.Size = new System.Drawing.Size(350, 20);
      pnlTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
      pnlTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      pnlTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      pnlTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      pnlTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      pnlTitle.Style.GradientAngle = 90;
      pnlTitle.TabIndex = 6;
      // 
      // lblTitle
      // 
      // 
      // 
      // 
      lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      lblTitle.Location = new System.Drawing.Point(0, 0);
      lblTitle.Name = "lblTitle";
      lblTitle.PaddingLeft = 5;
      lblTitle.Size = new System.Drawing.Size(350, 20);
      lblTitle.TabIndex = 0;
      lblTitle.Text = "labelX2";
      // 
      // FormBackGroundWorker
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      ClientSize = new System.Drawing.Size(350, 220);
      ControlBox = false;
      Controls.Add(fulPanel);
      Controls.Add(pnlTitle);
      Controls.Add(pnlButton);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      MaximumSize = new System.Drawing.Size(800, 450);
      MinimumSize = new System.Drawing.Size(250, 0);
      Name = "FormBackGroundWorker";
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      Text = "FormBackGroundWorker";
      fulPanel.ResumeLayout(false);
      pnlButton.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(barStatus)).EndInit();
      pnlTitle.ResumeLayout(false);
      ResumeLayout(false);
    }

    private void SetLogTextBoxVisible()
    {
      txtLog.Visible = true;
    }

    private void SetLogTextBoxNotVisible()
    {
      // The log box is hidden only when its handle is non-zero; reading Handle here also creates
      // the handle if it is missing.
      if (txtLog.Handle != System.IntPtr.Zero)
      {
        txtLog.Visible = false;
      }
    }

    /// <summary>
    /// Parameterless method so it can be passed straight to InvokeMethod.
    /// </summary>
    private void ClearLog()
    {
      ClearLogText();
    }
    #endregion
  }
