/*
 * Connects the .ein reader to the production import framework. Run throws unless the license check
 * passes. It then parses every file with EinFile and hands the workspace, material, part table and
 * plate figures to the parameters object, but only when that object is a
 * FabJobProductionImportParameters. SetOptions, DeserializeOptions and GetOptions share one
 * ImportOptions instance, and DeserializeOptions falls back to a new instance when the XML does
 * not yield one.
 */
using System;

using NormeLin.Base.Link;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

using Jalvavel.Processes.Plm.Link;

using Jalvavel.Forms.Data;
using VelviLor;

namespace Jalvavel.Interfaces.Plm.FabJobProduction.Ein
{
	public class Import : Jalvavel.Processes.Base.Link.IFabJobProductionImport
	{
        Boolean readOnly = false;
		ImportOptions options = null;

        /// <summary>
        /// Left null when the VelviLor manager is not initialized at construction, which makes
        /// CheckLicense return false and Run throw.
        /// </summary>
        FeatureInfo softProtect;
        #region Head
		public Boolean HasOptions
		{
			get
			{
				return false;
			}
		}

		ILinkData iLinkData;
		public ILinkData LinkData
		{
			get { return this.iLinkData; }

			set { iLinkData = value; }
		}

		/// <summary>
		/// Throws ArgumentNullException both when LinkData is null and when it is of another type.
		/// </summary>
		Link_Row LinkRow
		{
            get
            {
                if (LinkData != null && LinkData is Link_Row)
                {
                    return (Link_Row)LinkData;
                }
                throw new System.ArgumentNullException("LinkData");
            }
		}

		Exception _LastException;
		public Exception LastException
		{
			get { return _LastException; }
			private set { _LastException = value; }
		}

		public string Name
		{
			get { return "Import de fichiers issus de EUROPAL (*.ein)"; }
		}

		public bool SingleFile
		{
			get
			{
				return false;
			}
		}

		public bool LookInSubFolders
		{
			get { return false; }
		}
		#endregion

		public Import()
		{
			if (VelviLor.Manager.Initialized)
				softProtect = VelviLor.Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.ProductionFeedback];

			options = new ImportOptions();
		}

		public void SetOptions(LinkOptions options)
		{
			if (options != null)
			{
				// Rejects a non-null options object of another type. Null leaves the current
				// options unchanged.
				ImportOptions _options = options as ImportOptions;
				if (_options == null) throw new ArgumentOutOfRangeException();
				this.options = _options;
			}
		}

		public LinkOptions GetOptions()
		{
			return options;
		}

		public string SerializeOptions()
		{
			return LinkDllLoader.Serialize(options);
		}

		public void DeserializeOptions(string xml)
		{
			options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
			if (options == null) options = new ImportOptions();
		}

        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            // Only shows an information message and returns DialogResult.None, because this import
            // has no options.
            int result = (int)System.Windows.Forms.DialogResult.None;

            MessageBox.Show(Traduction.TradWord("No options for this import"), Traduction.TradWord("SE Nova Control of Time & Work"), SP_Message_Image.Information);
            
            return (System.Windows.Forms.DialogResult)result;
        }

        public bool CheckLicense()
        {
			return softProtect != null && softProtect.IsValid;
		}

        public void Run(string[] files, ILinkImportParameters parameters)
		{
			if (!CheckLicense()) throw new VelviLor.ProtectException((string)null);

			foreach (string currentFile in files)
			{
                EinFile einFile = new EinFile(currentFile);
                einFile.ProcessFile();

                Jalvavel.Processes.Plm.Link.FabJobProductionImportParameters FabJobProductionImportParameters = parameters as Jalvavel.Processes.Plm.Link.FabJobProductionImportParameters;
                if (FabJobProductionImportParameters != null)
                {
                    // The cutting time is converted by multiplying it by 60, e.g. 2.5 from the
                    // file is passed as 150. When the parameters are of another type, each file is
                    // still parsed but its result is dropped.
                    FabJobProductionImportParameters.AddResult(einFile.WsName.ToUpper(), einFile.MatName.ToUpper(), einFile.PartList, einFile.PlateLen, einFile.PlateWdt, einFile.PlateThk, einFile.PlateTime * 60, einFile.PlateQty, currentFile);
                }
            }
		}

		public string GetFileFilter()
		{
			return "Imbrication EUROPAL (*.ein)|*.ein";
		}

		public void SetReadOnly(bool value)
		{
            readOnly = value;
		}
	}
}
