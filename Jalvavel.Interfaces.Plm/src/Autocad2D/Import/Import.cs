/*
 * Imports DXF drawings on a background worker, turning each readable file into a part, analysing
 * its nomenclature and, if the options ask, its tooling, and then converting the parts to Cam3D
 * objects gathered in an import result. BgwImportDoWork first reads every selected path, may stop
 * to show the import form, and then converts each part that has no critical error. The options
 * live in one ImportOptions field that the options dialog, SetOptions, DeserializeOptions and the
 * import form can replace, and the import reads that field during the run. A licence check guards
 * both the options dialog and the import.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Utils;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Import;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Autocad2D.Import
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

    [LinkObjectInfo(14)]
    public class Import : BackgroundImport, IProjectImport, ILinkImport, ILinkDataImport, ILinkObject
    {
        /// <summary>
        /// Passed to the options dialog, both to its constructor and through SetReadOnly.
        /// </summary>
        private bool _readOnly;

        private ImportOptions _dxfImportOptions;
        private FeatureInfo _featureInfo;
        /// <summary>
        /// Created fresh at the start of each run, so GetResult returns null before the first
        /// import and otherwise the last run's result.
        /// </summary>
        protected ImportResult importResult;
        /// <summary>
        /// Lives only for one run: it is disposed when the using block in BgwImportDoWork ends.
        /// </summary>
        protected CadImportFileCollection dxfFileCollection;

        public override bool HasOptions
        {
            get { return true; }
        }

        public override string Name
        {
            get { return LabelManager.ToLabel((int) LabelEnum.LabelAutocadDxf); }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        public Import()
        {
            // The feature entry is looked up once, here; CheckLicense only tests this stored
            // entry.
            _featureInfo = Manager.CompleteFeatureInfoList[Features.DXFImport];

            _dxfImportOptions = new ImportOptions();
        }

        public override string GetFileFilter()
        {
            return LabelManager.ToLabel((int) LabelEnum.FileTypeDxf) + @"(*.dxf)|*.dxf";
        }

        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Cancellation is checked before the licence, so a run cancelled before it starts
            // returns without throwing.
            importResult = new ImportResult();
            using (dxfFileCollection = new CadImportFileCollection())
            {
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (!CheckLicense())
                {
                    throw new ProtectException((string)null);
                }

                // Progress is reported per file in the first pass, for example 2 of 4 files gives
                // 2*100/4 = 50.
                for (int i = 0; i < filePath.Length; i++)
                {
                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    DxfFile dxfFile = new DxfFile(filePath[i]);

                    dxfFile.Read();

                    if (dxfFile != null)
                    {
                        // A file with a critical error gets no part but is still added to the
                        // collection, so the import form can list it.
                        if (!dxfFile.HasError(CadImportErrorLevel.CritictalError))
                        {
                            // One part is built per file, using the precision set in the options.
                            DxfPart p = new DxfPart(dxfFile, _dxfImportOptions.ProfileErrorPrecision);

                            dxfFile.Parts.Add(p);

                            ImportHelper.AnalyseNomenclature(p, _dxfImportOptions, true);

                            if (_dxfImportOptions.AutomaticAnalysis)
                            {
                                DxfConverter.ToolingAnalysis(p, _dxfImportOptions.AutocadImportOptions, true, null);
                            }
                        }

                        dxfFileCollection.Files.Add(dxfFile);

                        string name = System.IO.Path.GetFileName(filePath[i]);

                        bgwImport.ReportProgress((i + 1) * 100 / filePath.Length, name);
                    }
                }

                // The form appears when the options ask for it or when any file or part carries an
                // error, and leaving it with anything other than OK cancels the whole import.
                if (_dxfImportOptions.AlwaysShowFormImport || dxfFileCollection.Files.Where(d => d.HasError() || d.HasPartError()).Count() > 0)
                {
                    if (ShowFormImport() != DialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // The parts are counted only after the form, because the form may hand back a
                // different collection. Skipped parts still advance partIndex, so with 3 parts
                // progress reads 33, 66, 100. With no parts the loop body never runs, so the
                // division by totalPart never happens.
                int totalPart = dxfFileCollection.Files.SelectMany(f => f.Parts).Count();
                int partIndex = 0;
                for (int i = 0; i < dxfFileCollection.Files.Count; i++)
                {
                    for (int j = 0; j < dxfFileCollection.Files[i].Parts.Count; j++)
                    {
                        partIndex++;

                        if (!dxfFileCollection.Files[i].Parts[j].HasError(CadImportErrorLevel.CritictalError))
                        {
                            string name = dxfFileCollection.Files[i].Parts[j].Nomenclature.Part;

                            // The conversion fills the part's Cam3D, which is then read just
                            // below; ImportResult.Add ignores a null result.
                            DxfConverter.ToCam3D(dxfFileCollection.Files[i].Parts[j] as DxfPart, Param.Unpolygonize);

                            bgwImport.ReportProgress(partIndex * 100 / totalPart, name);

                            importResult.Add(dxfFileCollection.Files[i].Parts[j].Cam3D);
                        }
                    }
                }
            }
        }

        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException((string)null);
            }

            DialogResult res = DialogResult.None;

            // The dialog gets the current options object, so any edits apply to the options the
            // next import reads.
            using (FormImportOptionsManager fio = new FormImportOptionsManager(_dxfImportOptions, _readOnly, false, false))
            {
                fio.Load();
                fio.SetReadOnly(_readOnly);
                res = fio.ShowDialog();
            }
            return res;
        }

        /// <summary>
        /// A null argument keeps the current options; any other type that is not ImportOptions
        /// throws.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions io = options as ImportOptions;
                if (io == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                _dxfImportOptions = io;
            }
        }

        public override LinkOptions GetOptions()
        {
            return _dxfImportOptions;
        }

        public override string SerializeOptions()
        {
            return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(_dxfImportOptions);
        }

        public override void DeserializeOptions(string xml)
        {
            // Falls back to default options when the XML does not yield an ImportOptions, then
            // forces the global unit unless the default unit is in use.
            _dxfImportOptions = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (_dxfImportOptions == null)
            {
                _dxfImportOptions = new ImportOptions();
            }

            if (!Param.UniteDefaut)
            {
                _dxfImportOptions.Unit = Param.Unite;
            }
        }

        public override bool CheckLicense()
        {
            return (_featureInfo != null && _featureInfo.IsValid);
        }

        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }

        protected override void OnDisposing()
        {
        }

        private DialogResult ShowFormImport()
        {
            DialogResult res = DialogResult.OK;

            // The dialog runs inside a delegate passed to InvokMethod. It writes res and may
            // replace both the file collection and the options, which the conversion loop in
            // BgwImportDoWork then uses.
            bgwImport.InvokMethod(new MethodInvoker(() =>
                {
                    using (FormImportAutocadManager f = new FormImportAutocadManager(dxfFileCollection, _dxfImportOptions, false))
                    {
                        f.Load();
                        res = f.ShowDialog();
                        dxfFileCollection = f.DxfFilesCollection;

                        if (f.NewSavedOption != null)
                        {
                            _dxfImportOptions = f.NewSavedOption;
                        }
                    }
                }));

            return res;
        }

        /// <summary>
        /// Log starts empty and HasErrors starts false; Add only appends a Cam3D that is not null
        /// to the inherited list.
        /// </summary>
        protected class ImportResult : LinkImportResult
        {
            private string _log;

            private bool _hasErrors;

            public string Log
            {
                get { return _log; }
                set { _log = value; }
            }

            public bool HasErrors
            {
                get { return _hasErrors; }
                set { _hasErrors = value; }
            }

            public ImportResult()
            {
                _log = string.Empty;
                _hasErrors = false;
            }

            public void Add(Cam3D cam3D)
            {
                if (cam3D != null)
                {
                    Cam3D.Add(cam3D);
                }
            }

            /// <summary>
            /// Sets the unit mode inherited from LinkImportResult.
            /// </summary>
            public void SetUnitMode(LinkImportUnitMode unitMode)
            {
                UnitMode = unitMode;
            }
        }

        #region ILinkImport Members

        public bool Restitution
        {
            get { return false; }
        }

        public ILinkImportResult GetResult()
        {
            return importResult;
        }

        #endregion
    }
}
