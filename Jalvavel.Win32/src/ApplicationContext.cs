/*
 * Hosts the process in a Windows Forms message loop around a hidden, borderless, transparent main
 * form, and builds a MultiThreading invoker on that form. When a debugger is attached at
 * construction, a tray icon shows the server guid and offers an Exit item. Run blocks in
 * Application.Run until Exit ends the process with the given code. SetContext copies the company
 * id and base folder from a RemotingContext into static settings.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Debugger = System.Diagnostics.Debugger;
using System.Drawing;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Remoting;

namespace Jalvavel.Win32
{
	public class ApplicationContext : System.Windows.Forms.ApplicationContext, IApplicationContext
	{
		private MultiThreading _uiInvoker;
		public MultiThreading Invoker { get { return _uiInvoker; } }
		public bool ServiceMode { get { return false; } }
		private Guid _guid = Guid.Empty;
		private NotifyIcon _notifyIcon;

		public ApplicationContext(Guid guid)
		{
			Application.ApplicationExit += new System.EventHandler(OnApplicationExit);

			// server guid
			_guid = guid;

			// build a transparent form
			MainForm = new Form();
			MainForm.WindowState = FormWindowState.Minimized;
			MainForm.Size = new Size(0, 0);

			// the form should not have taskbar presence
			MainForm.ShowInTaskbar = false;
			MainForm.StartPosition = FormStartPosition.CenterParent;

			MainForm.ControlBox = false;

			// service icon
			MainForm.Icon = Resource.Null;

			// special form mode
			MainForm.AllowTransparency = true;
			MainForm.TransparencyKey = Color.Red;
			// The back colour equals the transparency key, so the whole form surface is drawn
			// transparent.
			MainForm.BackColor = MainForm.TransparencyKey;
			MainForm.FormBorderStyle = FormBorderStyle.None;

			// Reading Handle creates the native window now, so the invoker built below has a
			// handle to marshal calls onto before Run starts the loop.
			IntPtr mainHandle = MainForm.Handle;

			// Without a debugger _notifyIcon stays null, which is why Dispose, OnApplicationExit
			// and Exit all check it.
			bool bShowHidden = Debugger.IsAttached;
			if (bShowHidden)
			{
				_notifyIcon = new NotifyIcon();

				_notifyIcon.Visible = true;

				_notifyIcon.Icon = Resource.applications_service_formulaires;

				_notifyIcon.Text = string.Format("Solrozo Server : {0}", _guid);

				ContextMenu contextMenu = new ContextMenu();
				contextMenu.MenuItems.Add(new MenuItem("&Exit", new EventHandler(OnExitApp)));

				_notifyIcon.ContextMenu = contextMenu;
			}

			// create the multi-threading manager
			_uiInvoker = new MultiThreading(MainForm as Control);
		}

		/// <summary>
		/// Hiding the icon before disposing takes it out of the tray; nulling it makes later null
		/// checks skip it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (_notifyIcon != null)
			{
				_notifyIcon.Visible = false;
				_notifyIcon.Dispose();
				_notifyIcon = null;
			}

			base.Dispose(disposing);
		}

		private void OnApplicationExit(object sender,
		                               System.EventArgs e)
		{
			// the hide when exit
			if (_notifyIcon != null)
				_notifyIcon.Visible = false;
		}

		private void OnExitApp(object sender,
		                       System.EventArgs e)
		{
			// The tray Exit item ends the process with code 1 rather than closing the form.
			Exit(1);
		}

		public void Run()
		{
			Application.Run(this);
		}

		// force an exit to happen
		public void Exit(int exitCode)
		{
			// hide the tray icon
			if (_notifyIcon != null)
				_notifyIcon.Visible = false;

			// kill the System.Environment
			System.Environment.Exit(exitCode);
		}

		public void SetContext(RemotingContext remotingContext)
		{
			// set the company reference
			CurrentCompany.ID = remotingContext.CompanyId;

			// set the base folder
			Param.sBaseFolder = remotingContext.BaseFolder;
		}
	}
}
