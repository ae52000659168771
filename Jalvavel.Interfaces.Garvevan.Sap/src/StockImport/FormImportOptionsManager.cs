using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElnoRa;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Garvevan.Sap.StockImport
{
		/// <summary>
		/// Implementation of a FormBaseOptionsManager: this class implements
		/// saving, opening and managing a config/options file:
		/// 1. load options to the dialog
		/// 2. open a link/data - object
		/// 3. get the settings from the dialog
		/// 4. save options to disk/web
		/// </summary>
		public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
		{
			ImportOptions importOptions;
			
			/// <summary>
			/// Create an instance of FormOptionsManager for a dialog with import options
			/// </summary>
			/// <param name="importOptions">Options shown in the dialog</param>
			/// <param name="isReadOnly">Should every edit control be set to enabled = false</param>
			public FormImportOptionsManager(ImportOptions importOptions, bool isReadOnly)
				: base(isReadOnly)
			{
				// The dialog edits this same instance, so settings entered in the form are the
				// ones read back by the manager and used by the Get All button.
				this.importOptions = importOptions;
				
				
				Form.sapConnectionOptionsControl.Options = this.importOptions.ConnectionOptions;
				
				Form.bsOptions.DataSource = importOptions;
			}


			protected override void OnLoaded()
			{
				base.OnLoaded();
				// Always opens on the main tab, whatever panel was selected before.
				Form.superTabControl1.SelectedPanel = Form.stcpMain;
			}
			
			protected override void HandleEvents()
			{
				base.HandleEvents();

				Form.btnGetAll.Click += BtnGetAllClick;
				Form.btnClear.Click += BtnClearClick;
				Form.btnToClipB.Click += BtnToClipBClick;
			}

			protected override void UnhandleEvents()
			{
				base.UnhandleEvents();

				// Detaches the same handlers attached in HandleEvents, so repeated attach cycles
				// do not fire a click twice.
				Form.btnToClipB.Click -= BtnToClipBClick;
				Form.btnClear.Click -= BtnClearClick;
				Form.btnGetAll.Click -= BtnGetAllClick;
			}

			private void BtnClearClick(object sender, EventArgs e)
			{
				Form.tbDebugOutput.Clear();
			}

			private void BtnToClipBClick(object sender, EventArgs e)
			{
				// Clearing first means an empty debug box leaves the clipboard empty rather than
				// holding older content.
				System.Windows.Forms.Clipboard.Clear();
				if (!string.IsNullOrEmpty(Form.tbDebugOutput.Text))
					System.Windows.Forms.Clipboard.SetText(Form.tbDebugOutput.Text);
			}

			private void BtnGetAllClick(object sender, EventArgs e)
			{
				// Uses the connection settings as currently bound, so edits made in the dialog
				// take effect without saving; the helper is disposed even if the fetch throws.
				using (SapHelper h = new SapHelper(importOptions.ConnectionOptions, false))
				{
					// Fetches all stock of the configured division; the empty last argument is
					// passed unchanged.
					List<Stock> stockList = h.GetStockFor(importOptions.Division, SapProfileClass.MSTR, "");

					var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<Stock>));
					var stringWriter = new System.IO.StringWriter();
					using(stringWriter)
						{
							xmlSerializer.Serialize(stringWriter, stockList);
							Form.tbDebugOutput.Text = stringWriter.ToString();
						}
				}
			}
		}
}
