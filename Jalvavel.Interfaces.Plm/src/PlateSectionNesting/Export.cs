/*
 * Runs a plate-section nesting export by chaining two existing exports: a plate nesting export
 * first, then a CAM export. Each sub-export is created lazily on first use and receives its
 * matching part of one shared ExportOptions. During Run, the nesting rows of type 2 supply the
 * NES_BON values that the CAM export receives as its plate list. Sub-exports read their options
 * only when created, so SetOptions must come before anything touches CheckLicense, CreateCAM or
 * Run.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using VelviLor;
using ValvoNia.Base.WorkstationType;
using System.Collections.Generic;
using ValvoNia.Base.Attributes;
using NormeLin.Plm.Nesting;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Plm.PlateSectionNesting
{
    [LinkObjectInfo(Object_ID.PlateSectionNesting)]
    public class Export : IProjectExport
    {
        #region Fields
        private ExportOptions options;
        private Cam.Export camExport;
        private PlateNesting.Export.Export nestingExport;
        #endregion
        #region Private Properties
        private ExportOptions Options
        {
            get
            {
                // Falls back to default options when SetOptions was never called or only received
                // null.
                if (options == null) options = new ExportOptions();
                return options;
            }
        }
        private PlateNesting.Export.Export NestingExport
        {
            get
            {
                if (nestingExport == null)
                {
                    nestingExport = new PlateNesting.Export.Export();
                    // Options are passed only at creation, so a later SetOptions does not reach an
                    // already created nesting export.
                    nestingExport.SetOptions(Options.PlateNestingExportOptions);
                }
                return nestingExport;
            }
        }
        private Cam.Export CamExport
        {
            get
            {
                if (camExport == null)
                {
                    camExport = new Cam.Export();
                    camExport.SetOptions(Options.CAMExportOptions);
                }
                return camExport;
            }
        }
        #endregion
        #region Constructor
        #endregion
        #region Public Properties
        public bool HasOptions
        {
            get { return false; }
        }
        public string Name
        {
            get { return "Plate section nesting export"; }
        }

        /// <summary>
        /// Vérifie la licence du programme
        /// </summary>
        /// <returns>Retourne true si le programme peut être lancé, false sinon</returns>
        public bool CheckLicense()
        {
            // Both licenses must pass; because of the short-circuit, the nesting license is not
            // checked when the CAM one fails.
            return CamExport.CheckLicense() && NestingExport.CheckLicense();
        }
        #endregion
        #region Public Functions
        public void DeserializeOptions(string xml)
        {
            throw new NotImplementedException();
        }
        public LinkOptions GetOptions()
        {
            return Options;
        }
        public string SerializeOptions()
        {
            throw new NotImplementedException();
        }
        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options are kept, while any other
            // LinkOptions type throws.
            if (options != null)
            {
                var _options = options as ExportOptions;
                if (_options == null)
                    throw new ArgumentOutOfRangeException();
                this.options = _options;
            }
        }

        public DialogResult ShowDialogOptions()
        {
            throw new NotImplementedException();
        }
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!this.CheckLicense())
                throw new ProtectException((string)null);

            // The nesting export runs before the CAM export.
            NestingExport.Run(linkData, exportThreading, exportFolderPath, parameters);

            // Stays null when the parameters are of neither handled type, in which case the CAM
            // plate list is left as it was.
            Nesting_Table bradavanNesting = null;
            if (parameters is FabricationJobExportParameters)
                bradavanNesting = Nesting_Factory.GetAllNesting(parameters.NestingIdList);
            else if (parameters is ProjectExportParameters prjParams && null != prjParams)
            {
                // A project uses its explicit nesting id list when present, otherwise every
                // nesting of its MefId.
                if (null != prjParams.NestingIdList)
                    bradavanNesting = Nesting_Factory.GetAllNesting(prjParams.NestingIdList);
                else
                    bradavanNesting = Nesting_Factory.GetByMefId(prjParams.MefId);
            }
            if (bradavanNesting != null)
            {
                List<int> plateIdList = new List<int>();
                foreach (Nesting_Row nest in bradavanNesting)
                {
                    // Only type 2 rows are kept, e.g. rows (NES_TYP 2, NES_BON 15) and (NES_TYP 1,
                    // NES_BON 16) give the list [15].
                    if (Convert.ToInt32(nest.NES_TYP) == 2)
                        plateIdList.Add(Convert.ToInt32(nest.NES_BON));
                }
                // Replaces any earlier list, but only when a nesting table was found.
                CamExport.BradavanNestBonPlate = plateIdList;
            }
            // Set on every run, before the CAM export starts.
            CamExport.ForceCuttingSheet = true;
            CamExport.Run(linkData, exportThreading, exportFolderPath, parameters);

        }

        public List<WsType> Workstations
        {
            get { return new List<WsType> { WsType.Profile }; }
        }

        /// <summary>
        /// True when either sub-export creates CAM output; reading it creates both sub-exports.
        /// </summary>
        public bool CreateCAM => NestingExport.CreateCAM || CamExport.CreateCAM;

        public bool IsMixedWSType => true;

        public void SetReadOnly(bool value)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
