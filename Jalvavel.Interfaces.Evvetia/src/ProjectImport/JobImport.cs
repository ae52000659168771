/*
 * Imports Evvetia .job files on a background worker, turning each job line into CAM header entries
 * for the matching parts and writing them to one temporary CAM file. For each selected file,
 * BgwImportDoWork looks up parts in one of two ways: as plates, by project, material and a
 * thickness parsed from an NCPLL part name, or otherwise by project and part name. It then writes
 * one CAM entity per matched part row. The options object is shared by the dialog, serialization
 * and the import loop, so the drawing, assembly and unit chosen there appear in every header. Both
 * the options dialog and the import refuse to run without a valid custom-interface feature
 * license.
 */
using NormeLin.Base.Profile;
using NormeLin.Plm.Part;
using ValvoNia.Base.Enums;
using VelviLor;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using Jalvavel.Interfaces.Evvetia.Base;

namespace Jalvavel.Interfaces.Evvetia.ProjectImport
{
    public class JobImport : BackgroundImport, IProjectImport
    {
        /// <summary>
        /// Passed to the options manager and applied to it each time the dialog is shown; it
        /// changes only through SetReadOnly.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Looked up once at construction; CheckLicense treats a missing entry as unlicensed.
        /// </summary>
        private FeatureInfo softProtect;
        /// <summary>
        /// Replaced as a whole by SetOptions and DeserializeOptions, and edited in place by the
        /// options dialog through its binding.
        /// </summary>
        private ImportOptions options;
        private Profile_Table profileTable;

        /// <summary>
        /// Loads all profiles on first access and keys them by PFL_NAM. The import loop clears the
        /// cache after each file, so the next access reloads it.
        /// </summary>
        private Profile_Table ProfileTable
        {
            get
            {
                if (profileTable == null)
                {
                    profileTable = Profile_Factory.GetAll();
                    profileTable.SetPrimaryKey("PFL_NAM");
                }
                return profileTable;
            }
        }

        #region IImportOptions Members

        public override bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return "Job";
            }
        }

        /// <summary>
        /// Several files can be selected, and BgwImportDoWork walks filePath one entry at a time.
        /// </summary>
        public override bool SingleFile
        {
            get
            {
                return false;
            }
        }

        public override bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        public JobImport()
        {
            softProtect = Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.CustomInterface];
            options = new ImportOptions();
        }

        public override string GetFileFilter()
        {
            return "Fichier JobFile (*.job)|*.job";
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Logging is turned on so that the per-file exceptions caught below are kept as log
            // messages.
            this.bgwImport.LogEnabled = true;
            // The license is checked again on the worker thread, so an import started without
            // opening the options dialog still fails with ProtectException.
            if (!this.CheckLicense())
                throw new ProtectException((string)null);
            // Every CAM entity of the run is written to this one temp path. Deleting it first
            // keeps output from an earlier run out of this run's file.
            string tempFile = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
            if (File.Exists(tempFile))
                File.Delete(tempFile);
            //traitement des chemins de fichier
            for (int i = 0; i < filePath.Length; i++)
            {
                // Cancellation is checked before each file and again after it, so a cancel request
                // takes effect only between files.
                if (this.bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Used only as the state text of the progress report.
                var fileName = System.IO.Path.GetFileName(filePath[i]);
                // An exception while reading or writing one file is logged, and the loop goes on
                // with the next file.
                try
                {
                    using (var file = new EvvetiaJobFile())
                    {
                        file.ReadFrom(filePath[i]);
                        if (file.Lines.Count > 0)
                        {
                            foreach (var ligne in file.Lines)
                            {
                                Part_Table pcetable = null;
                                // Names starting with NCPLL are looked up as plates, and the
                                // digits and dots right after the prefix are read as the
                                // thickness; for example, NCPLL12.5X gives epaisseur "12.5" with X
                                // left after it. All other names are looked up by project and part
                                // name.
                                if (ligne.PartName.StartsWith("NCPLL"))
                                {
                                    int indice = "NCPLL".Length;
                                    string epaisseur = null;
                                    // Stops at the end of the name or at the first character that
                                    // is neither numeric nor a dot.
                                    while (indice < ligne.PartName.Length && (char.IsNumber(ligne.PartName[indice]) || ligne.PartName[indice] == '.'))
                                    {
                                        epaisseur += ligne.PartName[indice];
                                        indice++;
                                    }
                                    string suffixPceNam = ligne.PartName.Right(ligne.PartName.Length - indice);
                                    // Plates are matched by the line's project, its material and
                                    // the parsed thickness converted to a double.
                                    pcetable = Part_Factory.GetPlatesByProject(ligne.ProjectName, ligne.MaterialName, epaisseur.ToDouble(0d));
                                    if (pcetable != null)
                                    {
                                        // When the job line names a drawing, the filter keeps only
                                        // the plates whose PCE_ASS value occurs inside that
                                        // drawing name, after StringToRowFilter has prepared the
                                        // name for the filter expression.
                                        if (!string.IsNullOrWhiteSpace(ligne.DrawingName))
                                            pcetable.Filter = string.Format("{0} like '%' + PCE_ASS + '%'", ligne.DrawingName.StringToRowFilter());
                                    }
                                }
                                else
                                {
                                    //Recherche des profils
                                    pcetable = Part_Factory.GetByPceNamAndComNam(ligne.ProjectName, ligne.PartName);
                                }
                                //Traitement des profils
                                if (pcetable != null && pcetable.Count > 0)
                                {
                                    // If the part table has a PCE_PCS_QTY column, each part row's
                                    // own quantity replaces the job line quantity; otherwise every
                                    // row gets the line's Quantity. The column is checked once per
                                    // table, not once per row.
                                    var existPcsQty = pcetable.GetTable().Columns.Contains("PCE_PCS_QTY");
                                    var pcsQty = ligne.Quantity;
                                    foreach (NormeLin.Plm.Part.Part_Row part in pcetable)
                                    {
                                        if (existPcsQty)
                                            pcsQty = part["PCE_PCS_QTY"].ToInt32(0);

                                        //Construction de l'objet CAM
                                        CCam cam = null;
                                        if (part != null)
                                        {
                                            cam = part.GetManager(false).Cam;
                                        }
                                        else
                                        {
                                            cam = new CCam();
                                            cam.nom = Variables.TempImportCamFileName;
                                            cam.type = CamEntitee.PieceCam3D;
                                        }

                                        // The header mixes three sources: drawing, assembly and
                                        // unit come from the options; job name, project, date and
                                        // material come from the job line; name, length and width
                                        // come from the part row.
                                        cam.WriteHead("INTERFACE_NAME", "EVVETIA_" + ligne.JobName);
                                        cam.WriteHead("CAM_NC1_GAMME", ligne.ProjectName);
                                        cam.WriteHead("PCE_DWG", options.DrawingName);
                                        cam.WriteHead("PCE_CLASS", "");
                                        cam.WriteHead("PCE_ASS", options.AssemblyName);
                                        cam.WriteHead("CAM_NC1_FILE", "");
                                        // The date uses a fixed yyyy/MM/dd HH:mm:ss pattern with
                                        // the invariant culture, so the header text does not
                                        // depend on the machine's regional settings.
                                        cam.WriteHead("CAM_NC1_DATE", ligne.Date.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
                                        cam.WriteHead("CAM_NC1_NAME", part.PCE_NAM.ToString());
                                        cam.WriteHead("PCE_PCS_QTY", pcsQty.ToString());
                                        cam.WriteHead("PCE_LEN", part.PCE_LEN.ToString());
                                        cam.WriteHead("PCE_WDT", part.PCE_WDT.ToString());
                                        cam.WriteHead("MOD_DATE_INDEXEE", ligne.Date.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
                                        cam.WriteHead("PCE_MAT_NAM", ligne.MaterialName);
                                        // The unit is stored as the enum's integer value, not as
                                        // its name.
                                        cam.WriteHead("INTERFACE_UNIT", ((int)options.Unit).ToString());
                                        cam.WriteHead("PCE_CMT", ligne.PartName);
                                        // Each part row becomes its own entity in the shared temp
                                        // file.
                                        cam.Ecrire_Entite_In_File(tempFile, true);

                                    }
                                }
                            }

                        }
                    }

                    if (this.bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    this.bgwImport.AddLogMessage(ex);
                }
                finally
                {
                    // The cached profile table is dropped after every file, whether that file
                    // succeeded or failed.
                    profileTable = null;
                }

                // Uses integer division, so with 4 files the reports are 0, 25, 50 and 75; the
                // call after the loop then reports 100.
                this.bgwImport.ReportProgress((i * 100) / filePath.Length, fileName);
            }

            this.bgwImport.ReportProgress(100);
        }

        public override DialogResult ShowDialogOptions()
        {
            //Vérification de la protection
            if (!this.CheckLicense())
                throw new ProtectException((string)null);
            DialogResult returnValue = DialogResult.None;
            // The manager binds its form to this same options instance, so values changed in the
            // bound controls are written into options as they change.
            using (FormImportOptionsManager manager = new FormImportOptionsManager(options, readOnly))
            {
                manager.Load();
                manager.SetReadOnly(readOnly);
                returnValue = manager.ShowDialog();
            }
            return returnValue;
        }

        public override void SetOptions(LinkOptions options)
        {
            // A null argument leaves the current options untouched, and any type other than
            // ImportOptions throws ArgumentOutOfRangeException.
            if (options != null)
            {
                var option = options as ImportOptions;
                if (option == null)
                    throw new ArgumentOutOfRangeException();
                // When the global default unit flag is set, the stored unit is overwritten with
                // the global unit, which is why the form disables its unit picker in that case.
                this.options = option;
                //Récupération du paramètre
                if (ValvoNia.Base.Param.UniteDefaut)
                    this.options.Unit = ValvoNia.Base.Param.Unite;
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
            // The as cast yields null both for a null result and for an object of another type; in
            // either case fresh defaults are used, and the global unit then takes over just as in
            // SetOptions.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
            {
                options = new ImportOptions();
            }

            //Récupération du paramètre
            if (ValvoNia.Base.Param.UniteDefaut)
                options.Unit = ValvoNia.Base.Param.Unite;
        }
        #endregion IImportOptions Members

        /// <summary>
        /// Unlicensed when the feature entry was not found or is not valid.
        /// </summary>
        public override bool CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }
        #region ILinkImport Members

        public bool Restitution
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This import returns no result object.
        /// </summary>
        public ILinkImportResult GetResult()
        {
            return null;
        }

        #endregion ILinkImport Members
    }
}
