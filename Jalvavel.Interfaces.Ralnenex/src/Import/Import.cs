/*
 * Imports the selected files in a background worker. Each file is read either as a BLM file or as
 * a serialised file, converted to a list of CCam parts, and every part is written to one temp CAM
 * file. A single ImportOptions object is shared by the options dialog, the worker and the option
 * serialisation, so whatever the dialog or the XML sets is what the worker reads. The worker and
 * the dialog both refuse to run without a valid licence feature.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.NotchTransform;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Ralnenex.Import.File;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model;
using System.Collections.Generic;

/// <summary>
/// Import
/// </summary>
namespace Jalvavel.Interfaces.Ralnenex.Import
{
	/// <summary>
	/// Description of Import.
	/// </summary>
	public class Import : BackgroundImport, IProjectImport
	{
		private bool readOnly;
		/// <summary>
		/// Stays null if Manager was not initialised at construction, which makes CheckLicense
		/// return false for this object's whole lifetime.
		/// </summary>
		private FeatureInfo softProtect;

		ImportOptions options;

		public override bool HasOptions { get { return true; } }

		public override string Name { get { return "Import Interface Ralnenex"; } }

		public override bool SingleFile { get { return false; } }

		public override bool LookInSubFolders { get { return false; } }

		/// <summary>
		/// Constructor.
		/// </summary>
		public Import()
			: base()
		{
			if (Manager.Initialized)
				softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];

			options = new ImportOptions();
		}

		/// <summary>
		/// BgwImportDoWork.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
		{
			bgwImport.LogEnabled = true;

			if (!CheckLicense())
				throw new ProtectException();

			string tempFile = Path.Combine(
				Variables.TempDirectory, Variables.TempImportCamFileName);

			// Removes the previous temp file before any part of this run is written to it.
			System.IO.File.Delete(tempFile);

			for (int i = 0; i < filePath.Length; i++)
			{
				// Cancellation is only checked between files, so a file already being converted is
				// finished first, and parts already written stay in the temp file.
				if (bgwImport.CancellationPending)
				{
					e.Cancel = true;
					return;
				}

				// A failure in one file is logged, and the loop goes on with the next file.
				try
				{
					List<CCam> listCam = null;
					NotchTransform notchTransform = null;
					
					if(options.IsBlm)
					{
						var fileBlm = new FileBLM.File(filePath[i]);
						fileBlm.Read();
						listCam = fileBlm.ConvertToCam();
					}
					else
					{
						var fileSerialise = new File.File(filePath[i]);
						fileSerialise.Lire();
						listCam = fileSerialise.ConvertToCam(options);
					}

					// Notch replacement applies only to non-BLM files, which matches the dialog
					// disabling the notch options when BLM is checked.
					if (!options.IsBlm)
					{
						notchTransform = new NotchTransform();
						notchTransform.Options = options.NotchTransformOptions;
					}
					
					if(listCam != null)
					{
						foreach (CCam cam in listCam)
						{
							if(notchTransform != null)
							{
								notchTransform.ReplaceNotch(cam);
							}
							
							cam.Ecrire_Entite_In_File(tempFile, true);
						}
					}
				}
				catch (Exception ex)
				{
					bgwImport.AddLogMessage(ex);
				}
			}
		}

		public override string GetFileFilter()
		{
			return "Parts .SRV (*.srv)|*.srv";
		}

		/// <summary>
		/// ShowDialogOptions.
		/// </summary>
		/// <returns>DialogResult.</returns>
		public override DialogResult ShowDialogOptions()
		{
			if (!CheckLicense())
				throw new ProtectException();

			DialogResult result = DialogResult.None;

			// The manager binds its form to this same options object with OnPropertyChanged
			// updates, so edits go into options as they are made.
			using (FormImportOptionsManager manager = new FormImportOptionsManager(options, readOnly))
			{
				manager.Load();
				result = manager.ShowDialog();
			}
			return result;
		}

		public override void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				ImportOptions localOptions = options as ImportOptions;

				// A null argument keeps the current options, but an object of any other
				// LinkOptions type is rejected.
				if (localOptions == null)
					throw new ArgumentOutOfRangeException();

				this.options = localOptions;

				// When a default unit is enforced, it overrides whatever unit the supplied options
				// carry.
				if (Param.UniteDefaut)
				{
					this.options.Unit = Param.Unite;
				}
			}
		}

		public override LinkOptions GetOptions()
		{
			return this.options;
		}

		/// <summary>
		/// SerializeOptions.
		/// </summary>
		/// <returns>Options serialized.</returns>
		public override string SerializeOptions()
		{
			return LinkDllLoader.Serialize(this.options);
		}

		/// <summary>
		/// DeserializeOptions.
		/// </summary>
		/// <param name="xml"></param>
		public override void DeserializeOptions(string xml)
		{
			this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

			// Falls back to fresh options when the XML does not yield ImportOptions, so options is
			// not left null here.
			if (this.options == null)
			{
				this.options = new ImportOptions();
			}

			if (Param.UniteDefaut)
			{
				this.options.Unit = Param.Unite;
			}
		}

		public override bool CheckLicense()
		{
			return softProtect != null && softProtect.IsValid;
		}

		public void SetReadOnly(bool value)
		{
			readOnly = value;
		}

		public bool Restitution
		{
			get
			{
				return false;
			}
		}

		public ILinkImportResult GetResult()
		{
			return null;
		}
	}
}
