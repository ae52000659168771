/*
 * Imports Brararo DXF files in a background worker and turns each one into CCam entities, which
 * all go into one temporary CAM file. DoWork checks the license and clears that file. Then, for
 * each selected path, it reads the file, converts it with the current options, orders and numbers
 * the entities, writes them, and optionally deletes the source. The options live in one shared
 * ImportOptions object, set through SetOptions, DeserializeOptions or the options dialog. When
 * Param.UniteDefaut is set, their unit is overwritten with Param.Unite. Both DoWork and the dialog
 * refuse to run without a valid license feature.
 */
using System;
using System.Collections.Generic;
using NormeLin;
using VelviLor;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Forms.Data.Link;


namespace Jalvavel.Interfaces.Plm.Brararo.Imp1
{
    public class Import : BackgroundImport, IProjectImport
    {
        #region Constructeur / destructeur

        private bool readOnly;
        private FeatureInfo softProtect;
        private ImportOptions options;
        public override bool HasOptions => true;

        public override string Name => "Custom Plugins In Solidworks";

        public override bool SingleFile => false;

        public override bool LookInSubFolders => false;


        /// <summary>
        /// softProtect stays null when Manager isn't initialized, which makes CheckLicense return
        /// false and blocks both the import and the dialog.
        /// </summary>
        public Import()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            options = new ImportOptions();
        }
        private void SpDatabaseOnSaveError(object e, NormeLinBaseSaveErrorEventArgs x)
        {
            throw x.Exception;
        }

        #endregion

        #region Overrides / implementations

        public override string GetFileFilter()
        {
            return "Brararo DXF (*.dxf)|*.dxf";
        }
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            bgwImport.LogEnabled = true;

            // Vérification de la licence logiciel:
            if (!CheckLicense()) throw new ProtectException((string)null);

            string camFileName = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
            // Every entity of every file is written to this one path, so it is cleared first;
            // File.Delete does not throw when the file is absent.
            File.Delete(camFileName);
            int i = 0;

            while (i < filePath.Length)
            {
                // Cancellation is only checked between files, so a file that is already being
                // converted runs to the end.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                try
                {
                    BrararoFile file = new BrararoFile(filePath[i]);
                    file.Lire();
                    // The finally closes the file even when conversion or writing throws; the
                    // exception then reaches the outer catch and is logged, the source file is not
                    // deleted, and the loop moves on to the next file.
                    try
                    {
                    List<CCam> prof = file.ConvertToCam(options);
                    // Negating CompareTo sorts the entities by their PIERGAUCHEBOUT header in
                    // descending order.
                    prof.Sort((cam1, cam2) =>
                    {
                        string head1 = cam1.ReadHead("PIERGAUCHEBOUT");
                        string head2 = cam2.ReadHead("PIERGAUCHEBOUT");
                        return -head1.CompareTo(head2);
                    });
                    int idx = 0;
                    foreach (CCam temp in prof)
                    {
                        // Swaps the numbers within each pair: idx 0, 1, 2, 3 give 2, 1, 4, 3.
                        string newPartPiercing = (idx % 2 == 0) ? $"{idx + 2}" : $"{idx}";
                        temp.WriteHead("POSTOOLFILE", newPartPiercing);
                        temp.Ecrire_Entite_In_File(camFileName, true);
                        idx++;
                    }
                    }
                    finally
                    {
                        file.CloseFile();
                    }
                    if (options.DeleteImportedFiles) File.Delete(filePath[i]);
                }
                catch (Exception exception)
                {
                    bgwImport.AddLogMessage(exception);
                }
                i++;
            }
        }

        public override DialogResult ShowDialogOptions()
        {
            // Vérification de la licence logiciel:
            if (!CheckLicense()) throw new ProtectException((string)null);

            DialogResult res = DialogResult.None;
            // The form binds to this same options object, so its edits land in options directly;
            // readOnly must be set through SetReadOnly before this call to take effect.
            using (FormImportOptionsManager managerForm = new FormImportOptionsManager(options, readOnly))
            {
                managerForm.Load();
                res = managerForm.ShowDialog();
            }
            return res;
        }

        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // A null argument leaves the current options unchanged, and any type other than
                // ImportOptions throws; the caller's instance itself is kept, so later edits reach
                // it.
                if (!(options is ImportOptions myOptions))
                    throw new ArgumentOutOfRangeException();
                this.options = myOptions;
                if (Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }
        public override LinkOptions GetOptions()
        {
            return options;
        }
        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }
        public override void DeserializeOptions(string xml)
        {
            // If the XML does not yield an ImportOptions, default options are used instead.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null) options = new ImportOptions();
            if (Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
        }

        public override bool CheckLicense()
        {
            bool result = false;
            if (softProtect != null)
                if (softProtect.IsValid)
                    result = true;
            return result;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
        #endregion

        #region IProjectImport Members

        public bool Restitution
        {
            get { return false; }
        }
        public ILinkImportResult GetResult()
        {
            return null;
        }
        #endregion
    }
}
