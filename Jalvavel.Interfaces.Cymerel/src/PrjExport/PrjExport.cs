/*
 * Plugs a project export into the link framework through IProjectExport. The export also has a
 * license-gated options dialog. The constructor looks up the custom-interface feature only when
 * the licensing manager is initialized, and CheckLicense depends on that lookup. Options live in
 * one PrjExportOptions instance that is never left null. They round-trip as XML through
 * LinkDllLoader and can be replaced through SetOptions. Run builds a PrjExportObj from the folder,
 * options and selection. When that object initializes for the project, Run opens the export GUI
 * through the threading manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms;
using VelviLor;
using Core = ValvoNia;
using Licensing = VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Interfaces.Cymerel.PrjExportData;

namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    internal class PrjExport : IProjectExport
    {
        #region Properties

        public string Name { get { return "PrjExport"; } }

        public bool HasOptions { get { return true; } }
        public List<Core.Base.WorkstationType.WsType> Workstations { get { return null; } }
        public bool CreateCAM { get { return false; } }

        public bool IsMixedWSType { get { return false; } }

        /// <summary>
        /// Stays null when licensing is not initialized. In that case CheckLicense returns false
        /// and ShowDialogOptions throws.
        /// </summary>
        private FeatureInfo softProtect = null;


        #endregion Properties

        #region Vars

        PrjExportOptions options = null;
        /// <summary>
        /// Passed to the options dialog. This class never changes it.
        /// </summary>
        bool readOnly = false;
        #endregion Vars


       
        public  PrjExport()
        {
            if (Licensing.Manager.Initialized)
                softProtect= Licensing.Manager.CompleteFeatureInfoList[Core.Base.Features.CustomInterface];
            options = new PrjExportOptions();
        }

        #region Interface Methods

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            #region Export Project

            // The export object is disposed when this block ends, after InvokMethod returns. The
            // GUI manager created inside the delegate works on this same instance.
            using (PrjExportObj expObjMain = new PrjExportObj(exportFolderPath, options, parameters.SelectionId))
            {
                // When initialization fails, nothing is shown and Run returns without further
                // work.
                if (expObjMain.InitForProject())
                {
                    exportThreading.InvokMethod(() =>
                    {
                        using (FormPrjExportGuiManager exportInfoManager = new FormPrjExportGuiManager(expObjMain))
                        {
                            exportInfoManager.Load();
                            exportInfoManager.ShowDialog();
                        }
                    });
                }

            }




            #endregion Export Project
        }




        public bool CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }

        public void DeserializeOptions(string xml)
        {
            // The as cast yields null when the result is not a PrjExportOptions. The fallback
            // below keeps options non-null, so later calls never see null.
            options = LinkDllLoader.Deserialize(xml, typeof(PrjExportOptions)) as PrjExportOptions;
            if (options == null)
                options = new PrjExportOptions();
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// A null argument leaves the current options unchanged. An argument of another LinkOptions
        /// type throws before anything is assigned.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                PrjExportOptions optPrj = options as PrjExportOptions;
                if (optPrj == null)
                    throw new ArgumentOutOfRangeException();
                this.options = optPrj;
            }
        }

        public DialogResult ShowDialogOptions()
        {
            // The license check comes before any form is created, so an unlicensed call never
            // shows UI.
            if (!CheckLicense())
                throw new ProtectException();
            DialogResult result = DialogResult.None;
            using (var optManager = new FormPrjExportOptionsManager(options, readOnly))
            {
                optManager.Load();
                result = optManager.ShowDialog();
            }

            return result;
        }


        #endregion Interface Methods
    }

    /// <summary>
    /// Holds five cost values that all default to 0, with public getters and setters. The defaults
    /// differ from the -1 "not entered" marker used by the cost dialog manager.
    /// </summary>
    public class PrjExportOptions : LinkOptions
    {
        double cstMat = 0;
        public double CstMat { get { return cstMat; } set { cstMat = value; } }

        double cstHol = 0;
        public double CstHol { get { return cstHol; } set { cstHol = value; } }

        double cstSlt = 0;
        public double CstSlt { get { return cstSlt; } set { cstSlt = value; } }

        double cstRob = 0;
        public double CstRob { get { return cstRob; } set { cstRob = value; } }

        double cstCut = 0;
        public double CstCut { get { return cstCut; } set { cstCut = value; } }
        public PrjExportOptions()
        {
        }
    }
}
