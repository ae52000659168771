/*
 * Runs a pre-pass over DSTV files and then the regular DSTV import. In the background worker, each
 * selected file is read, and every part whose comment fields match a configured comment has its
 * zero-diameter holes filled with a per-face default before the file is written. Afterwards the
 * DSTV importer receives the nested DSTV options and runs on the same paths. One ImportOptions
 * instance is shared by the dialog, serialization and the worker.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Dstv;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Dstv.Import;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Lorsaza.Import
{
    public class Import : BackgroundImport, IProjectImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
	{
		VelviLor.FeatureInfo softProtect;
		ImportOptions options;
		Jalvavel.Interfaces.Plm.Dstv.Import.Import dstvImport;
		
        public override bool HasOptions {
        	get { return dstvImport.HasOptions; }
        }

		public override string Name {
			get { return "LORSAZA"; }
		}

		public override bool SingleFile {
			get { return dstvImport.SingleFile; }
		}

		public override bool LookInSubFolders {
			get { return false; }
		}

		public Import()
        {
			softProtect = VelviLor.Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.CustomInterface];
            dstvImport = new Jalvavel.Interfaces.Plm.Dstv.Import.Import();
            options = new ImportOptions();
		}
		
        public override string GetFileFilter()
        {
            return dstvImport.GetFileFilter();
        }

		protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
		{
			bgwImport.LogEnabled = true;
			// A failed license check stops the whole run before any file is touched.
			if(!CheckLicense()) throw new ProtectException((string)null);
			for(int i = 0; i < filePath.Length; i++)
			{
				if(bgwImport.CancellationPending) {e.Cancel = true; return;}

				string feedBack = Path.GetFileName(filePath[i]);
				try
				{
					// An error in one file is logged by the catch below, and the loop moves on to
					// the next file.
					DstvFile file = new DstvFile(filePath[i], options.Dstv.DstvOptions);
                    file.Read();
					foreach(ValvoNia.Cad.Dstv.Dstv dstv in file.DstvCollection)
					{
						// A part matches when any of its four comments equals the option at the
						// same position, compared after trimming and upper-casing; an empty option
						// never matches its slot.
						if((!string.IsNullOrEmpty(dstv.StEntity.Cmt1) && !string.IsNullOrEmpty(options.Comment1) && dstv.StEntity.Cmt1.ToUpper().Trim() == options.Comment1.ToUpper().Trim())
						|| (!string.IsNullOrEmpty(dstv.StEntity.Cmt2) && !string.IsNullOrEmpty(options.Comment2) && dstv.StEntity.Cmt2.ToUpper().Trim() == options.Comment2.ToUpper().Trim())
						|| (!string.IsNullOrEmpty(dstv.StEntity.Cmt3) && !string.IsNullOrEmpty(options.Comment3) && dstv.StEntity.Cmt3.ToUpper().Trim() == options.Comment3.ToUpper().Trim())
						|| (!string.IsNullOrEmpty(dstv.StEntity.Cmt4) && !string.IsNullOrEmpty(options.Comment4) && dstv.StEntity.Cmt4.ToUpper().Trim() == options.Comment4.ToUpper().Trim()))
						{
							//Diameter
							if(dstv.HoleCollection != null && dstv.HoleCollection.Count > 0)
							{
								for(int j = 0; j < dstv.HoleCollection.Count; j++)
								{
									ValvoNia.Cad.Dstv.Entity.BoEntity boEntity = dstv.HoleCollection[j];
									
									// Only holes with no diameter are filled, using the value for
									// their face; a face whose option is 0 or negative leaves D at
									// 0, e.g. a web hole with DiameterFW = 1 gets D = 1.
									if(boEntity.D == 0)
									{
										//FW BW TF BF
										if(boEntity.Niv == DstvNiv.TOP_FLANGE && options.DiameterTF > 0)
										{
											boEntity.D = options.DiameterTF;
										}
										else if(boEntity.Niv == DstvNiv.BOTTOM_FLANGE && options.DiameterBF > 0)
										{
											boEntity.D = options.DiameterBF;
										}
										else if(boEntity.Niv == DstvNiv.WEB && options.DiameterFW > 0)
										{
											boEntity.D = options.DiameterFW;
										}
										else if(boEntity.Niv == DstvNiv.BACK_WEB && options.DiameterBW > 0)
										{
											boEntity.D = options.DiameterBW;
										}
									}
								}
							}
						}
                        file.Write();
					}
				}
				catch(Exception ex)
				{
					bgwImport.AddLogMessage(ex);
				}

				// Reports the integer percentage of files started so far: with 4 files this gives
				// 0, 25, 50 and 75, and the 100 after the loop closes it.
				bgwImport.ReportProgress(i * 100 / filePath.Length, feedBack);
			}
			bgwImport.ReportProgress(100);
			
			if(dstvImport != null)
			{
				// The second pass reuses the nested DSTV options, so settings made in the DSTV
				// part of the dialog apply to it.
				dstvImport.SetOptions(options.Dstv);
                bgwImport.InvokMethod(delegate { dstvImport.Run(filePath, null); });
			}
		}

		public override DialogResult ShowDialogOptions()
		{
			if(!CheckLicense()) throw new ProtectException((string)null);
			DialogResult result = DialogResult.None;
			// The manager gets the live options object rather than a copy, so edits bound in the
			// dialog change this importer's options directly.
			using(FormImportOptionsManager form = new FormImportOptionsManager(options, readOnly))
			{
				form.Load();
				form.SetReadOnly(readOnly);
				result = form.ShowDialog();
			}
			return result;
		}

		public override void SetOptions(Jalvavel.Processes.Api.Model.Link.LinkOptions options)
		{
			if(options != null)
		    {
				ImportOptions opt = options as ImportOptions;
				// A null argument keeps the current options, but an options object of another type
				// is rejected.
				if(opt == null) throw new ArgumentOutOfRangeException();
				this.options = opt;
				if(Param.UniteDefaut) this.options.Unit = Param.Unite;
		    }
		}

		public override Jalvavel.Processes.Api.Model.Link.LinkOptions GetOptions()
		{
			return options;
		}

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

		public override void DeserializeOptions(string xml)
		{
			options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
			// XML that does not yield an ImportOptions falls back to defaults; when a default unit
			// is set, Unit is forced to it, as in SetOptions.
			if(options == null) options = new ImportOptions();
			if(Param.UniteDefaut) options.Unit = Param.Unite;
        }

		public override bool CheckLicense()
		{
			// Both this feature's license and the wrapped DSTV importer's license must be valid.
			if(softProtect != null && softProtect.IsValid)
			return dstvImport.CheckLicense();
			return false;
		}
		
		bool readOnly;
		public void SetReadOnly(bool value)
		{
			readOnly = value;
		}
		
		#region IProjectImport interface
		public bool Restitution {
			get { return false; }
		}
		
		public ILinkImportResult GetResult()
		{
			return null;
		}
		#endregion
	}
}
