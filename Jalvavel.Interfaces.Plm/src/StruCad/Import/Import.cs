/*
 * Imports StruCAD CAM files through a background import with options. The feature entry is looked
 * up in the constructor, and CheckLicense guards both the work and the options dialog. In
 * BgwImportDoWork each selected file is read, converted with the current options and written to
 * one shared temporary CAM file; the source files may then be deleted and their nomenclature
 * entries gathered. If Nomenclature is on, a second pass rewrites each entity's assembly name and
 * quantities into a second temporary file, which then replaces the first. Options are kept in one
 * ImportOptions object and are replaced through SetOptions or DeserializeOptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using VelviLor;
using Jalvavel.Processes.Base;

namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    [LinkObjectInfoAttribute(15)]
    public class Import : BackgroundImport, IProjectImport
    {
        #region Fields (3)

        /// <summary>
        /// Stays null when the manager was not initialized at construction, and then CheckLicense
        /// returns false.
        /// </summary>
        private VelviLor.FeatureInfo fi;
        private bool isReadOnly;
        /// <summary>
        /// Shared by the dialog, the conversion and serialization; it is replaced, not copied, by
        /// SetOptions and DeserializeOptions.
        /// </summary>
        private ImportOptions options;

        #endregion Fields

        #region Properties (4)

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
                return "StruCAD";
            }
        }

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

        #endregion Properties

        #region Constructors (1)

        public Import()
            : base()
        {
            // Without an initialized manager, fi stays null, so BgwImportDoWork and
            // ShowDialogOptions throw ProtectException.
            if (VelviLor.Manager.Initialized)
            {
                fi = VelviLor.Manager.CompleteFeatureInfoList[Features.STRUCADimport];
            }

            options = new ImportOptions();
        }

        #endregion Constructors

        #region Methods (11)

        public override string GetFileFilter()
        {
            // Filter pairs are separated by "|": the first shows .cam files and the second shows
            // all files.
            return "StruCAD *.CAM|*.cam|Tous les fichiers|*.*||";
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            bgwImport.LogEnabled = true;

            // The licence is checked before any file is touched, so an unlicensed run deletes and
            // writes nothing.
            if(!CheckLicense())
            {
                throw new VelviLor.ProtectException();
            }

            string tempFile = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

            // Every file's conversion is written to this same path, so output from an earlier run
            // is cleared first.
            System.IO.File.Delete(tempFile);

            List<NomenclatureCam> nomenclatureList = new List<NomenclatureCam>();

            // Cancellation is checked before each file, so the temporary file keeps whatever was
            // converted up to that point.
            for(int i = 0; i < filePath.Length; i++)
            {
                //// Annulation par l'utilisateur
                if(bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                //// Conversion du fichier courant
                try
                {
                    StrucadFile strucadFile = new StrucadFile(filePath[i]);
                    strucadFile.ReadFile();

                    strucadFile.ConvertToCam(options).Ecrire_Entite_In_File(tempFile, true);

                    // Sources are deleted only once their conversion has been written: the .cam
                    // file and a companion file with the same name and the .ens extension.
                    if(options.DeleteImportedFiles)           
                    {
                        System.IO.File.Delete(filePath[i]);
                        System.IO.File.Delete(System.IO.Path.ChangeExtension(filePath[i], "ens"));
                    }

                    // Entries are gathered only when the option is on and the file produced a
                    // non-empty list; duplicates from several files are all kept.
                    if(options.Nomenclature && strucadFile.NomenclatureList != null && strucadFile.NomenclatureList.Count > 0)
                    {
                        foreach(NomenclatureCam nomenclature in strucadFile.NomenclatureList)
                        {
                            nomenclatureList.Add(nomenclature);
                        }
                    }
                }
                    // Catch exception
                catch (Exception ex)
                {
                    // A failing file is logged and the loop goes on to the next file, so one bad
                    // file does not stop the import.
                    bgwImport.AddLogMessage(ex);
                }

                // Nom du fichier courant : expression affichée dans la progress bar
                string fileName = System.IO.Path.GetFileName(filePath[i]);

                // Taux d'avancement
                bgwImport.ReportProgress(i * 100 / filePath.Length, fileName);
            }

            // Progress is computed before the counter moves on, so with 4 files the reports are 0,
            // 25, 50 and 75, and this call gives 100.
            bgwImport.ReportProgress(100);

            if(options.Nomenclature)
            {
                // The rewritten entities go to a second file, because the first one is still being
                // read.
                string temp = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName2);

                System.IO.File.Delete(temp);

                CCam newCam = new CCam();
                newCam.SetFile(tempFile);
                newCam.Open();

                // Starting at -1 makes the first entity count as index 0 once incremented.
                int i = -1;

                while(newCam.LitNextEntite())
                {
                    // On cancel the reader is released and closed; the rewrite is dropped and the
                    // first temporary file is left as it was.
                    if(bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        newCam.Libere();
                        newCam.CloseFile();
                        return;
                    }

                    i++;
                    try
                    {
                        bool hasChanged = false;

                        // Every entry with a matching PceNam writes its own copy of the entity, so
                        // two entries for one piece give two copies, each with that entry's header
                        // values.
                        for(int j = 0; j < nomenclatureList.Count; j++)
                        {
                            if(newCam.ReadHead("PceNam") == nomenclatureList[j].PceNam)
                            {
                                hasChanged = true;
                                newCam.WriteHead("AssNam", nomenclatureList[j].AssNam);

                                // AssQty is replaced only when positive; PceQty becomes the
                                // product of the entry's two quantities, for example AssQty 3 and
                                // PceQty 4 give "12".
                                if(nomenclatureList[j].AssQty > 0)
                                {
                                    newCam.WriteHead("AssQty", nomenclatureList[j].AssQty.ToString());
                                }

                                if(nomenclatureList[j].AssQty > 0 && nomenclatureList[j].PceQty > 0)
                                {
                                    newCam.WriteHead("PceQty", (nomenclatureList[j].AssQty * nomenclatureList[j].PceQty).ToString());
                                }

                                newCam.Ecrire_Entite_In_File(temp, true);
                            }
                        }

                        // A piece with no nomenclature entry becomes its own assembly: AssNam
                        // takes its PceNam and AssQty takes its PceQty.
                        if(!hasChanged)
                        {
                            newCam.WriteHead("AssNam", newCam.ReadHead("PceNam"));
                            newCam.WriteHead("AssQty", newCam.ReadHead("PceQty"));

                            newCam.Ecrire_Entite_In_File(temp, true);
                        }
                    }
                    // Catch exception
                    catch (Exception ex)
                    {
                        // A failure is logged for that entity alone, which may then be missing
                        // from the rewritten file.
                        bgwImport.AddLogMessage(ex);
                    }

                    // Progress is the index scaled by the entity count, for example entity 5 of 20
                    // gives 25.
                    bgwImport.ReportProgress((i * 100) / newCam.Compte_Entites(), "Ligne de nomenclature");
                }

                newCam.Libere();

                // The reader is closed before the original temporary file is deleted, and the
                // rewritten file then takes over its name.
                newCam.CloseFile();
                System.IO.File.Delete(tempFile);
                System.IO.File.Move(temp, tempFile);

                bgwImport.ReportProgress(100);
            }
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new VelviLor.ProtectException();
            }

            DialogResult result = DialogResult.None;

            // The dialog works on the live options object, so accepted changes apply to the next
            // import; isReadOnly is passed through.
            using (FormImportOptionsManager js = new FormImportOptionsManager(options, this.isReadOnly))
            {
                js.Load();
                result = js.ShowDialog();
            }

            return result;
        }

        public override void SetOptions(Jalvavel.Processes.Api.Model.Link.LinkOptions options)
        {
            // Null is ignored and the current options stay, while any other options type throws
            // ArgumentOutOfRangeException.
            if(options != null)
            {
                ImportOptions opt = options as ImportOptions;

                if(opt == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = opt;

                // When UniteDefaut is set, the global unit overrides the unit held by the incoming
                // options.
                if(Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        public override Jalvavel.Processes.Api.Model.Link.LinkOptions GetOptions()
        {
            return this.options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        public override void DeserializeOptions(string xml)
        {
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            // A string that does not yield an ImportOptions falls back to the defaults.
            if(this.options == null)
            {
                this.options = new ImportOptions();
            }

            if(Param.UniteDefaut)
            {
                this.options.Unit = Param.Unite;
            }
        }

        /// <summary>
        /// Both parts are needed: a feature entry must exist and report itself valid.
        /// </summary>
        public override bool CheckLicense()
        {
            return this.fi != null && this.fi.IsValid;
        }

        /// <summary>
        /// The flag is read only by ShowDialogOptions, which passes it to the options dialog.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.isReadOnly = value;
        }

        public bool Restitution
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// No result object is returned; the output of BgwImportDoWork is the temporary CAM file.
        /// </summary>
        public Jalvavel.Processes.Api.Model.Link.ILinkImportResult GetResult()
        {
            return null;
        }

        #endregion Methods
    }
}
