/*
 * Exports 3D CAM project data for a set of assemblies. Run checks the licence and the 3D engine
 * setting, then picks the assemblies either from project parameters (MEF id and first workstation
 * id) or from a selection id. It hands each assembly to SetAssemblyRow through the export
 * threading manager while reporting percentage progress. SetAssemblyRow keeps only project-type
 * Cam3D data whose first assembly has more than a single part item, resets the per-part
 * dictionaries and runs the stages in order: SearchPartGraphics, PrepareMesh, CreateStructure, the
 * CAM export and an optional STEP file. Options come from the dialog, SetOptions or XML, and start
 * as defaults.
 */
namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Control;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using devDept.Graphics;
    using NormeLin.Plm.Assembly;
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.WorkstationType;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Geometry.Array;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
    using Jalvavel.Graphics;
    using Jalvavel.Graphics.GraphicsData;
    using ElnoRa;
    using ElnoRa.Link;
    using NormeLin.Plm.Cam3D;
    using VelviLor;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;
    using Jalvavel.Processes.Plm.Link;

    /// <summary>Represents the <c>Export</c> class.</summary>
    [LinkObjectInfo(17)]
    public partial class Export : IProjectExport
    {
        #region Members

        private const double _defaultRadiusToSimplify = 20.0;
        private const double _defaultDistanceTollerance = 1.0;
        private const int _defaultAngularTolleranceDegree = 9;

        /// <summary>Field for licence.</summary>
        private FeatureInfo _licence;

        /// <summary>
        /// Flag to manage ReadOnly
        /// </summary>
        private bool _isReadOnly;

        /// <summary>
        /// Export options
        /// </summary>
        private ExportOptions _options;

        /// <summary>
        /// Assembly Row
        /// </summary>
        private Assembly_Row _assRow;

        /// <summary>Graphics data from project.</summary>
        private ProjectPreviewObject _graphics;

        /// <summary>Cam3D to export.</summary>
        private Cam3D _cam3D;

        /// <summary>The CCamExportPart.</summary>
        private CCam _cCamExportPart;

        /// <summary>Part identifier list.</summary>
        private List<int> _partIdBradavan;

        /// <summary>Profile type dictionary.</summary>
        private Dictionary<int, ProfileType> _profileTypeDic;

        /// <summary>Mesh data dictionary.</summary>
        private Dictionary<int, MeshData> _deformedDic;

        /// <summary>Matrix partial part transformation dictionary.</summary>
        private Dictionary<int, Matrix> _transformationMatrixDic;

        /// <summary>Matrix assembly transformation.</summary>
        private Matrix _matRootManchAss;

        /// <summary>Matrix assembly transformation.</summary>
        private Matrix _matAssemblyMan;

        /// <summary>Matrix assembly rotation.</summary>
        private Matrix _matManToPre;

        /// <summary>Design product model.</summary>
        private Design _design;

        /// <summary>Graphics entity (idPart/Feature/Assembly).</summary>
        private Dictionary<int, Entity> _progressiveItemIdDic;

        /// <summary>Feature type dictionary.</summary>
        private Dictionary<int, PartFunctionType> _partFunctionTypeDic;

        /// <summary>Part error type.</summary>
        private Dictionary<int, PartErrorType> _inputErrorDic;

        /// <summary>Part identifier dictionary.</summary>
        private Dictionary<int, int> _partsIdDic;

        /// <summary>Part identifier dictionary.</summary>
        private Dictionary<int, bool> _partStillExists;

        /// <summary>Original corner left point.</summary>
        private devDept.Geometry.Point3D _origCornerLeft;

        /// <summary>Length direction.</summary>
        private devDept.Geometry.Point3D _longSideDir;

        /// <summary>X vector.</summary>
        private devDept.Geometry.Point3D _vecX;

        /// <summary>Y vector.</summary>
        private devDept.Geometry.Point3D _vecY;

        /// <summary>Min box point.</summary>
        private devDept.Geometry.Point3D _minPoint;

        /// <summary>Max box point.</summary>
        private devDept.Geometry.Point3D _maxPoint;

        /// <summary>Part ids array (in order from z level).</summary>
        private List<int> _partInOrderFromZ;

        /// <summary>List of hidden part identifiers.</summary>
        private List<int> _hiddenPartIds;

        /// <summary>List of identifiers of errored parts.</summary>
        private List<int> _erroredPartIds;

        /// <summary>Bounding box array points.</summary>
        private devDept.Geometry.Point3D[] _bBox;

        /// <summary>2d paths list.</summary>
        private List<Path3D> _bradavanPath;

        #endregion Members

        #region Properties

        /// <summary>
        /// Have options
        /// </summary>
        public bool HasOptions => true;

        /// <summary>
        /// Get export name
        /// </summary>
        public string Name => ih.ffq(76854);

        #endregion Properties

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="Export"/> class.</summary>
        public Export()
        {
            // Get info licence
            if (Manager.Initialized)
            {
                // The licence is read only when the manager is initialized. Otherwise _licence
                // stays null, CheckLicense returns false, and both ShowDialogOptions and Run throw
                // ProtectException.
                _licence = Manager.CompleteFeatureInfoList[Features.A003Export];
            }

            // Options start as a default instance, and SetOptions and DeserializeOptions never
            // assign null, so GetOptions, SerializeOptions and the dialog always get an object.
            _options = new ExportOptions();
        }

        #endregion Constructor

        #region Methods

        /// <summary>Shows the dialog options.</summary>
        /// <returns>A DialogResult.</returns>
        public DialogResult ShowDialogOptions()
        {
            // Without a valid licence the dialog is never shown; the caller gets ProtectException
            // instead of a DialogResult.
            if (CheckLicense() == false)
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;
            using FormExportOptionsManager form = new FormExportOptionsManager(_options, _isReadOnly);
            // The form receives the current _options instance and the read-only flag set through
            // SetReadOnly.
            form.Load();
            result = form.ShowDialog();
            return result;
        }

        /// <summary>Sets an options.</summary>
        /// <param name="options">The options.</param>
        /// <exception cref="ArgumentOutOfRangeException">options.</exception>
        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options are kept.
            if (options != null)
            {
                // Any LinkOptions that is not an ExportOptions is rejected, so _options keeps this
                // export's own option type.
                if (options is not ExportOptions opt)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _options = opt;
            }
        }

        /// <summary>Gets the options.</summary>
        /// <returns>The options.</returns>
        public LinkOptions GetOptions() => _options;

        /// <summary>Serializes the options described by xml.</summary>
        /// <returns>A string.</returns>
        public string SerializeOptions() => LinkDllLoader.Serialize(_options);

        /// <summary>Deserialize the options.</summary>
        /// <param name="xml">The XML string.</param>
        public void DeserializeOptions(string xml)
        {
            // The as cast gives null both when deserialization returns nothing and when it returns
            // another type. The next line then falls back to default options.
            _options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            _options ??= new ExportOptions();
        }

        /// <summary>Checks the license.</summary>
        /// <returns>True if it succeeds, false if it fails.</returns>
        public bool CheckLicense() => _licence != null && _licence.IsValid;

        #endregion Methods

        #region IProjectExport

        /// <summary>Workstations.</summary>
        public List<WsType> Workstations => null;

        /// <summary>Gets the create commandline.</summary>
        /// <returns>True if create commandline.</returns>
        public bool CreateCAM => false;

        /// <summary>Gets the is mixed ws type.</summary>
        /// <returns>True if is mixed ws type.</returns>
        public bool IsMixedWSType => false;

        /// <summary>Runs.</summary>
        /// <param name="linkData">Information describing the link.</param>
        /// <param name="exportThreading">The export threading.</param>
        /// <param name="exportFolderPath">File to export.</param>
        /// <param name="parameters">Options for controlling the operation.</param>
        /// <exception cref="ProtectException">Thrown when Protect.</exception>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77051), ih.ffq(76941), "");
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(76976), ih.ffq(76941), exportFolderPath);

            // The licence is checked again here because Run can be called without the options
            // dialog ever being shown.
            if (CheckLicense() == false)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, ih.ffq(77634), ih.ffq(76941), "");
                throw new ProtectException();
            }

            // Export needs the 3D graphics engine. When it is off, nothing is exported and the
            // else branch shows a warning instead.
            if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine == true)
            {
                // A null parameters object ends the run quietly, with no progress report.
                if (parameters == null)
                {
                    return;
                }

                // assemblies stays null unless one of the branches below finds valid ids and a
                // non-empty folder path. A null or empty result skips the export loop entirely.
                Assembly_Table assemblies = null;

                // Export Project
                if (parameters is ProjectExportParameters exProjPar)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77651), ih.ffq(76941), "");
                    // Only the first id in WsIdList is used; further workstation ids are ignored.
                    // Requiring exportThreading here guarantees it is set whenever assemblies gets
                    // filled, which the loop relies on.
                    if (exProjPar.MefId > -1 && exProjPar.WsIdList != null && exProjPar.WsIdList.Count > 0 && exportThreading != null)
                    {
                        var mefId = exProjPar.MefId;
                        var wsId = exProjPar.WsIdList[0];

                        ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77680), ih.ffq(76941), mefId.ToString());
                        ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77678), ih.ffq(76941), wsId.ToString());

                        // An empty folder path or a workstation id below 0 leaves assemblies null,
                        // so nothing is exported for this request.
                        if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1 && wsId > -1)
                        {
                            assemblies = Assembly_Factory.GetAssembliesFromMefAndWs(mefId, wsId);
                        }
                    }
                }

                // Export Landscape
                else if (parameters is DefaultExportParameters exLandParam)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77691), ih.ffq(76941), "");
                    // As in the project branch, the exportThreading check ensures the progress
                    // calls below have a manager to report to.
                    if (exLandParam.SelectionId > -1 && exportThreading != null)
                    {
                        var selectionId = exLandParam.SelectionId;

                        ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77595), ih.ffq(76941), selectionId.ToString());
                        if (string.IsNullOrEmpty(exportFolderPath) == false && selectionId > -1)
                        {
                            // In this branch the selection alone decides the assemblies; no
                            // workstation id is involved.
                            assemblies = Assembly_Factory.GetAssembliesFromSelection(selectionId);
                        }
                    }
                }

                if (assemblies != null && assemblies.Count > 0)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77602), ih.ffq(76941), assemblies.Count.ToString());
                    int progress = 0;
                    int indice = 0;
                    // A first report of 0 is sent before any assembly is handled.
                    exportThreading.ReportProgress(progress);

                    foreach (Assembly_Row assRow in assemblies)
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77624), ih.ffq(76941), assRow.ASS_ID + ih.ffq(77769) + assRow.ASS_NAM);

                        // Progress is the share of finished assemblies. The float casts avoid
                        // integer division, which would stay 0 until the end. With 4 assemblies
                        // this gives 0 before the first one, 1/4*100 = 25 after it, and 4/4*100 =
                        // 100 after the last.
                        progress = (int)(((float)indice / (float)assemblies.Count) * 100.0f);
                        exportThreading.ReportProgress(progress);

                        // The work for each assembly runs through the manager's InvokMethod. It
                        // passes the export folder path, which SetAssemblyRow receives as its file
                        // name parameter.
                        exportThreading.InvokMethod(() =>
                        {
                            // Set assembly row (Assembly_Row)
                            SetAssemblyRow(assRow, exportFolderPath);
                        });

                        // indice is raised after the assembly is handled, so the next report
                        // counts it as finished. The report at the start of the next pass repeats
                        // the same value.
                        indice++;
                        progress = (int)(((float)indice / (float)assemblies.Count) * 100.0f);
                        exportThreading.ReportProgress(progress);
                    }
                }
            }
            else
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, ih.ffq(77775), ih.ffq(76941), "");
                // When the 3D engine is off, the user gets this warning and the run ends without
                // exporting anything or reporting progress.
                ElnoRa.MessageBox.Show(
                    ValvoNia.Base.Traduction.TradWord(ih.ffq(77802)),
                    ih.ffq(77703),
                    SP_Message_Image.Warning,
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>Sets a read only.</summary>
        /// <param name="value">True to value.</param>
        public void SetReadOnly(bool value) => _isReadOnly = value;

        #endregion IProjectExport

        #region Private Methods

        /// <summary>
        /// Sets an assembly row.
        /// </summary>
        /// <param name="assRow">   The assRow.</param>
        /// <param name="exportFileName">Filename of the file.</param>
        private void SetAssemblyRow(Assembly_Row assRow, string exportFileName)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77351), ih.ffq(77508), "");
            // The value checked here is the export folder path handed over by Run. An empty value
            // throws before any field is changed.
            if (string.IsNullOrEmpty(exportFileName))
            {
                throw new ArgumentNullException(ih.ffq(77547));
            }

            if (assRow == null)
            {
                throw new ArgumentNullException(ih.ffq(77560));
            }

            // These fields are overwritten for every assembly that Run hands over, so each call
            // works only on the latest row and its Cam3D.
            _assRow = assRow;
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77443), ih.ffq(77508), "");
            Cam3DAssemblyRowManager cam3DAssemblyRowManager = _assRow.GetManager();
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77475), ih.ffq(77508), "");
            _cam3D = cam3DAssemblyRowManager.Cam3D;

            // Only Cam3D data of project type is exported. A missing Cam3D or any other type is
            // only logged.
            if (_cam3D != null && _cam3D.Type == Cam3DType.Project)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(77499), ih.ffq(77508), "");
                if (cam3DAssemblyRowManager.Graphics != null)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73989), ih.ffq(77508), "");
                    Assembly firstAss = _cam3D.ProjectStructure.Assemblies.GetFirst();
                    if (firstAss != null)
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(74008), ih.ffq(77508), firstAss.GetParts().Count.ToString());
                        ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(74017), ih.ffq(77508), firstAss.GetPartItems().Count.ToString());

                        // The first assembly must hold more than one part, or a single part placed
                        // more than once. For example, one part with one item gives 1 > 1 false
                        // and 1 == 1 && 1 > 1 false, so the assembly is logged and skipped. One
                        // part with three items passes.
                        if (firstAss.GetParts().Count > 1 || (firstAss.GetParts().Count == 1 && firstAss.GetPartItems().Count > 1))
                        {
                            // The direct cast expects project preview graphics. A Graphics object
                            // of another type throws InvalidCastException instead of being
                            // skipped.
                            _graphics = (ProjectPreviewObject)cam3DAssemblyRowManager.Graphics;
                            if (_graphics != null)
                            {
                                // Backup List
                                _partsIdDic = new Dictionary<int, int>();
                                // These per-part dictionaries are recreated for every assembly, so
                                // ids from the previous assembly do not carry over.
                                // SearchPartGraphics adds entries to _deformedDic, _profileTypeDic
                                // and _transformationMatrixDic, so they must exist before it runs.
                                _profileTypeDic = new Dictionary<int, ProfileType>();
                                _deformedDic = new Dictionary<int, MeshData>();
                                _transformationMatrixDic = new Dictionary<int, Matrix>();
                                _partStillExists = new Dictionary<int, bool>();

                                // Each stage runs only if the stage before it reported success.
                                // The files are written only after the part graphics are
                                // collected, the meshes are prepared and CreateStructure succeeds.
                                if (SearchPartGraphics(_graphics))
                                {
                                    if (PrepareMesh())
                                    {
                                        if (CreateStructure())
                                        {
                                            // The CAM output is written first. The STEP file is an
                                            // extra, written from the same folder path argument
                                            // and only when WriteStepFile is set.
                                            ExportCam3D(exportFileName);
                                            if (_options.WriteStepFile == true)
                                            {
                                                ExportStp(exportFileName);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(74030), ih.ffq(77508), "");
                        }
                    }
                    else
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(74181), ih.ffq(77508), "");
                    }
                }
                else
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(74212), ih.ffq(77508), "");
                }
            }
            else
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(74236), ih.ffq(77508), "");
            }
        }

        /// <summary>Searches for the part graphics.</summary>
        /// <param name="proGraph">Graphics data from project.</param>
        /// <returns>True if part graphics were found.</returns>
        private bool SearchPartGraphics(ProjectPreviewObject proGraph)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73815), ih.ffq(73836), "");
            // A null graphics object throws here. SetAssemblyRow only calls this method after its
            // own checks have passed.
            if (proGraph == null)
            {
                throw new ArgumentNullException(ih.ffq(73747));
            }

            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73752), ih.ffq(73836), proGraph.Entities.Count.ToString());
            if (proGraph.Entities != null && proGraph.Entities.Count > 0)
            {
                // Get part ids in graphics
                Dictionary<int, PartGraphics> allGraphics = proGraph.GetPartItems(-1);
                ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73764), ih.ffq(73836), allGraphics.Count.ToString());
                if (allGraphics != null && allGraphics.Count > 0)
                {
                    // The id list is recreated in this method, not in SetAssemblyRow, so it holds
                    // only the parts of the current graphics. The Contains check keeps each id
                    // once.
                    _partIdBradavan = new List<int>();
                    foreach (var itemP in allGraphics.Keys)
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73782), ih.ffq(73836), itemP.ToString());
                        if (!_partIdBradavan.Contains(itemP))
                        {
                            _partIdBradavan.Add(itemP);
                        }

                        PartGraphics partGraphics = allGraphics[itemP];

                        // Keys of allGraphics are unique and the dictionary was recreated for this
                        // assembly, so each part id gets one entry, starting with its deformed
                        // mesh.
                        if (!_deformedDic.ContainsKey(itemP))
                        {
                            _deformedDic.Add(itemP, partGraphics.DeformedMesh);
                        }

                        // Aggiunto il caso per i beam che non hanno da Visualizer la deformata
                        if (_deformedDic[itemP] == null)
                        {
                            // After this fallback, _deformedDic holds the deformed mesh, else the
                            // plain mesh, or null when the part has neither.
                            _deformedDic[itemP] = partGraphics.Mesh;
                        }

                        // A part with neither mesh stays in _partIdBradavan but gets no profile type
                        // and no transformation matrix. Code that reads those dictionaries by part
                        // id must allow for the missing entries.
                        if (_deformedDic[itemP] != null)
                        {
                            if (!_profileTypeDic.ContainsKey(itemP))
                            {
                                // The profile type comes from the part's own graphics item and is
                                // stored only for parts that have some mesh.
                                _profileTypeDic.Add(itemP, partGraphics.GetProfileType());
                            }

                            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73921), ih.ffq(73836), _profileTypeDic[itemP].ToString());

                            // The transformation is looked up on the project graphics by part id,
                            // not on the part graphics item.
                            Matrix matrixTransformation = proGraph.GetPartTransformation(itemP);
                            if (!_transformationMatrixDic.ContainsKey(itemP))
                            {
                                _transformationMatrixDic.Add(itemP, matrixTransformation);
                            }

                            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73935), ih.ffq(73836), matrixTransformation.ToString());
                        }
                        else
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73947), ih.ffq(73836), "");
                        }
                    }

                    // True is returned once the graphics list any part items, even if none of them
                    // had a mesh.
                    return true;
                }
            }
            else
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Information, ih.ffq(73974), ih.ffq(73836), "");
            }

            // False comes only from missing entities or an empty part item result. SetAssemblyRow
            // then stops before PrepareMesh and writes no files.
            return false;
        }
        #endregion Private Methods
    }
}
