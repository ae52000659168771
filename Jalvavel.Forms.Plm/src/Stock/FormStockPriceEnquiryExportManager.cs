/*
 * Drives the export dialog. The constructor registers the directory box as mandatory, and
 * ShowDialog prefills it from user configuration when the saved folder still exists. OK validates
 * the box, then ExportFile requests the price enquiry file stream from ApiCaller, writes it under
 * a generated name in the chosen folder, starts a process with the quoted path and stores the
 * folder in configuration. ApiCaller and PriceEnquiryId must be set before OK is clicked, because
 * ExportFile uses both unchecked.
 */
using System;
using System.IO;
using System.Net;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Processes.Base.BackendApi;

namespace Jalvavel.Forms.Plm.Stock
{
	public sealed class FormStockPriceEnquiryExportManager : FormBaseDialogManager<FormStockPriceEnquiryExport>
	{
		private ErrorProvider errorProvider;
		private ChampObligatoire mandatoryFields;
		private const string DirectoryConfigKey = "StockPriceEnquiryExport-Directory";
		private BackendApiCallerStockMgr apiCaller;
		private int priceEnquiryId;

		internal BackendApiCallerStockMgr ApiCaller
		{
			get
			{
				return apiCaller;
			}
			set
			{
				apiCaller = value;
			}
		}

		internal int PriceEnquiryId
		{
			get
			{
				return priceEnquiryId;
			}
			set
			{
				priceEnquiryId = value;
			}
		}

		public FormStockPriceEnquiryExportManager()
		{
			errorProvider = new ErrorProvider();
			mandatoryFields = new ChampObligatoire();
			mandatoryFields.ErrorProvider = errorProvider;
			// Only tbDirectory is registered, so it is the one field that can block OK through
			// errorProvider.HasError.
			mandatoryFields.Add(new global::System.Windows.Forms.Control[1] { Form.tbDirectory });
			Form.Text = Traduction.TradWord(global::aps.aicm(217321));
		}

		public override global::System.Windows.Forms.DialogResult ShowDialog()
		{
			string directory = SpConfiguration.GetAttribute(global::aps.aicm(217295), user: true);
			// A saved folder that no longer exists is ignored, and the box keeps its empty text.
			if (!string.IsNullOrEmpty(directory) && System.IO.Directory.Exists(directory))
			{
				Form.tbDirectory.Text = directory;
			}
			return base.ShowDialog();
		}

		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.btnOk.Click += new EventHandler(btnOk_Click);
			Form.btnCancel.Click += new EventHandler(btnCancel_Click);
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.btnOk.Click -= new EventHandler(btnOk_Click);
			Form.btnCancel.Click -= new EventHandler(btnCancel_Click);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Verify(true) reports failing mandatory fields on errorProvider, and returning here
			// keeps the dialog open so the path can be corrected.
			mandatoryFields.Verify(true);
			if (errorProvider.HasError)
			{
				return;
			}
			// ExportFile catches every exception itself, so the dialog still closes with OK after
			// a failed or empty export.
			ExportFile();
			Form.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			Form.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Form.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			Form.Close();
		}

		private void ExportFile()
		{
			try
			{
				string text = Path.Combine(Form.tbDirectory.Text, string.Format(global::aps.aicm(220939), Traduction.TradWord(global::aps.aicm(220747)), PriceEnquiryId, DateTime.Now));
				Stream stream = ApiCaller.ExportPriceEnquiryFile(PriceEnquiryId, (int)Param.MainLanguage);
				// A null stream writes no file and starts nothing, yet the folder is still saved
				// below.
				if (stream != null)
				{
					using (stream)
					using (FileStream fileStream = new FileStream(text, FileMode.Create))
					{
						stream.CopyTo(fileStream);
					}
					global::System.Diagnostics.Process.Start(global::aps.aicm(220765), global::aps.aicm(220838) + text + global::aps.aicm(220838));
				}
				SpConfiguration.SetAttribute(global::aps.aicm(220840), Form.tbDirectory.Text, true);
			}
			catch (ApiException ex)
			{
				// A NoContent status gets a translated message instead of the generic exception
				// dialog.
				if (ex.StatusCode == HttpStatusCode.NoContent)
				{
					MessageBox.Show(Traduction.TradWord(global::aps.aicm(220917)), Traduction.TradWord(global::aps.aicm(220507)));
				}
				else
				{
					MessageBox.Show(ex);
				}
			}
			catch (Exception ex)
			{
				// IOException covers failures while creating or writing the target file, such as a
				// locked or invalid path.
				if (ex is IOException)
				{
					MessageBox.Show(Traduction.TradWord(global::aps.aicm(220581)), Traduction.TradWord(global::aps.aicm(220586)), SP_Message_Image.Error);
				}
				else
				{
					MessageBox.Show(ex);
				}
			}
		}
	}
}
