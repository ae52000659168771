/*
 * Imports one or more bill-of-materials files into a single Cam3D model on a background worker and
 * attaches CAD geometry to its parts. For each selected file, a subclass builds a model through
 * ComputeBomCam3d. Its profiles are matched against the profile table. Part files named after each
 * part are then looked up next to the file for every enabled format (DSTV, DXF, STEP, Tecnometal)
 * and merged into the parts with MergePart. Later files are appended to the first file's model,
 * profiles are matched again, and an optional error dialog may drop parts and profiles before the
 * model is stored in importResult for GetResult. Options travel as a BomImportOptions object that
 * can be serialized, edited in a dialog, or partly replaced by the DXF review dialog, and the
 * license check gates both running the import and editing options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Import;
using ValvoNia.Cad.Step;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Autocad2D.Import;
using Jalvavel.Interfaces.Plm.Step;
using Jalvavel.Interfaces.Plm.Tecnometal.Import;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    /// <summary>
    /// Subclasses supply ComputeBomCam3d, may point GetAdditionnalFilePath at a subfolder and may
    /// override CheckErrors; everything else is driven from the BgwImportDoWork override below.
    /// </summary>
    public abstract class Import : BackgroundImport, IProjectImport
    {
        /// <summary>
        /// Profile catalogue used for matching and error checks; loaded in the constructor and
        /// loaded again at the start of every run, so each run works on the table as it is at that
        /// moment.
        /// </summary>
        protected Profile_Table profileTable;
        /// <summary>
        /// Passed to the options dialog as its read-only switch; set only through SetReadOnly.
        /// </summary>
        protected bool readOnly;

        /// <summary>
        /// Result object handed out by GetResult; adds a log text and an error flag, which start as
        /// an empty string and false, to the base link result.
        /// </summary>
        private class ImportResult : LinkImportResult
        {
            private string log;

            private bool hasErrors;

            public string Log
            {
                get { return log; }
                set { log = value; }
            }

            public bool HasErrors
            {
                get { return hasErrors; }
                set { hasErrors = value; }
            }

            public ImportResult()
            {
                log = string.Empty;
                hasErrors = false;
            }

            /// <summary>
            /// A null model is ignored, so the base Cam3D list never receives a null entry from
            /// this method.
            /// </summary>
            public void Add(Cam3D cam3D)
            {
                if (cam3D != null)
                {
                    base.Cam3D.Add(cam3D);
                }
            }

            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                base.UnitMode = unitMode;
            }
        }

        /// <summary>
        /// Recreated at the start of each run, so GetResult returns null before the first run and
        /// the latest run's object afterwards; a cancelled run leaves it without any model.
        /// </summary>
        private ImportResult importResult;

        /// <summary>
        /// Current options; replaced by SetOptions and DeserializeOptions, and its DXF part can be
        /// replaced by ShowAutocadImportForm during a run.
        /// </summary>
        protected BomImportOptions options;

        /// <summary>
        /// License feature; CheckLicense fails while it is null or not valid.
        /// </summary>
        protected FeatureInfo softProtect;

        /// <summary>
        /// Builds the part model for one selected file; a null return makes DoWork skip that file
        /// without error.
        /// </summary>
        protected abstract Cam3D ComputeBomCam3d(string filePath);

        public override bool HasOptions
        {
            get { return true; }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        /// <summary>
        /// Folder, relative to the selected file's directory, where part CAD files are searched;
        /// the empty default keeps the search in that directory itself, because Path.Combine with
        /// an empty second part returns the first.
        /// </summary>
        protected virtual string GetAdditionnalFilePath
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// softProtect is not set here, so CheckLicense fails until it is assigned.
        /// </summary>
        public Import()
        {
            profileTable = Profile_Factory.GetAll();
            options = new BomImportOptions();
        }

        /// <summary>
        /// For each file it builds, matches and enriches a model, then merges all files, matches
        /// profiles again, lets ManageErrors prune the result and stores it. Every early return
        /// sets e.Cancel and leaves importResult without a model.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            bgwImport.ReportProgress(0, "");
            importResult = new ImportResult();
            // The license is checked after importResult is reset, so a failed check throws with an
            // empty result already in place.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            // Empty placeholder model. It is replaced by the first file's model when i is 0; if
            // the first file yields null, the placeholder stays and later files are appended to it
            // instead.
            Cam3D cam3D = new Cam3D(Cam3DType.Import);
            profileTable = Profile_Factory.GetAll();
            for (int i = 0; i < filePath.Length; i++)
            {
                // Cancellation is polled before each file and after each geometry format, and the
                // import methods also poll per part, so a cancel takes effect between stages, not
                // inside a converter call.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                bgwImport.ReportProgress(-1, Traduction.TradWord("Traitement en cours"));
                Cam3D cam3D2 = ComputeBomCam3d(filePath[i]);
                if (cam3D2 != null)
                {
                    // Matched right after building, before any geometry is merged; the combined
                    // model is matched once more after the loop when any geometry format is
                    // enabled.
                    MatchProfiles(cam3D2, profileTable);
                    // Maps each enabled format to the extensions tried for every part, in list
                    // order.
                    Dictionary<CadFileType, List<string>> dictionary =
                        new Dictionary<CadFileType, List<string>>();
                    if (options.AllowDstvGeometries)
                    {
                        // The .stp extension is listed for DSTV as well as STEP. FindCadFiles
                        // gives a part to the first format whose list yields an existing file, so
                        // with both formats enabled a .stp file goes to whichever key the
                        // dictionary enumerates first.
                        dictionary.Add(
                            CadFileType.DSTV,
                            new List<string>
                            {
                                ".nc",
                                ".nc1",
                                ".nc2",
                                ".stp"
                            });
                    }

                    if (options.AllowAutocadGeometries)
                    {
                        dictionary.Add(CadFileType.Autocad, new List<string> { ".arx", ".dxf" });
                    }

                    if (options.AllowStepGeometries)
                    {
                        dictionary.Add(CadFileType.STEP, new List<string> { ".stp", ".step" });
                    }

                    if (options.AllowTecnometalGeometries)
                    {
                        dictionary.Add(CadFileType.Tecnometal, new List<string> { ".ttr" });
                    }

                    // Example: for a file in folder Jobs\Bom and a subclass returning Dxf, part
                    // files are looked up in Jobs\Bom\Dxf.
                    string text = Path.Combine(Path.GetDirectoryName(filePath[i]), GetAdditionnalFilePath);
                    // Besides returning part ids per format, this records each found file on its
                    // part and turns CreateCam off for parts without one; the id lists drive the
                    // per-format imports below.
                    Dictionary<CadFileType, List<int>> dictionary2 = FindCadFiles(dictionary, text, cam3D2);
                    // Formats are imported in a fixed order (DSTV, DXF, STEP, Tecnometal); a part
                    // id appears in at most one list because FindCadFiles stops at the first file
                    // found.
                    if (options.AllowDstvGeometries)
                    {
                        if (dictionary2.ContainsKey(CadFileType.DSTV) && dictionary2[CadFileType.DSTV].Count > 0)
                        {
                            ImportDstvGeometries(dictionary2[CadFileType.DSTV], cam3D2);
                        }
                    }

                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (options.AllowAutocadGeometries)
                    {
                        if (dictionary2.ContainsKey(CadFileType.Autocad)
                            && dictionary2[CadFileType.Autocad].Count > 0)
                        {
                            ImportAutocadGeometries(dictionary2[CadFileType.Autocad], cam3D2);
                        }
                    }

                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (options.AllowStepGeometries)
                    {
                        if (dictionary2.ContainsKey(CadFileType.STEP) && dictionary2[CadFileType.STEP].Count > 0)
                        {
                            ImportStepGeometries(dictionary2[CadFileType.STEP], cam3D2);
                        }
                    }

                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (options.AllowTecnometalGeometries)
                    {
                        if (dictionary2.ContainsKey(CadFileType.Tecnometal)
                            && dictionary2[CadFileType.Tecnometal].Count > 0)
                        {
                            ImportTecnometalGeometries(dictionary2[CadFileType.Tecnometal], cam3D2);
                        }
                    }

                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // The first file's model replaces the placeholder; each later model is
                    // appended with AddCam3D.
                    if (i == 0 || cam3D == null)
                    {
                        cam3D = cam3D2;
                    }
                    else
                    {
                        cam3D.AddCam3D(cam3D2);
                    }
                }
            }

            // The second match covers profiles brought in by MergePart from CAD geometry; with no
            // geometry format enabled, nothing was merged and the per-file match is enough.
            if (options.AllowDstvGeometries || options.AllowAutocadGeometries || options.AllowStepGeometries
                || options.AllowTecnometalGeometries)
            {
                MatchProfiles(cam3D, profileTable);
            }

            // Only Abort stops the import here; any other dialog result still stores the model,
            // although ManageErrors removes nothing unless the result is OK.
            if (ManageErrors(cam3D) == DialogResult.Abort)
            {
                e.Cancel = true;
                return;
            }

            importResult.Add(cam3D);
            bgwImport.ReportProgress(100);
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        /// <summary>
        /// Throws ProtectException without a valid license. The live options object is passed to
        /// the dialog, not a copy.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;
            using (FormImportOptionsManager formImportOptionsManager = new FormImportOptionsManager(options, readOnly))
            {
                formImportOptionsManager.Load();
                result = formImportOptionsManager.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// A null argument keeps the current options, and any type other than BomImportOptions
        /// throws ArgumentOutOfRangeException. When Param.UniteDefaut is set, the unit is
        /// overwritten with the global unit; because the object is kept by reference, the caller's
        /// object changes too.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                BomImportOptions bomImportOptions = options as BomImportOptions;
                if (bomImportOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = bomImportOptions;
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

        /// <summary>
        /// A null or non-BomImportOptions result from deserialization falls back to default
        /// options, so options is never left null; the global unit override then applies as in
        /// SetOptions.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(BomImportOptions)) as BomImportOptions;
            if (options == null)
            {
                options = new BomImportOptions();
            }

            if (Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
        }

        /// <summary>
        /// Used by both DoWork and ShowDialogOptions, which throw ProtectException when this
        /// returns false.
        /// </summary>
        public override bool CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }

        public bool Restitution
        {
            get { return false; }
        }

        public ILinkImportResult GetResult()
        {
            return importResult;
        }

        /// <summary>
        /// Rebuilds the model's profile list in its original order. A profile is replaced by one
        /// built from the table when a row is found and replacement is allowed; otherwise the
        /// original is kept. Each replacement takes the original's Id, so part references by id
        /// stay valid.
        /// </summary>
        private void MatchProfiles(Cam3D cam3D, Profile_Table table)
        {
            if (cam3D == null)
            {
                throw new ArgumentNullException("cam3D");
            }

            if (table == null)
            {
                throw new ArgumentNullException("profileTable");
            }

            List<Profile> list = new List<Profile>();
            foreach (Profile item in cam3D.BaseData.Profiles)
            {
                Profile profile = item;
                // Converts the profile to its CAM shape and asks for an automatic profile name; a
                // non-empty name present in the table takes priority over matching by name.
                string profileNameFromProfileAuto =
                    Profile_Row.GetProfileNameFromProfileAuto(CamConverter.GetCamShape(profile));
                Profile_Row profile_Row = null;
                // Replacement is allowed for profiles of unknown section type, and also whenever
                // an automatic name was found in the table.
                bool flag = profile.Type == SectionType.Unknown;
                if (!string.IsNullOrEmpty(profileNameFromProfileAuto)
                    && table.TryFindProfileAuto(profileNameFromProfileAuto))
                {
                    flag = true;
                    profile_Row = Profile_Factory.CreateProfileAutoRow(
                        profileTable,
                        profileNameFromProfileAuto);
                }
                else
                {
                    // Otherwise the first table row whose name equals the profile's name is taken;
                    // string equality here is case-sensitive.
                    profile_Row = table.Where((Profile_Row r) => r.Name == profile.Name).FirstOrDefault();
                }

                // With no row by name and a known section type, the table is scanned for the first
                // row whose profile is within 0.01 on every compared dimension. The loop stops at
                // that row; if none qualifies, the row is reset to null.
                if (profile_Row == null && profile.Type != SectionType.Unknown)
                {
                    profile_Row = new Profile_Row(table.GetTable());
                    profile_Row.SetWithCam3D(profile);
                    bool flag2 = false;
                    Profile profile2 = null;
                    int num = 0;
                    while (!flag2 && num < table.Count)
                    {
                        Profile_Row row = table[num];
                        profile2 = row.ToCam3D() as Profile;
                        // Compares category, height, width, web thickness and flange thickness;
                        // see AreProfilesSimilar.
                        flag2 = AreProfilesSimilar(profile, profile2, 0.01);
                        if (flag2)
                        {
                            profile_Row = row;
                        }

                        num++;
                    }

                    if (!flag2)
                    {
                        profile_Row = null;
                    }
                }

                // Example: an unknown-type profile named X with a table row X is swapped for the
                // table's version carrying the same Id. A known-type profile whose name is in the
                // table but has no automatic name keeps its own data.
                if (profile_Row != null && flag)
                {
                    Profile profile3 = profile_Row.ToCam3D() as Profile;
                    profile3.Id = profile.Id;
                    list.Add(profile3);
                    // Parts of a replaced profile get item type Closed for a closed section and
                    // Plate for every other type, including unknown.
                    foreach (Part part in profile.GetParts())
                    {
                        if (profile3.Type == SectionType.Closed)
                        {
                            part.GetPartProfileItem().ProfileType = ProfileType.Closed;
                        }
                        else
                        {
                            part.GetPartProfileItem().ProfileType = ProfileType.Plate;
                        }
                    }
                }
                else
                {
                    list.Add(profile);
                }
            }

            // Swapping the list in after the loop avoids changing Profiles while the foreach above
            // still enumerates it.
            cam3D.BaseData.Profiles.Clear();
            cam3D.BaseData.Profiles.AddRange(list);
        }

        /// <summary>
        /// For each part whose ProductId is -1, it tries file names made from the part name (passed
        /// through ReplaceInvalidFileChars with an empty replacement) plus each extension, stopping
        /// at the first existing file. That file is added to PartData.CadFiles with its format, and
        /// the part id is added to that format's list. Parts with another ProductId are left
        /// untouched.
        /// </summary>
        private Dictionary<CadFileType, List<int>> FindCadFiles(
            Dictionary<CadFileType, List<string>> extensions,
            string folder,
            Cam3D cam3D)
        {
            bool flag = false;
            Dictionary<CadFileType, List<int>> dictionary = new Dictionary<CadFileType, List<int>>();
            // Lists exist only for requested formats, so callers must check ContainsKey, as DoWork
            // does.
            if (extensions.ContainsKey(CadFileType.DSTV))
            {
                dictionary.Add(CadFileType.DSTV, new List<int>());
            }

            if (extensions.ContainsKey(CadFileType.Autocad))
            {
                dictionary.Add(CadFileType.Autocad, new List<int>());
            }

            if (extensions.ContainsKey(CadFileType.STEP))
            {
                dictionary.Add(CadFileType.STEP, new List<int>());
            }

            if (extensions.ContainsKey(CadFileType.Tecnometal))
            {
                dictionary.Add(CadFileType.Tecnometal, new List<int>());
            }

            foreach (Part item in cam3D.ProjectStructure.Parts)
            {
                Part part = item;
                if (part.ProductId != -1)
                {
                    continue;
                }

                flag = false;
                foreach (CadFileType key in dictionary.Keys)
                {
                    foreach (string item2 in extensions[key])
                    {
                        // Example: part B12 with only DSTV enabled tries B12.nc, B12.nc1, B12.nc2
                        // and B12.stp in the folder, in that order.
                        string fileName = StringFunctions.ReplaceInvalidFileChars(part.Name, string.Empty) + item2;
                        string path = Path.Combine(folder, fileName);
                        if (File.Exists(path))
                        {
                            dictionary[key].Add(part.Id);
                            PartCadFile partCadFile = new PartCadFile(part.Id);
                            partCadFile.FileName = path;
                            partCadFile.FileType = key;
                            cam3D.PartData.CadFiles.Add(partCadFile);
                            flag = true;
                            // This break ends the extension loop and the flag check below ends the
                            // format loop, so each part gets at most one CAD file.
                            break;
                        }
                    }

                    if (flag)
                    {
                        break;
                    }
                }

                // Parts without any CAD file stay in the model with CreateCam turned off.
                if (!flag)
                {
                    part.CreateCam = false;
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Reads each listed part's file as text, converts it with the DSTV options and merges the
        /// first part of every resulting model into the part by id. A cancel returns at once and
        /// leaves parts merged so far in place.
        /// </summary>
        private void ImportDstvGeometries(List<int> partIds, Cam3D cam3D)
        {
            if (partIds != null && partIds.Count > 0)
            {
                bgwImport.ReportProgress(0, "");
                int num = 0;
                foreach (int item in partIds)
                {
                    // The ids come from FindCadFiles, which registered a CAD file for each of
                    // them, so GetCadFile is set here.
                    string text = cam3D.ProjectStructure.Parts.GetItemById(item).GetCadFile().FileName;
                    num++;
                    // Progress is the share of parts started, in integer percent: with 3 parts it
                    // reports 33, 66 and 100.
                    bgwImport.ReportProgress(num * 100 / partIds.Count, Path.GetFileName(text));
                    if (bgwImport.CancellationPending)
                    {
                        return;
                    }

                    if (!string.IsNullOrEmpty(text))
                    {
                        foreach (Cam3D item2 in DstvConverter.ToCam3D(File.ReadAllText(text), options.DstvOptions))
                        {
                            MergePart(cam3D.ProjectStructure.Parts.GetItemById(item), item2.ProjectStructure.Parts.First());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works in two passes: it reads and prepares every DXF file, then, unless the review
        /// dialog is declined, converts each error-free part and merges it. A file is read only for
        /// parts that have a profile with a name. Files with read errors are still collected, which
        /// makes the dialog open for them.
        /// </summary>
        private void ImportAutocadGeometries(List<int> partIds, Cam3D cam3D)
        {
            if (partIds != null && partIds.Count > 0)
            {
                CadImportFileCollection cadImportFileCollection = new CadImportFileCollection();
                AutocadImportOptions autocadImportOptions = options.AutocadOptions.AutocadImportOptions;
                bgwImport.ReportProgress(0, "");
                // Fallback material for nomenclature: the first material known to the material
                // factory, or null when there is none.
                Material material = Material_Factory.GetById(Material_Factory.GetFirst_MAT_ID()).FirstOrDefault()
                    ?.ToCam3D() as Material;
                int num = 0;
                foreach (int item in partIds)
                {
                    Part itemById = cam3D.ProjectStructure.Parts.GetItemById(item);
                    string text = itemById?.GetCadFile()?.FileName;
                    num++;
                    bgwImport.ReportProgress(num * 100 / partIds.Count, Path.GetFileName(text));
                    if (bgwImport.CancellationPending)
                    {
                        return;
                    }

                    if (!string.IsNullOrEmpty(text) && itemById.GetProfile() != null
                                                    && !string.IsNullOrEmpty(itemById.GetProfile().Name))
                    {
                        DxfFile dxfFile = new DxfFile(text);
                        dxfFile.Read();
                        if (dxfFile != null)
                        {
                            if (!dxfFile.HasError(CadImportErrorLevel.Error))
                            {
                                // Builds the part with the configured profile tolerance, fills its
                                // nomenclature from the BOM part and, when automatic analysis is
                                // on, runs tooling analysis with the DXF import options.
                                DxfPart dxfPart = new DxfPart(dxfFile, options.AutocadOptions.ProfileErrorPrecision);
                                FillNomenclature(cam3D.ProjectStructure.Parts.GetItemById(item), dxfPart, material);
                                dxfFile.Parts.Add(dxfPart);
                                if (options.AutocadOptions.AutomaticAnalysis)
                                {
                                    DxfConverter.ToolingAnalysis(dxfPart, autocadImportOptions);
                                }
                            }

                            cadImportFileCollection.Files.Add(dxfFile);
                        }
                    }
                }

                // The dialog opens when AlwaysShowFormImport is set or any collected file or part
                // has an error; any result other than OK skips merging of all DXF geometry for
                // this file.
                bool flag = false;
                if (options.AutocadOptions.AlwaysShowFormImport
                    || cadImportFileCollection.Files.Where((CadImportFile d) => d.HasError() || d.HasPartError())
                        .Count() > 0)
                {
                    if (ShowAutocadImportForm(cadImportFileCollection) != DialogResult.OK)
                    {
                        flag = true;
                    }
                }

                if (!flag)
                {
                    // Only parts without Error-level problems are converted, with
                    // Param.Unpolygonize passed to the converter. Targets are found by the
                    // converted part's name, not by id; when no BOM part has that name, MergePart
                    // receives null and does nothing.
                    for (int i = 0; i < cadImportFileCollection.Files.Count; i++)
                    {
                        for (int j = 0; j < cadImportFileCollection.Files[i].Parts.Count; j++)
                        {
                            if (!cadImportFileCollection.Files[i].Parts[j].HasError(CadImportErrorLevel.Error))
                            {
                                DxfConverter.ToCam3D(
                                    cadImportFileCollection.Files[i].Parts[j] as DxfPart,
                                    Param.Unpolygonize);
                                Cam3D partCam3D = cadImportFileCollection.Files[i].Parts[j].Cam3D;
                                string name = partCam3D.ProjectStructure.Parts[0].Name;
                                MergePart(cam3D.ProjectStructure.Parts.FindByName(name), partCam3D.ProjectStructure.Parts.First());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads each part's STEP file and generates parts with the unit and block filters. For a
        /// file that yields exactly one part, it fills the nomenclature, analyses the part and
        /// picks the analysis result that matches the BOM profile. Files with read errors or any
        /// other part count are not collected, so they are neither shown nor merged.
        /// </summary>
        private void ImportStepGeometries(List<int> partIds, Cam3D cam3D)
        {
            if (partIds != null && partIds.Count > 0)
            {
                bgwImport.ReportProgress(0, "");
                CadImportFileCollection cadImportFileCollection = new CadImportFileCollection();
                // Analyzer settings are built once from the STEP options; Precision feeds both
                // profile and tooling analysis.
                Analyzer3DOptions analyzerOptions = new Analyzer3DOptions
                {
                    ProfileAnalyzerOptions = new ProfileAnalyzerOptions
                    {
                        Unite = options.Unit,
                        Precision = options.StepImportOptions.StepOptions.Precision,
                        MaximumPlateThickness = options.StepImportOptions.StepOptions.MaxPlateThickness,
                        MinimumProfileLength = options.StepImportOptions.StepOptions.MinProfileLength,
                        ImportPlates = options.StepImportOptions.StepOptions.ImportPlates,
                        ImportProfiles = options.StepImportOptions.StepOptions.ImportProfiles,
                        MaximumAnalysisTime = options.StepImportOptions.StepOptions.MaximumAnalysisTime
                    },
                    ToolingAnalyzerOptions = new ToolingAnalyzerOptions
                    {
                        NurbsLength = options.StepImportOptions.StepOptions.NurbsLength,
                        Precision = options.StepImportOptions.StepOptions.Precision
                    }
                };
                Material material = Material_Factory.GetById(Material_Factory.GetFirst_MAT_ID()).FirstOrDefault()
                    ?.ToCam3D() as Material;
                // Stays true only while every analysed part got results with its BOM profile as
                // hint and one of them matched the table profile; any miss forces the review
                // dialog.
                bool flag = true;
                int num = 0;
                foreach (int item in partIds)
                {
                    string text = cam3D.ProjectStructure.Parts.GetItemById(item).GetCadFile().FileName;
                    Part part = cam3D.ProjectStructure.Parts.GetItemById(item);
                    num++;
                    bgwImport.ReportProgress(num * 100 / partIds.Count, Path.GetFileName(text));
                    if (bgwImport.CancellationPending)
                    {
                        return;
                    }

                    if (!string.IsNullOrEmpty(text))
                    {
                        StepFile stepFile = new StepFile(text);
                        stepFile.Read();
                        if (stepFile != null && !stepFile.HasError(CadImportErrorLevel.Error))
                        {
                            stepFile.GenerateParts(options.Unit,
                                options.StepImportOptions.StepOptions.BlockFilters.ToList());
                            if (stepFile.Parts.Count == 1)
                            {
                                FillNomenclature(cam3D.ProjectStructure.Parts.GetItemById(item), stepFile.Parts[0], material);
                                cadImportFileCollection.Files.Add(stepFile);
                                // The first analysis uses the BOM part's profile as hint; if it
                                // gives no result, the analysis is repeated without a hint and the
                                // set is marked for review.
                                StepConverter.AnalyzePart(stepFile.Parts[0] as StepPart, analyzerOptions,
                                    part.GetProfile());
                                if ((stepFile.Parts[0] as StepPart).AnalysisResult.Count == 0)
                                {
                                    flag = false;
                                    StepConverter.AnalyzePart(stepFile.Parts[0] as StepPart, analyzerOptions, null);
                                }

                                if (bgwImport.CancellationPending)
                                {
                                    return;
                                }

                                StepImportHelper.UpdateProfiles(
                                    profileTable,
                                    stepFile.Parts[0] as StepPart,
                                    options.StepImportOptions.StepOptions.Precision);
                                // SelectMatchingResult always sets a default result; on false,
                                // result 0 is the default and the set is marked for review.
                                if (!SelectMatchingResult(stepFile.Parts[0] as StepPart, part.GetProfile()))
                                {
                                    flag = false;
                                }

                                (stepFile.Parts[0] as StepPart).Nomenclature.CheckValues();
                            }
                        }
                    }
                }

                bool flag2 = false;
                // Review is needed when any part lacked a matching result, manual validation is
                // set, or any collected file or part has an error; a non-OK answer drops all STEP
                // geometry for this file.
                if (!flag
                    || options.StepImportOptions.ManualValidation
                    || cadImportFileCollection.Files.Where((CadImportFile d) => d.HasError() || d.HasPartError())
                        .Count() > 0)
                {
                    if (ShowStepImportForm(cadImportFileCollection) != DialogResult.OK)
                    {
                        flag2 = true;
                    }
                }

                if (!flag2)
                {
                    // Same merge as for DXF: error-free parts are converted and merged into the
                    // BOM part of the same name.
                    for (int i = 0; i < cadImportFileCollection.Files.Count; i++)
                    {
                        for (int j = 0; j < cadImportFileCollection.Files[i].Parts.Count; j++)
                        {
                            if (!cadImportFileCollection.Files[i].Parts[j].HasError(CadImportErrorLevel.Error))
                            {
                                StepConverter.ToCam3D(cadImportFileCollection.Files[i].Parts[j] as StepPart);
                                Cam3D partCam3D = cadImportFileCollection.Files[i].Parts[j].Cam3D;
                                string name = partCam3D.ProjectStructure.Parts[0].Name;
                                MergePart(cam3D.ProjectStructure.Parts.FindByName(name), partCam3D.ProjectStructure.Parts.First());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each part's Tecnometal file is read, imported into a CCam with the Tecnometal options
        /// and converted into a Cam-type model, whose first part is merged into the BOM part by id;
        /// no review dialog is involved.
        /// </summary>
        private void ImportTecnometalGeometries(List<int> partIds, Cam3D cam3D)
        {
            if (partIds != null && partIds.Count > 0)
            {
                bgwImport.ReportProgress(0, "");
                int num = 0;
                foreach (int item in partIds)
                {
                    string text = cam3D.ProjectStructure.Parts.GetItemById(item).GetCadFile().FileName;
                    Part part = cam3D.ProjectStructure.Parts.GetItemById(item);
                    num++;
                    bgwImport.ReportProgress(num * 100 / partIds.Count, Path.GetFileName(text));
                    if (bgwImport.CancellationPending)
                    {
                        return;
                    }

                    if (!string.IsNullOrEmpty(text))
                    {
                        CCam cCam = new CCam();
                        TecnometalFile tecnometalFile = new TecnometalFile(text);
                        tecnometalFile.ReadTecnometal();
                        cCam = tecnometalFile.ImportTecnometal(options.TecnometalOptions);
                        Cam3D partCam3D = new Cam3D(Cam3DType.Cam);
                        CamConverter.ToCam3D(ref partCam3D, cCam);
                        // Libere is called only after CamConverter has built partCam3D from cCam.
                        cCam.Libere();
                        MergePart(part, partCam3D.ProjectStructure.Parts.First());
                    }
                }
            }
        }

        /// <summary>
        /// Shows the DXF review dialog through bgwImport.InvokMethod; the delegate sets res, which
        /// is returned after InvokMethod comes back.
        /// </summary>
        private DialogResult ShowAutocadImportForm(CadImportFileCollection dxfFileCollection)
        {
            DialogResult res = DialogResult.OK;
            bgwImport.InvokMethod(delegate
            {
                using (FormImportAutocadManager formImportAutocadManager =
                       new FormImportAutocadManager(dxfFileCollection, options.AutocadOptions, true))
                {
                    formImportAutocadManager.Load();
                    res = formImportAutocadManager.ShowDialog();
                    // When the dialog provides saved DXF options, they replace the current ones,
                    // and all options are serialized into LinkRow.LNK_OPT and saved through
                    // FactorySave, so the change outlasts this import.
                    if (formImportAutocadManager.NewSavedOption != null)
                    {
                        options.AutocadOptions = formImportAutocadManager.NewSavedOption;
                        LinkRow.LNK_OPT = SerializeOptions();
                        LinkRow.Table.FactorySave();
                    }

                    dxfFileCollection = formImportAutocadManager.DxfFilesCollection;
                }
            });
            return res;
        }

        /// <summary>
        /// Shows the STEP review dialog the same way; unlike the DXF dialog, it neither changes nor
        /// saves options.
        /// </summary>
        private DialogResult ShowStepImportForm(CadImportFileCollection stepFileCollection)
        {
            DialogResult res = DialogResult.OK;
            bgwImport.InvokMethod(delegate
            {
                using (FormImportStepManager formImportStepManager =
                       new FormImportStepManager(stepFileCollection, options.StepImportOptions, true))
                {
                    formImportStepManager.Load();
                    res = formImportStepManager.ShowDialog();
                    stepFileCollection = formImportStepManager.StepFilesCollection;
                }
            });
            return res;
        }

        /// <summary>
        /// Copies project, first drawing, first assembly, part name, contract and material into the
        /// import part's nomenclature, then validates it with CheckValues. First() throws
        /// InvalidOperationException for a part with no drawing or no assembly. A null part leaves
        /// the nomenclature untouched.
        /// </summary>
        private void FillNomenclature(Part part, CadImportPart importPart, Material defaultMaterial)
        {
            if (part != null)
            {
                importPart.Nomenclature.Unit = options.Unit;
                importPart.Nomenclature.Project = part.GetProject().Name;
                importPart.Nomenclature.Drawing = part.GetDrawings().First().Name;
                importPart.Nomenclature.Assembly = part.GetAssemblies().First().Name;
                importPart.Nomenclature.Part = part.Name;
                // The profile text is set only for DXF parts.
                if (importPart is DxfPart)
                {
                    importPart.Nomenclature.Profile = part.GetProfile()?.GetView();
                }

                // The DXF default scale is applied to STEP parts as well.
                importPart.Nomenclature.Scale = options.AutocadOptions.DefaultScale;
                if (Param.Contract)
                {
                    importPart.Nomenclature.Contract = part.GetContract()?.Name;
                    if (string.IsNullOrEmpty(importPart.Nomenclature.Contract))
                    {
                        // Example: project P1 with no contract gets "P1 - " followed by the
                        // current company ID.
                        importPart.Nomenclature.Contract = importPart.Nomenclature.Project + " - " + CurrentCompany.ID;
                    }
                }

                if (part.GetMaterial() != null)
                {
                    importPart.Nomenclature.Material = part.GetMaterial()?.GetView();
                }
                else
                {
                    // Parts without material get defaultMaterial's view, or null when no default
                    // exists.
                    importPart.Nomenclature.Material = defaultMaterial != null ? defaultMaterial.GetView() : null;
                }

                importPart.Nomenclature.CheckValues();
            }
        }

        /// <summary>
        /// Copies a converted CAD part into a BOM part. It clones every tooling, puts the source
        /// profile in place under the target's profile name, copies length (and width for closed
        /// sections), and adds the source material only when the target has none. Every caller here
        /// uses the defaults, so profile and dimensions are always copied. A null target or source
        /// does nothing.
        /// </summary>
        private void MergePart(Part target, Part source, bool copyDimensions = true, bool copyProfile = true)
        {
            if (target != null && source != null)
            {
                foreach (PartTooling tooling in source.GetToolings())
                {
                    target.AddTooling(tooling.Clone() as PartTooling);
                }

                if (copyProfile)
                {
                    Profile profile = source.GetProfile();
                    Profile profile2 = target.GetProfile();
                    // The source profile object itself is renamed to the target's profile name, so
                    // the lookup below finds an existing profile with that name and overwrites it
                    // instead of adding a duplicate.
                    if (profile != null && profile2?.Name != null)
                    {
                        profile.Name = profile2.Name;
                    }

                    if (profile2 != null && profile != null)
                    {
                        Profile profile3 = target.ItemCam3D.BaseData.Profiles.FindByName(profile.Name);
                        int num;
                        // With no profile of that name, a clone is appended; otherwise the clone
                        // takes the existing entry's Id and list index, so references to that Id
                        // stay valid.
                        if (profile3 == null)
                        {
                            profile3 = profile.Clone() as Profile;
                            target.ItemCam3D.BaseData.Profiles.Add(profile3);
                        }
                        else
                        {
                            int id = profile3.Id;
                            num = target.ItemCam3D.BaseData.Profiles.IndexOf(profile3);
                            profile3 = profile.Clone() as Profile;
                            profile3.Id = id;
                            target.ItemCam3D.BaseData.Profiles.RemoveById(id);
                            target.ItemCam3D.BaseData.Profiles.Insert(num, profile3);
                        }

                        PartProfileItem partProfileItem = target.GetPartProfileItem();
                        if (partProfileItem != null)
                        {
                            partProfileItem.ProfileId = profile3.Id;
                            // Unlike MatchProfiles, an unknown section type maps to Bar here.
                            if (profile3.Type == SectionType.Closed)
                            {
                                partProfileItem.ProfileType = ProfileType.Closed;
                            }
                            else if (profile3.Type == SectionType.Unknown)
                            {
                                partProfileItem.ProfileType = ProfileType.Bar;
                            }
                            else
                            {
                                partProfileItem.ProfileType = ProfileType.Plate;
                            }

                            // If no profile item still points at the target's former profile, that
                            // profile is removed and the rest are renumbered 0 to n-1, with item
                            // references updated. Example: ids 0, 1, 2 with 1 removed become 0 and
                            // 1, and items that pointed at 2 now point at 1.
                            IEnumerable<PartProfileItem> enumerable =
                                from p in target.ItemCam3D.ProfileItems.PartProfileItems
                                where p.ProfileId == profile2.Id
                                select p;
                            if (enumerable == null || enumerable.Count() == 0)
                            {
                                target.ItemCam3D.BaseData.Profiles.RemoveById(profile2.Id);
                                List<Profile> list = new List<Profile>();
                                for (num = 0; num < target.ItemCam3D.BaseData.Profiles.Count; num++)
                                {
                                    int oldIdx = target.ItemCam3D.BaseData.Profiles[num].Id;
                                    enumerable = from p in target.ItemCam3D.ProfileItems.PartProfileItems
                                        where p.ProfileId == oldIdx
                                        select p;
                                    if (enumerable != null && enumerable.Count() > 0)
                                    {
                                        foreach (PartProfileItem item in enumerable)
                                        {
                                            item.ProfileId = num;
                                        }
                                    }

                                    Profile profile4 = target.ItemCam3D.BaseData.Profiles[num].Clone() as Profile;
                                    profile4.Id = num;
                                    list.Add(profile4);
                                }

                                target.ItemCam3D.BaseData.Profiles.Clear();
                                target.ItemCam3D.BaseData.Profiles.AddRange(list);
                            }
                        }
                    }
                }

                if (copyDimensions)
                {
                    PartProfileItem partProfileItem2 = target.GetPartProfileItem();
                    PartProfileItem partProfileItem3 = source.GetPartProfileItem();
                    if (partProfileItem2 != null && partProfileItem3 != null)
                    {
                        // Length is always copied; width only for closed sections, judged by the
                        // type just set from the new profile.
                        partProfileItem2.Length = partProfileItem3.Length;
                        if (partProfileItem2.ProfileType == ProfileType.Closed)
                        {
                            partProfileItem2.Width = partProfileItem3.Width;
                        }
                    }
                }

                Material material = target.GetMaterial();
                Material material2 = source.GetMaterial();
                // An existing target material is never overwritten; a source material is cloned
                // into the target model and the part refers to the clone's Id.
                if (material == null && material2 != null)
                {
                    Material material3 = material2.Clone() as Material;
                    target.ItemCam3D.BaseData.Materials.Add(material3);
                    target.MaterialId = material3.Id;
                }
            }
        }

        /// <summary>
        /// Looks up the BOM profile by name in the table, lets StepImportHelper clean the result
        /// list for that name, and makes the first analysis result within STEP precision of the
        /// table profile the default, returning true. With no table, profile, row or similar
        /// result, result 0 becomes the default and false is returned.
        /// </summary>
        private bool SelectMatchingResult(StepPart stepPart, Profile profile)
        {
            if (profileTable != null && profile != null)
            {
                Profile_Row profile_Row = profileTable.FindName(profile.Name);
                StepImportHelper.CleanupResultList(stepPart, profile.Name);
                if (profile_Row != null)
                {
                    Profile tableProfile = profile_Row.ToCam3D() as Profile;
                    foreach (Analyzer3DResultItem item in stepPart.AnalysisResult)
                    {
                        if (AreProfilesSimilar(item.Profile, tableProfile, options.StepImportOptions.StepOptions.Precision))
                        {
                            stepPart.SetDefaultResultItem(item);
                            return true;
                        }
                    }
                }
            }

            stepPart.SetDefaultResultItem(0);
            return false;
        }

        /// <summary>
        /// Returns OK at once when error management is off. Otherwise it collects problems with
        /// CheckErrors and shows the error dialog only when there are any. On OK, it removes each
        /// queued profile once and every part whose entry is flagged for removal; any other result
        /// leaves the model as is and is passed back to DoWork.
        /// </summary>
        private DialogResult ManageErrors(Cam3D cam3D)
        {
            DialogResult res = DialogResult.OK;
            if (!options.ErrorManagement)
            {
                return res;
            }

            List<int> profileToRemove = null;
            Dictionary<int, Tuple<string, bool>> errors = null;
            bgwImport.ReportProgress(-1, Traduction.TradWord("Traitement en cours"));
            errors = CheckErrors(cam3D, out profileToRemove);
            if (errors != null && errors.Values?.Count > 0)
            {
                bgwImport.InvokMethod(delegate
                {
                    using (FormErrorManagementManager formErrorManagementManager = new FormErrorManagementManager())
                    {
                        formErrorManagementManager.Load();
                        formErrorManagementManager.SetCam3D(cam3D, errors);
                        res = formErrorManagementManager.ShowDialog();
                    }
                });
                if (res == DialogResult.OK)
                {
                    if (profileToRemove != null && profileToRemove.Count > 0)
                    {
                        // Distinct because several parts can queue the same profile.
                        foreach (int item in profileToRemove.Distinct())
                        {
                            cam3D.BaseData.Profiles.RemoveById(item);
                        }
                    }

                    if (errors != null)
                    {
                        foreach (int item2 in errors.Keys)
                        {
                            if (errors[item2].Item2)
                            {
                                cam3D.ProjectStructure.Parts.RemoveById(item2);
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// For each part whose ProductId is -1, it builds a message with one line per unknown
        /// profile, material or treatment or missing CAD file, plus a removal flag, keyed by part
        /// id; parts without problems get no entry. Returns null when error management is off.
        /// </summary>
        protected virtual Dictionary<int, Tuple<string, bool>> CheckErrors(
            Cam3D cam3D,
            out List<int> profileToRemove)
        {
            Dictionary<int, Tuple<string, bool>> dictionary = null;
            profileToRemove = new List<int>();
            if (options.ErrorManagement)
            {
                Material_Table material_Table = Material_Factory.GetAll();
                dictionary = new Dictionary<int, Tuple<string, bool>>();
                Treatment_Table treatment_Table = Treatment_Factory.GetAll();
                for (int num = 0; cam3D.ProjectStructure.Parts.Count > num; num++)
                {
                    bool flag = false;
                    Part part = cam3D.ProjectStructure.Parts[num];
                    if (part.ProductId != -1)
                    {
                        continue;
                    }

                    string text = string.Empty;
                    bool flag2 = false;
                    // flag2 marks a profile that is missing, or one unknown to the table unless
                    // its type is Unknown with subtype Profile. A missing profile sets the removal
                    // flag, material or treatment problems clear it, and a missing CAD file sets
                    // it again when flag2 is set, queuing the profile for removal.
                    Profile profile = part.GetProfile();
                    if (profile != null)
                    {
                        if (profileTable.FindName(profile.Name) == null)
                        {
                            text = text + "\n" + Traduction.TradWord("Le profil est inconnu") + ".";
                            flag = false;
                            if (profile.Type != SectionType.Unknown || profile.SubType != SectionSubType.Profile)
                            {
                                flag2 = true;
                            }
                        }
                    }
                    else
                    {
                        text = text + "\n" + Traduction.TradWord("Le profil est inconnu") + ".";
                        flag = true;
                        flag2 = true;
                    }

                    Material material = part.GetMaterial();
                    if (material == null || material_Table.FindName(material.Name) == null)
                    {
                        text = text + "\n" + Traduction.TradWord("Le matériau est inconnu") + ".";
                        flag = false;
                    }

                    Treatment treatment = part.GetTreatment();
                    if (treatment != null && treatment_Table.FindName(treatment.Name) == null)
                    {
                        text = text + "\n" + Traduction.TradWord("Le traitement est inconnu") + ".";
                        flag = false;
                    }

                    // Example: a part whose known-type profile is not in the table, with a known
                    // material and no CAD file, gets two message lines and the removal flag, and
                    // its profile id is queued.
                    if (part.GetCadFile() == null)
                    {
                        text = text + "\n" + Traduction.TradWord("Le fichier cad est inconnu") + ".";
                        flag = false;
                        if (flag2)
                        {
                            flag = true;
                            if (profile != null)
                            {
                                profileToRemove.Add(profile.Id);
                            }
                        }
                    }

                    // Each line starts with a line break, so the text begins with one.
                    if (!string.IsNullOrEmpty(text))
                    {
                        dictionary.Add(
                            part.Id,
                            new Tuple<string, bool>(text, flag));
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Profiles match when their categories are equal and height, width and web thickness each
        /// differ by at most precision. Flange thickness must also be within precision, except for
        /// CAG_TC3, where the difference must be below 10 percent of first's flange thickness.
        /// Example: flanges of 10 and 10.8 pass for CAG_TC3 (0.8 &lt; 1.0) but fail at precision
        /// 0.01 otherwise. Because only first sets that tolerance, swapping the arguments can
        /// change the result for CAG_TC3.
        /// </summary>
        private bool AreProfilesSimilar(Profile first, Profile second, double precision)
        {
            if (first.GetProfileCategory() == second.GetProfileCategory()
                && System.Math.Abs(first.GetHeight() - second.GetHeight()) <= precision
                && System.Math.Abs(first.GetWidth() - second.GetWidth()) <= precision
                && System.Math.Abs(first.GetWebThickness() - second.GetWebThickness()) <= precision)
            {
                if (first.GetProfileCategory() != Profile_Category.CAG_TC3)
                {
                    if (System.Math.Abs(first.GetFlangeThickness() - second.GetFlangeThickness()) <= precision)
                    {
                        return true;
                    }
                }
                else if (System.Math.Abs(first.GetFlangeThickness() - second.GetFlangeThickness())
                         < System.Math.Abs(first.GetFlangeThickness() * 10.0 / 100.0))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
