/*
 * Shows a borderless splash window while the startup work runs on a background worker. When the
 * form is shown, the worker raises SplashScreenLoading with a shared state object. Subscribers do
 * the loading on that worker thread and write progress values to the object. Each property change
 * is marshalled back with Invoke to a setter that updates one label or the progress bar. When the
 * handlers return, the worker completes, any exception is displayed and the form closes, while a
 * static debug-mode event keeps the debug badge current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using static ValvoNia.Base.Constants.ColorStyle;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Threading;
using Thread = System.Threading.Thread;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using ElnoRa;

namespace Jalvavel.Forms;

public class FormSplashScreen : SpOffice2007Form
{
	/// <summary>
	/// Created again in each DoWork run. Its PropertyChanged drives every label and progress
	/// update, and the value passed to each setter is read from it when the change is raised.
	/// </summary>
	private SplashScreenLoadingEventArgs sbStepState;

	private IContainer components;

	private BackgroundWorker backgroundWorkerLoadingThread;

	private LabelX labelMenu;

	private ProgressBarX progressBarX;

	private LabelX labelXMessage;

	private LabelX labelXSerialNumber;

	private LabelX labelXVersion;

	private LabelX labelXDebug;

	private LabelX labelXUser;

	private LabelX labelXBeta;

	private GifBox gifBox1;

	private Panel panel1;

	private PanelEx panelEx1;

	private Panel panel2;

	private Panel panel3;

	/// <summary>
	/// Handlers run on the worker thread, not the UI thread, so they report progress through the
	/// event args rather than touching controls.
	/// </summary>
	public event SplashScreenLoadingEventHandler SplashScreenLoading;

	public FormSplashScreen(string title, string version)
	{
		this.InitializeComponent();
		this.labelMenu.ForeColor = ValvoNia.UI.Variables.SpColor;
		this.labelXVersion.ForeColor = ValvoNia.UI.Variables.SpColorLight;
		this.labelXMessage.ForeColor = ValvoNia.UI.Variables.SpColorLight;
		// Chosen: the dark scheme of another version (Dark) is Sp2025 here, the scheme translated "Noir".
		if (ValvoNia.UI.Variables.SoftStyle == ColorSchemePlm.Sp2025)
		{
			this.progressBarX.ChunkColor = Sp2025.TelsazoGreen;
			this.progressBarX.ChunkColor2 = Sp2025.Lemon;
		}
		else
		{
			this.progressBarX.ChunkColor = ValvoNia.UI.Variables.SpColorLight;
			this.progressBarX.ChunkColor2 = ValvoNia.UI.Variables.SpColorLight;
		}
		this.gifBox1.Stopped += new EventHandler(FormSplashScreen_Stopped);
		this.panelEx1.Style.BorderColor.Color = ValvoNia.UI.Variables.SpColor;
		this.labelXDebug.Visible = ValvoNia.Base.Variables.IsModeDebug;
		this.labelXBeta.Visible = ValvoNia.Base.Variables.IsBeta;
		if (ValvoNia.Base.Variables.IsBeta)
		{
			// The designer text is the placeholder "XXX", so a BetaVersion of 3 yields "BETA 3".
			this.labelXBeta.Text = this.labelXBeta.Text.Replace("XXX", "BETA " + ValvoNia.Base.Variables.BetaVersion);
		}
		// This static event is the only outside subscription the form holds; Dispose removes it.
		ValvoNia.Base.Variables.ModeDebugChanged += Variables_ModeDebugChanged;
		this.Text = title;
		// The initial version is shown until the loader reports another one through Version.
		SetSoftwareVersionText(version);
	}

	private void FormSplashScreen_Stopped(object sender, EventArgs e)
	{
	}

	protected virtual void OnSplashScreenLoading(SplashScreenLoadingEventArgs e)
	{
		// With no subscriber nothing is loaded, DoWork returns at once and the splash closes right
		// after it appears.
		if (this.SplashScreenLoading != null)
		{
			this.SplashScreenLoading(this, e);
		}
	}

	protected override void OnTextChanged(EventArgs e)
	{
		base.OnTextChanged(e);
		// The large title label always mirrors the form caption, including the title set in the
		// constructor.
		this.labelMenu.Text = this.Text;
	}

	private void backgroundWorkerLoadingThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		// BackgroundWorker raises this on the UI thread that started it, so closing here is
		// direct.
		if (e.Error != null)
		{
			// Error holds any exception a loading handler threw on the worker. Close still runs
			// after the message is dismissed.
			ElnoRa.MessageBox.Show(e.Error);
		}
		Close();
	}

	private void FormSplashScreen_Shown(object sender, EventArgs e)
	{
		// The animation starts on the UI thread and keeps running while the worker blocks only
		// itself.
		this.gifBox1.Start();
		// The worker starts on Shown, not in the constructor, so the window handle exists before
		// the Invoke calls from the worker.
		this.backgroundWorkerLoadingThread.RunWorkerAsync();
	}

	private void backgroundWorkerLoadingThread_DoWork(object sender, DoWorkEventArgs e)
	{
		// Thread.Name can be set only once, and pool threads get reused. The exception from a
		// second set is swallowed so loading still starts.
		try
		{
			Thread.CurrentThread.Name = "SplashScreen";
			ValvoNia.Base.Threading.ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Wait);
		}
		catch
		{
		}
		// The handler is attached before the event is raised, so even the first value a loader
		// sets is forwarded to the UI.
		sbStepState = new SplashScreenLoadingEventArgs(this);
		sbStepState.PropertyChanged += SbStepState_PropertyChanged;
		// Subscribers do the actual loading on this worker thread. When they return,
		// RunWorkerCompleted closes the splash, so the handler must not return until loading is
		// finished.
		OnSplashScreenLoading(sbStepState);
		// Reached only when every handler returns without throwing; a thrown exception goes
		// straight to RunWorkerCompleted.
		ValvoNia.Base.Threading.ThreadPool.RemoveThread(Thread.CurrentThread);
	}

	private void SbStepState_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Raised on the worker thread. Invoke marshals each update to the UI thread and blocks the
		// worker until the control is updated. Unlisted property names are ignored.
		switch (e.PropertyName)
		{
		case "Version":
			Invoke(new Action<string>(SetSoftwareVersionText), sbStepState.Version);
			break;
		case "UserName":
			Invoke(new Action<string>(SetSoftwareUserName), sbStepState.UserName);
			break;
		case "StepString":
			Invoke(new Action<string>(SetStepStringText), sbStepState.StepString);
			break;
		case "SerialNumber":
			Invoke(new Action<string>(SetSoftwareSerialNumberText), sbStepState.SerialNumber);
			break;
		case "ProgressValue":
			Invoke(new Action<int>(SetProgressValue), sbStepState.ProgressValue);
			break;
		case "ProgressBarVisible":
			Invoke(new Action<bool>(SetProgressBarVisible), sbStepState.ProgressBarVisible);
			break;
		}
	}

	private void SetSoftwareVersionText(string version)
	{
		labelXVersion.Text = version;
	}

	private void SetSoftwareUserName(string userName)
	{
		// A null name throws here; blanks around it are stripped.
		this.labelXUser.Text = userName.Trim();
	}

	private void SetSoftwareSerialNumberText(string serialNumber)
	{
		this.labelXSerialNumber.Text = serialNumber;
	}

	private void SetProgressValue(int value)
	{
		this.progressBarX.Value = value;
		// The bar also shows its value as text, e.g. 42 becomes "42%".
		this.progressBarX.Text = value.ToString() + "%";
	}

	private void SetProgressBarVisible(bool value)
	{
		// The bar starts hidden in the designer, so no progress shows until a loader sets
		// ProgressBarVisible to true.
		this.progressBarX.Visible = value;
	}

	private void SetStepStringText(string stepString)
	{
		// As with the user name, a null step text throws inside the Invoke and reaches the worker
		// as an exception.
		this.labelXMessage.Text = stepString.Trim();
	}

	private void Variables_ModeDebugChanged(object sender, EventArgs e)
	{
		// Invoke puts the update on the UI thread whichever thread raised the static event, and
		// waits for it to finish.
		Invoke(new Action(UpdateDebugText));
	}

	/// <summary>
	/// When the exception is not a licence conflict, it is only shown. A conflict asks Yes/No and
	/// runs the clearing delegate only on Yes.
	/// </summary>
	public void ShowExceptionMessage(Exception ex, bool spLicenseConflictException, Delegate clearUsedModule)
	{
		// In the conflict case the message and the added question are upper-cased together before
		// the Yes/No prompt.
		if (!spLicenseConflictException)
		{
			ElnoRa.MessageBox.Show(ex);
		}
		else if (ElnoRa.MessageBox.Show((ex.Message + Environment.NewLine + Environment.NewLine + "Do you want to connect to another serial number?").ToUpper(), "Sp", SP_Message_Image.Sp_Security, MessageBoxButtons.YesNo) == DialogResult.Yes)
		{
			// The delegate runs on the UI thread with no arguments, so it must take no parameters.
			Invoke(clearUsedModule);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
		// The event is static and would keep this form alive. Unsubscribing stops it from calling
		// Invoke on a disposed form.
		ValvoNia.Base.Variables.ModeDebugChanged -= Variables_ModeDebugChanged;
		this.backgroundWorkerLoadingThread.Dispose();
	}

	/// <summary>
	/// panelEx1 fills the form and holds a top strip for the beta and debug badges, a bottom strip
	/// for title, version and step text, and a 5-pixel progress bar docked below it. The animated
	/// image fills the rest, and the serial and user labels sit directly on the form.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.FormSplashScreen));
		this.backgroundWorkerLoadingThread = new System.ComponentModel.BackgroundWorker();
		this.labelMenu = new DevComponents.DotNetBar.LabelX();
		this.progressBarX = new DevComponents.DotNetBar.Controls.ProgressBarX();
		this.labelXUser = new DevComponents.DotNetBar.LabelX();
		this.labelXSerialNumber = new DevComponents.DotNetBar.LabelX();
		this.labelXVersion = new DevComponents.DotNetBar.LabelX();
		this.labelXDebug = new DevComponents.DotNetBar.LabelX();
		this.labelXMessage = new DevComponents.DotNetBar.LabelX();
		this.labelXBeta = new DevComponents.DotNetBar.LabelX();
		this.panel1 = new System.Windows.Forms.Panel();
		this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
		this.panel2 = new System.Windows.Forms.Panel();
		this.panel3 = new System.Windows.Forms.Panel();
		this.gifBox1 = new ElnoRa.GifBox();
		this.panel1.SuspendLayout();
		this.panelEx1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.panel3.SuspendLayout();
		this.SuspendLayout();
		this.backgroundWorkerLoadingThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLoadingThread_DoWork);
		this.backgroundWorkerLoadingThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLoadingThread_RunWorkerCompleted);
		this.labelMenu.BackColor = System.Drawing.Color.Transparent;
		this.labelMenu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelMenu.Font = new System.Drawing.Font("Source Sans Pro", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.labelMenu.Location = new System.Drawing.Point(18, 4);
		this.labelMenu.MaximumSize = new System.Drawing.Size(280, 25);
		this.labelMenu.MinimumSize = new System.Drawing.Size(233, 25);
		this.labelMenu.Name = "label1";
		this.labelMenu.Size = new System.Drawing.Size(267, 25);
		this.labelMenu.TabIndex = 0;
		this.labelMenu.Text = "Telsazo Software - Sp";
		this.progressBarX.BackgroundStyle.BorderColor = System.Drawing.Color.White;
		this.progressBarX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.progressBarX.ChunkColor = System.Drawing.Color.FromArgb(151, 255, 0);
		this.progressBarX.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.progressBarX.ForeColor = System.Drawing.Color.Black;
		this.progressBarX.Location = new System.Drawing.Point(0, 515);
		this.progressBarX.Name = "progressBarX";
		this.progressBarX.Size = new System.Drawing.Size(805, 5);
		this.progressBarX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
		this.progressBarX.TabIndex = 7;
		this.progressBarX.TabStop = false;
		this.progressBarX.Text = "progressBarX1";
		this.progressBarX.Visible = false;
		this.labelXUser.BackColor = System.Drawing.Color.Transparent;
		this.labelXUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelXUser.Font = new System.Drawing.Font("Source Sans Pro", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.labelXUser.Location = new System.Drawing.Point(13, 147);
		this.labelXUser.MaximumSize = new System.Drawing.Size(233, 20);
		this.labelXUser.MinimumSize = new System.Drawing.Size(233, 20);
		this.labelXUser.Name = "labelXUser";
		this.labelXUser.Size = new System.Drawing.Size(233, 20);
		this.labelXUser.TabIndex = 3;
		this.labelXUser.TextAlignment = System.Drawing.StringAlignment.Center;
		this.labelXSerialNumber.BackColor = System.Drawing.Color.Transparent;
		this.labelXSerialNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelXSerialNumber.Font = new System.Drawing.Font("Source Sans Pro", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.labelXSerialNumber.Location = new System.Drawing.Point(13, 123);
		this.labelXSerialNumber.MaximumSize = new System.Drawing.Size(233, 20);
		this.labelXSerialNumber.MinimumSize = new System.Drawing.Size(233, 20);
		this.labelXSerialNumber.Name = "labelXSerialNumber";
		this.labelXSerialNumber.Size = new System.Drawing.Size(233, 20);
		this.labelXSerialNumber.TabIndex = 2;
		this.labelXSerialNumber.TextAlignment = System.Drawing.StringAlignment.Center;
		this.labelXVersion.BackColor = System.Drawing.Color.Transparent;
		this.labelXVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelXVersion.Font = new System.Drawing.Font("Source Sans Pro", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.labelXVersion.Location = new System.Drawing.Point(18, 29);
		this.labelXVersion.Name = "labelXVersion";
		this.labelXVersion.Size = new System.Drawing.Size(233, 20);
		this.labelXVersion.TabIndex = 1;
		this.labelXVersion.Text = "Jane Doe";
		this.labelXDebug.AutoSize = true;
		this.labelXDebug.BackColor = System.Drawing.Color.Transparent;
		this.labelXDebug.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelXDebug.Dock = System.Windows.Forms.DockStyle.Right;
		this.labelXDebug.FontBold = true;
		this.labelXDebug.ForeColor = System.Drawing.Color.DarkRed;
		this.labelXDebug.Location = new System.Drawing.Point(757, 5);
		this.labelXDebug.Name = "labelXDebug";
		this.labelXDebug.Size = new System.Drawing.Size(43, 15);
		this.labelXDebug.TabIndex = 2;
		this.labelXDebug.Text = "DEBUG - Tech";
		this.labelXDebug.TextAlignment = System.Drawing.StringAlignment.Far;
		this.labelXDebug.Visible = false;
		this.labelXMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.labelXMessage.BackColor = System.Drawing.Color.Transparent;
		this.labelXMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelXMessage.Font = new System.Drawing.Font("Source Sans Pro", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.labelXMessage.Location = new System.Drawing.Point(544, 37);
		this.labelXMessage.MaximumSize = new System.Drawing.Size(250, 20);
		this.labelXMessage.MinimumSize = new System.Drawing.Size(233, 20);
		this.labelXMessage.Name = "labelXMessage";
		this.labelXMessage.Size = new System.Drawing.Size(250, 20);
		this.labelXMessage.TabIndex = 8;
		this.labelXMessage.Text = "New Sp1";
		this.labelXMessage.TextAlignment = System.Drawing.StringAlignment.Far;
		this.labelXBeta.AutoSize = true;
		this.labelXBeta.BackColor = System.Drawing.Color.Transparent;
		this.labelXBeta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelXBeta.Dock = System.Windows.Forms.DockStyle.Left;
		this.labelXBeta.Font = new System.Drawing.Font("Source Sans Pro", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.labelXBeta.FontBold = true;
		this.labelXBeta.ForeColor = System.Drawing.Color.DarkRed;
		this.labelXBeta.Location = new System.Drawing.Point(5, 5);
		this.labelXBeta.Name = "labelXBeta";
		this.labelXBeta.Size = new System.Drawing.Size(43, 19);
		this.labelXBeta.TabIndex = 9;
		this.labelXBeta.Text = "XXX";
		this.panel1.Controls.Add(this.labelMenu);
		this.panel1.Controls.Add(this.labelXVersion);
		this.panel1.Controls.Add(this.labelXMessage);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel1.Location = new System.Drawing.Point(0, 455);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(805, 60);
		this.panel1.TabIndex = 11;
		this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
		this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
		this.panelEx1.Controls.Add(this.panel2);
		this.panelEx1.Controls.Add(this.panel1);
		this.panelEx1.Controls.Add(this.progressBarX);
		this.panelEx1.Controls.Add(this.panel3);
		this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
		this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelEx1.Location = new System.Drawing.Point(1, 1);
		this.panelEx1.Name = "panelEx1";
		this.panelEx1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
		this.panelEx1.Size = new System.Drawing.Size(805, 521);
		this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.panelEx1.Style.GradientAngle = 90;
		this.panelEx1.TabIndex = 12;
		this.panel2.Controls.Add(this.labelXDebug);
		this.panel2.Controls.Add(this.labelXBeta);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel2.Location = new System.Drawing.Point(0, 0);
		this.panel2.Name = "panel2";
		this.panel2.Padding = new System.Windows.Forms.Padding(5);
		this.panel2.Size = new System.Drawing.Size(805, 32);
		this.panel2.TabIndex = 16;
		this.panel3.Controls.Add(this.gifBox1);
		this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel3.Location = new System.Drawing.Point(0, 0);
		this.panel3.Name = "panel3";
		this.panel3.Padding = new System.Windows.Forms.Padding(1);
		this.panel3.Size = new System.Drawing.Size(805, 520);
		this.panel3.TabIndex = 17;
		this.gifBox1.BackColor = System.Drawing.Color.FromArgb(253, 253, 254);
		this.gifBox1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.gifBox1.Image = (System.Drawing.Image)resources.GetObject("gifBox.Image");
		this.gifBox1.Location = new System.Drawing.Point(1, 1);
		this.gifBox1.Margin = new System.Windows.Forms.Padding(1);
		this.gifBox1.Name = "gifBox1";
		this.gifBox1.Size = new System.Drawing.Size(803, 518);
		this.gifBox1.TabIndex = 10;
		this.BackColor = System.Drawing.Color.FromArgb(253, 253, 254);
		this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		base.ClientSize = new System.Drawing.Size(807, 523);
		base.Controls.Add(this.panelEx1);
		base.Controls.Add(this.labelXSerialNumber);
		base.Controls.Add(this.labelXUser);
		this.DoubleBuffered = true;
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.Name = "FormSplashScreen";
		base.Padding = new System.Windows.Forms.Padding(1);
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Sp Software - Telsazo Programs";
		base.Shown += new System.EventHandler(FormSplashScreen_Shown);
		this.panel1.ResumeLayout(false);
		this.panelEx1.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.panel3.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Starting from "DEBUG - Tech", leaving tech mode gives "DEBUG". Entering it again gives
	/// "DEBUG - Tech", and the EndsWith check stops repeated changes from building "DEBUG - Tech -
	/// Tech".
	/// </summary>
	private void UpdateDebugText()
	{
		if (!ValvoNia.Base.Variables.IsModeDebugTech)
		{
			// Outside tech debug mode the " - Tech" suffix is removed from the label before its
			// visibility is refreshed.
			this.labelXDebug.Text = this.labelXDebug.Text.Replace(" - Tech", "");
		}
		else if (!this.labelXDebug.Text.EndsWith(" - Tech"))
		{
			this.labelXDebug.Text = this.labelXDebug.Text + " - Tech";
		}
		this.labelXDebug.Visible = ValvoNia.Base.Variables.IsModeDebug;
	}
}
