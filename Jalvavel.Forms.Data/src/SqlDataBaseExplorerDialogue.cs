/*
 * A dialog for choosing a SQL server and database. It is seeded from Variables.RootParameters, and
 * on Continue it writes the choice back and connects. Variables.TimeSelectDB picks the mode. Above
 * 1, a one-second timer counts down and presses Continue itself unless focus leaves Continue
 * first. Exactly 1 shows a popup of recent "server:database" pairs, loaded from a temp file and
 * saved again when the form closes. Handlers attached in the constructor are detached, and the
 * timer stopped, in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Data
{
	public class SqlDataBaseExplorerDialogue : SpOffice2007Form
	{
		#region Variables

		private string serverName;

		private string database;

		private string user;

		private string pass;

		private System.Timers.Timer timer;

		private MultiThreading multiThreading;

		/// <summary>
		/// Entries are "server:database" strings, newest first; null until loaded from the file or
		/// first saved.
		/// </summary>
		private List<string> mostRecentlyUsedItems;

		/// <summary>
		/// Set only in list mode; otherwise it stays null, and File.Exists(null) in
		/// SaveRecentlyUsedItems returns false.
		/// </summary>
		private string mruFilePath;

		private const string MRUSuffix = "spmrudb.tmp";

		/// <summary>
		/// Seconds left in the countdown, shown in infoLabel; it keeps -1 when no countdown was
		/// started.
		/// </summary>
		private int timeSelectDb = -1;

		private System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.PanelEx panelEx1;

		private DevComponents.DotNetBar.LabelX labelX1;

		private DevComponents.DotNetBar.LabelX labelX2;

		private DevComponents.DotNetBar.ButtonX cancelButton;

		private DevComponents.DotNetBar.ButtonX _ContinueButton;

		private ValvoNia.UI.DBChooserControl dbChooserControl;

		private DevComponents.DotNetBar.LabelX infoLabel;

		private DevComponents.DotNetBar.ButtonX mruPopUp;

		#endregion

		public SqlDataBaseExplorerDialogue()
		{
			// Controls must exist before AttachEvents hooks their events and before the chooser is
			// filled.
			InitializeComponent();
			AttachEvents();
			// Credentials must be decrypted before they are read into the fields and the chooser
			// below.
			if (Variables.RootParameters.Crypted)
			{
				Variables.RootParameters.NewDecrypt();
			}
			serverName = Variables.RootParameters.ServerName;
			database = Variables.RootParameters.DatabaseName;
			user = Variables.RootParameters.UserName;
			pass = Variables.RootParameters.UserPassword;
			dbChooserControl.UserName = user;
			dbChooserControl.PassWord = pass;
			dbChooserControl.InitialValues(database, serverName);
			// Created before TimeSettings starts the timer, because every tick marshals its UI
			// work through it.
			multiThreading = new MultiThreading(this);
			TimeSettings();
			InitRecentlyUsedItems();
		}

		#region Methods
		private void AttachEvents()
		{
			Shown += MainFormShown;
			_ContinueButton.Click += ContinueClicked;
			cancelButton.Click += CancelClicked;
			// Continue gets focus when the form is shown, so focus leaving it means the user is
			// acting, and that stops the countdown.
			_ContinueButton.Leave += DataEnter;
		}

		private void DettachEvents()
		{
			Shown -= MainFormShown;
			cancelButton.Click -= CancelClicked;
			_ContinueButton.Click -= ContinueClicked;
			_ContinueButton.Leave -= DataEnter;
		}

		private void MainFormShown(object sender, EventArgs e)
		{
			// The database field is focused first and Continue last, so Continue holds focus and
			// its Leave event marks the user's first move.
			dbChooserControl.FocusDataBase();
			_ContinueButton.Focus();
		}

		private void TimeSettings()
		{
			// Only values above 1 start a countdown; the value 1 selects the recent-items list
			// instead, so the two modes never run together.
			if (Variables.TimeSelectDB > 1)
			{
				// An existing timer is reused, so calling this again does not add a second Elapsed
				// handler.
				if (timer == null)
				{
					timer = new System.Timers.Timer();
					timer.Elapsed += TimerElapsed;
				}
				timeSelectDb = Variables.TimeSelectDB;
				timer.Enabled = false;
				timer.AutoReset = true;
				timer.Interval = 1000.0;
				SetInfoVisibility(boo: true);
				timer.Start();
				return;
			}
			// With TimeSelectDB at 0, 1 or below, timeSelectDb stays -1 and the label is hidden.
			SetInfoVisibility(boo: false);
		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a pool thread, so every control access here goes
		/// through multiThreading. With TimeSelectDB = 5 the label counts 4, 3, 2, 1, 0 and the
		/// fifth tick stops the timer and presses Continue.
		/// </summary>
		private void TimerElapsed(object sender, ElapsedEventArgs e)
		{
			timeSelectDb--;
			multiThreading.InvokeMethod(new MethodInvoker(() => SetInfoVisibility(boo: true)));
			if (timeSelectDb > 0)
			{
				return;
			}
			// Cleanup is queued before the click so no later tick can fire a second Continue.
			multiThreading.InvokeMethod(new MethodInvoker(TimerClean));
			multiThreading.InvokeMethod(new MethodInvoker(_ContinueButton.PerformClick));
		}

		/// <summary>
		/// Called from Continue, Cancel, focus leaving Continue and the last tick; because
		/// StopTimer checks for null, repeated calls are harmless.
		/// </summary>
		private void TimerClean()
		{
			StopTimer();
			SetInfoVisibility(boo: false);
		}

		/// <summary>
		/// Unhooks, closes and disposes the timer, then nulls it, so a second call does nothing.
		/// </summary>
		private void StopTimer()
		{
			if (timer != null)
			{
				timer.Stop();
				timer.Elapsed -= TimerElapsed;
				timer.Close();
				timer.Dispose();
				timer = null;
			}
		}

		private void SetInfoVisibility(bool boo)
		{
			if (boo)
			{
				// The localized format string receives the remaining seconds, for example 3 after
				// two ticks from 5.
				infoLabel.Text = string.Format(LanguageString.SelectDBInfoLabel, timeSelectDb);
				infoLabel.Visible = true;
			}
			else
			{
				infoLabel.Text = "";
				infoLabel.Visible = false;
			}
		}

		private void ContinueClicked(object sender, EventArgs e)
		{
			TimerClean();
			try
			{
				// Copying the chooser's pair into the fields lets SaveRecentlyUsedItems, run on
				// closing, record the pair that was chosen.
				serverName = dbChooserControl.ServerName;
				database = dbChooserControl.DatabaseName;
				Variables.RootParameters.ServerName = serverName;
				Variables.RootParameters.DatabaseName = database;
				Variables.RootParameters.Write(false);
				ConnexionManager.PlmMain.Connect();
				// OK is set only after Connect returns without throwing.
				DialogResult = DialogResult.OK;
				Close();
			}
			catch
			{
				// Settings are written before the connection is tried, so a failed open still
				// leaves the new server and database stored, and the dialog stays open for another
				// try.
				MessageBox.Show("<h<<pn<u4$$'e4jlht``m)rg#ra|&tft~quip", "<pn<ra|&");
			}
		}

		private void CancelClicked(object sender, EventArgs e)
		{
			TimerClean();
			// The fields still hold the starting pair, which is what closing then saves.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void DataEnter(object sender, EventArgs e)
		{
			TimerClean();
		}

		private void InitRecentlyUsedItems()
		{
			// Only the value 1 turns on the list; the countdown mode leaves the popup hidden.
			if (Variables.TimeSelectDB == 1)
			{
				mruFilePath = Path.Combine(Path.GetTempPath(), MRUSuffix);
				// KeyPreview lets OnKeyDown see Ctrl+Delete even when a child control has focus.
				KeyPreview = true;
				mruPopUp.Visible = true;
				PopulateRecentlyUsedItems();
				return;
			}
			mruPopUp.Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			// Both run whatever the value of disposing, so the timer is stopped even on a
			// finalizer path.
			DettachEvents();
			// Stops the timer so no tick reaches a disposed form.
			StopTimer();
			multiThreading = null;
			if (disposing) 
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Ctrl+Shift+Delete forgets every entry and removes the file; Ctrl+Delete removes only
			// the pair now shown in the chooser.
			if (!e.Control || e.KeyCode != Keys.Delete || !mruPopUp.Visible)
			{
				return;
			}
			if (e.Shift)
			{
				// The list is only dropped here; closing afterwards still writes a new file
				// holding the current pair, since saving recreates the list.
				mostRecentlyUsedItems = null;
				mruPopUp.SubItems.Clear();
				try
				{
					File.Delete(Path.Combine(Path.GetTempPath(), MRUSuffix));
					return;
				}
				catch
				{
					return;
				}
			}
			// Built in the same "server:database" form as the saved entries, so it matches a
			// button's text exactly.
			string item = $"{dbChooserControl.ServerName}:{dbChooserControl.DatabaseName}";
			if (mostRecentlyUsedItems == null || !mostRecentlyUsedItems.Contains(item))
			{
				return;
			}
			mostRecentlyUsedItems.Remove(item);
			try
			{
				// First throws when no button has that text; the catch leaves the popup unchanged.
				mruPopUp.SubItems.Remove(mruPopUp.SubItems.Cast<ButtonItem>().First((ButtonItem bt) => bt.Text == item));
			}
			catch
			{
				// ignored
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// Runs on every close, whether by Continue, Cancel or the window's close box.
			SaveRecentlyUsedItems();
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlDataBaseExplorerDialogue));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.mruPopUp = new DevComponents.DotNetBar.ButtonX();
			this.infoLabel = new DevComponents.DotNetBar.LabelX();
			this.dbChooserControl = new ValvoNia.UI.DBChooserControl();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this._ContinueButton = new DevComponents.DotNetBar.ButtonX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.Controls.Add(this.mruPopUp);
			this.panelEx1.Controls.Add(this.infoLabel);
			this.panelEx1.Controls.Add(this.dbChooserControl);
			this.panelEx1.Controls.Add(this.cancelButton);
			this.panelEx1.Controls.Add(this._ContinueButton);
			this.panelEx1.Controls.Add(this.labelX1);
			this.panelEx1.Controls.Add(this.labelX2);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(340, 130);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			// 
			// mruPopUp
			// 
			this.mruPopUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.mruPopUp.AutoExpandOnClick = true;
			this.mruPopUp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.mruPopUp.FocusCuesEnabled = false;
			this.mruPopUp.Image = ((System.Drawing.Image)(resources.GetObject("mruPopUp.Image")));
			this.mruPopUp.Location = new System.Drawing.Point(9, 90);
			this.mruPopUp.Name = "mruPopUp";
			this.mruPopUp.ShowSubItems = false;
			this.mruPopUp.Size = new System.Drawing.Size(35, 23);
			this.mruPopUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.mruPopUp.TabIndex = 9;
			this.mruPopUp.TabStop = false;
			this.mruPopUp.Visible = false;
			// 
			// infoLabel
			// 
			// 
			// 
			// 
			this.infoLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.infoLabel.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.infoLabel.Location = new System.Drawing.Point(9, 90);
			this.infoLabel.Name = "infoLabel";
			this.infoLabel.Size = new System.Drawing.Size(138, 23);
			this.infoLabel.TabIndex = 11;
			this.infoLabel.Text = "labelX1";
			// 
			// dbChooserControl
			// 
			this.dbChooserControl.AllowNewDb = false;
			this.dbChooserControl.DatabaseName = "";
			this.dbChooserControl.Location = new System.Drawing.Point(109, 12);
			this.dbChooserControl.Name = "dbChooserControl";
			this.dbChooserControl.PassWord = null;
			this.dbChooserControl.Size = new System.Drawing.Size(207, 59);
			this.dbChooserControl.TabIndex = 10;
			this.dbChooserControl.UserName = null;
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.cancelButton.Location = new System.Drawing.Point(249, 90);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "Cancel";
			// 
			// _ContinueButton
			// 
			this._ContinueButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this._ContinueButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this._ContinueButton.Location = new System.Drawing.Point(168, 90);
			this._ContinueButton.Name = "_ContinueButton";
			this._ContinueButton.Size = new System.Drawing.Size(75, 23);
			this._ContinueButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this._ContinueButton.TabIndex = 8;
			this._ContinueButton.Text = "&Continue";
			// 
			// labelX1
			// 
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(9, 44);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(94, 23);
			this.labelX1.TabIndex = 6;
			this.labelX1.Text = "labelX1";
			// 
			// labelX2
			// 
			// 
			// 
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(9, 13);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(57, 23);
			this.labelX2.TabIndex = 3;
			this.labelX2.Text = "labelX1";
			// 
			// SqlDataBaseExplorerDialogue
			// 
			this.AcceptButton = this._ContinueButton;
			this.ClientSize = new System.Drawing.Size(340, 130);
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SqlDataBaseExplorerDialogue";
			this.Text = "SqlDataBaseExplorerDialogue";
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Saves the pair held in serverName and database, which Continue updates; on Cancel the
		/// starting pair is saved. The list keeps the newest entry first, with no duplicates, and
		/// at most 10 entries.
		/// </summary>
		private void SaveRecentlyUsedItems()
		{
			try
			{
				if (this.mruPopUp.Visible)
				{
					if (this.mostRecentlyUsedItems == null)
						this.mostRecentlyUsedItems = new List<string>();

					var item = $"{this.serverName}:{this.database}";
					if (this.mostRecentlyUsedItems.Contains(item))
						this.mostRecentlyUsedItems.Remove(item);

					this.mostRecentlyUsedItems.Insert(0, item);
					// For example, eleven entries after the insert leave index 10 removed, keeping
					// ten.
					for (var i = this.mostRecentlyUsedItems.Count - 1; i >= 10; i--)
						this.mostRecentlyUsedItems.RemoveAt(i);

					// The whole file is rewritten each time, one entry per line.
					File.WriteAllLines(this.mruFilePath, this.mostRecentlyUsedItems, Encoding.UTF8);
					return;
				}

				// With the list hidden the file is renamed rather than deleted, so
				// PopulateRecentlyUsedItems can restore it when list mode is turned on again.
				if (File.Exists(this.mruFilePath))
					File.Move(this.mruFilePath, this.mruFilePath + ".bak");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Restores a renamed list file if one exists, reads the file once, and adds one popup
		/// button per line that loads that pair into the chooser.
		/// </summary>
		private void PopulateRecentlyUsedItems()
		{
			try
			{
				// recover if a .bak file exsits
				if (File.Exists(this.mruFilePath + ".bak"))
				{
					try
					{
						// If the main file already exists the move throws and is ignored, and the
						// existing file is read instead.
						File.Move(this.mruFilePath + ".bak", this.mruFilePath);
					}
					catch
					{
					}
				}

				// A list already loaded is not read again, so its buttons are not added twice.
				if (this.mostRecentlyUsedItems != null)
					return;

				if (!File.Exists(this.mruFilePath))
					return;

				this.mostRecentlyUsedItems = new List<string>(File.ReadAllLines(this.mruFilePath, Encoding.UTF8));
				// An empty file leaves an empty list loaded and the popup with no sub-items to
				// show.
				if (this.mostRecentlyUsedItems.Count <= 0)
					return;

				foreach (var item in this.mostRecentlyUsedItems)
				{
					var bt = new ButtonItem();
					bt.Text = item;
					bt.Click += (sender, e) =>
					{
						// Splits at the first ':', so everything after it, including further
						// colons, becomes the database name.
						var srv = bt.Text.Substring(0, bt.Text.IndexOf(":")).Trim();
						var db = bt.Text.Substring(bt.Text.IndexOf(":") + 1).Trim();

						this.dbChooserControl.InitialValues(db, srv);
					};
					this.mruPopUp.SubItems.Add(bt);
				}

				// Sub-items are shown only when at least one button was added.
				this.mruPopUp.ShowSubItems = true;
			}
			catch
			{
			}
		}

		#endregion // Methods
	}
}
