/*
 * Drives FormSpFolder. It translates the caption and wires the Close button, the four path-box
 * side buttons and the form's KeyDown to handlers. Pressing a box's button, or Enter while that
 * box has focus, opens its path through the shell and closes the dialog with OK. Escape or Close
 * ends the dialog with Abort. HandleEvents and UnhandleEvents must stay mirror images, so every
 * handler added is later removed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using ElnoRa;
using ValvoNia.Base;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms
{
	/// <summary>
	/// Summary description for FormSpFolderManager.
	/// </summary>
	public class FormSpFolderManager :	FormBaseDialogManager<FormSpFolder>
	{
		#region Constructor
		public FormSpFolderManager( ):
			base()
		{
		}
		#endregion

		#region Base Methods

		protected override void Initialize()
		{
			base.Initialize();
		}

		protected override void Trad()
		{
			base.Trad ();
			this.Form.Text	= Traduction.TradWord( this.Form.Text);					
		}

		#endregion

		#region Events by Dynamic Binding of Event on Control (HandleEvents, UnhandleEvents)
		protected override void HandleEvents()
		{
			base.HandleEvents ();
	
			// Removal in UnhandleEvents matches on target and method, so a fresh delegate there
			// detaches this one. Adding a subscription here without removing it there would fire
			// the handler twice on the next attach.
			this.form.btnClose.Click					+= 
				new System.EventHandler ( this.form_btnClose_Click				);
			this.form.tbDir1.ButtonCustomClick			+= 
				new System.EventHandler ( this.form_ButtonCustomClick_Dir 		);
			this.form.tbDir2.ButtonCustomClick			+= 
				new System.EventHandler ( this.form_ButtonCustomClick_Dir 		);
			this.form.tbDir3.ButtonCustomClick			+= 
				new System.EventHandler ( this.form_ButtonCustomClick_Dir 		);
			this.form.tbDir4.ButtonCustomClick			+= 
				new System.EventHandler ( this.form_ButtonCustomClick_Dir 		);
			this.form.KeyDown				+= 
				new System.Windows.Forms.KeyEventHandler ( this.form_KeyDown	);
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents ();

			this.form.tbDir1.ButtonCustomClick			-= 
				new System.EventHandler ( this.form_ButtonCustomClick_Dir 		);
			this.form.tbDir2.ButtonCustomClick			-= 
				new System.EventHandler ( this.form_ButtonCustomClick_Dir 		);
			this.form.tbDir3.ButtonCustomClick			-= 
				new System.EventHandler ( this.form_ButtonCustomClick_Dir 		);
			this.form.tbDir4.ButtonCustomClick			-= 
				new System.EventHandler ( this.form_ButtonCustomClick_Dir 		);
			this.form.btnClose.Click					-= 
				new System.EventHandler ( this.form_btnClose_Click				);
			this.form.KeyDown				-= 
				new System.Windows.Forms.KeyEventHandler 		( this.form_KeyDown ); 
		}

		private void form_KeyDown (object sender, KeyEventArgs e)
		{
			if( e.KeyData == Keys.Escape )
			{
				// Escape goes through the Close button's own click, so both ways of closing end
				// with the same Abort result.
				this.form.btnClose.RaiseClick();
			}
			else if( e.KeyData == Keys.Return )
			{
				// Enter does nothing unless one of the four boxes has focus. Only one control can
				// be focused at a time, so the order of these checks does not change the result.
				if( this.form.tbDir2.Focused )
				{
					this.form_ButtonCustomClick_Dir( this.form.tbDir2, new System.EventArgs() );
				}
				else if( this.form.tbDir1.Focused )
				{
					this.form_ButtonCustomClick_Dir( this.form.tbDir1, new System.EventArgs() );
				}
				else if( this.form.tbDir3.Focused )
				{
					this.form_ButtonCustomClick_Dir( this.form.tbDir3, new System.EventArgs() );
				}
				else if( this.form.tbDir4.Focused )
				{
					this.form_ButtonCustomClick_Dir( this.form.tbDir4, new System.EventArgs() );
				}
			}
		}

		private void form_btnClose_Click(object sender, System.EventArgs e)
		{
			this.form.DialogResult	= DialogResult.Abort;			
		}
		private void form_ButtonCustomClick_Dir(object sender, System.EventArgs e)
		{
			try
			{
				// A sender that is not a TextBoxX gives null here, which leads to the
				// InvalidOperationException below.
				TextBoxX tb	= sender as TextBoxX;

				if( tb != null )
				{
					// Directory.Exists returns false for empty or malformed text. An empty box
					// therefore reports DirectoryNotFoundException instead of launching anything.
					if( Directory.Exists ( tb.Text ) )
					{
						// Starting a directory path opens it in the shell. The returned Process,
						// which may be null, is disposed at once because nothing waits on it.
						using ( System.Diagnostics.Process.Start (tb.Text) ) { }
						// OK is set only after the launch succeeds. If Start throws, control skips
						// to the catch and the dialog stays open.
						this.Form.DialogResult 	= DialogResult.OK;
					}
					else
						throw new DirectoryNotFoundException ( tb.Text );
				}
				else
					throw new InvalidOperationException ( "Sender is not TextBoxBase" );
			}
			catch ( Exception ex )
			{
				// Every failure, including the two deliberate throws above, is shown to the user
				// here instead of propagating. The dialog remains open afterwards.
				ElnoRa.MessageBox.Show(ex);
			}
		}
		#endregion
	}
}
