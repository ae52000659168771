/*
 * Exports assemblies to the Garvefen XML format. For each assembly it writes header values taken
 * from the main part and the row, one DSTV piece per part item with its frame, and one seam per
 * exported weld side. Each seam's contour points refer to the planar faces they touch. Run picks
 * an assembly table from the export parameters, calls Work once per row, logs any text Work
 * returns and reports progress. Work refills the instance dictionaries (parts by graphics key,
 * part solids, cached faces) before the weld pass, because GetFaceRefsFromWeldPoint and
 * CreateFacesPart3Ds read them. Unless Options.File is set, the project is PUT to Options.Url
 * through UpdateProject; file output goes either to the export folder or to a
 * project/drawing/assembly folder tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using devDept.Eyeshot.Entities;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using NormeLin.Plm.Assembly;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Plm.Garvefen
{
    // Inside the namespace: 116's own Jalvavel.Interfaces.Plm.Cam3D/Dstv namespaces hide the types (as in Tekla's and Velsato's links).
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    using Dstv = ValvoNia.Cad.Dstv.Dstv;
    using Math = System.Math;
    using Directory = System.IO.Directory;
    using LocalSettings = ValvoNia.Cad.LocalSettings;
    using EntityType = Jalvavel.Graphics.EntityType;
    using DeformationState = Jalvavel.Graphics.DeformationState;
    using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;

    /// <summary>
    /// The attribute ties this export to the Garvefen entry of Common.LinkObjectInfoId; together
    /// with Name and HasOptions it is what the link loader sees of this class.
    /// </summary>
    [LinkObjectInfo((int)Common.LinkObjectInfoId.Garvefen)]
    public class Export : IProjectExport
    {
        #region Variables

        /// <summary>
        /// License feature, looked up once in the constructor. It stays null when Manager is not
        /// initialized, so CheckLicense then returns false and both Run and ShowDialogOptions throw
        /// ProtectException.
        /// </summary>
        private FeatureInfo featureWeldingExport;
        /// <summary>
        /// Set only through SetReadOnly and only handed to the options form when ShowDialogOptions
        /// opens it.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Current export options. This is never null: the constructor creates defaults, SetOptions
        /// ignores null and rejects other types, and DeserializeOptions falls back to defaults.
        /// Web, File, Url and Precision drive Work, the upload and the face matching.
        /// </summary>
        private ExportOptions Options;

        /// <summary>
        /// Graphics item key → Part, rebuilt by every Work call from the preview's part graphics.
        /// GetFaceRefsFromWeldPoint finds parts and item keys here, so this must be filled before
        /// the weld pass starts.
        /// </summary>
        private Dictionary<int, Part> partsCamIdDictionary;
        /// <summary>
        /// Part graphics of the current assembly preview. It uses the same keys as
        /// partsCamIdDictionary, but also holds entries that are not parts or have a negative Id,
        /// which Work skips.
        /// </summary>
        private Dictionary<int, PartGraphics> itemsGraphicsCamIdDictionary;
        /// <summary>
        /// Part.Id → solid built by GetPartSolid3D. A part whose solid came back null has no entry
        /// here, and CreateFacesPart3Ds then fails on its indexer for that part.
        /// </summary>
        private Dictionary<int, Solid> partsIdSolidDictionary;
        /// <summary>
        /// Part.Id → faces of that part's solid, filled lazily by CreateFacesPart3Ds the first time
        /// a weld point needs that part. A face's index in this list is written as its FaceId in
        /// the XML.
        /// </summary>
        private Dictionary<int, List<Face3D>> targetFaces;
        /// <summary>
        /// Part.Id → edges shared by two faces, each stored as (face index, edge index in that
        /// face's outline, other face index, edge index in the matching loop of the other face).
        /// </summary>
        private Dictionary<int, List<Tuple<int, int, int, int>>> partsIntersect;

        /// <summary>
        /// Preview of the assembly being exported; Work reads the part graphics from it and keeps
        /// it until the next row replaces it.
        /// </summary>
        private ProjectPreviewObject previewObject;

        public bool HasOptions => true;
        public string Name => "Garvefen";

        #endregion

        #region Constructor

        /// <summary>
        /// The feature lookup needs an initialized Manager; otherwise the instance is built without
        /// a license feature and cannot run.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
            {
                featureWeldingExport = Manager.CompleteFeatureInfoList[Features.WeldingExport];
            }

            // Defaults exist from the start, so GetOptions and SerializeOptions have a value even
            // before any options are set or loaded.
            Options = new ExportOptions();
        }

        #endregion

        #region ILinkExportWithOptions

        /// <summary>
        /// Requires a valid license before anything is shown. The form receives the current Options
        /// object and the readOnly flag, and the using block disposes it once ShowDialog returns.
        /// The dialog result is passed back unchanged, and None stays only if ShowDialog itself
        /// returns it.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
               throw new ProtectException();
            }

            DialogResult r = DialogResult.None;
            using (var frm = new FormExportOptionsManager(Options, readOnly))
            {
                frm.Load();
                r = frm.ShowDialog();
            }

            return r;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options. Any other object that is not an
            // ExportOptions throws ArgumentOutOfRangeException, so Options never holds a foreign
            // options type.
            if (options != null)
            {
                ExportOptions o = options as ExportOptions;
                if (o == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                Options = o;
            }
        }


        public LinkOptions GetOptions()
        {
            return Options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(Options);
        }

        /// <summary>
        /// The as cast yields null when the XML does not describe an ExportOptions; defaults then
        /// replace it instead of leaving Options null.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            Options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (Options == null)
            {
                Options = new ExportOptions();
            }
        }
        #endregion

        #region SOLVEVANApiLink

        /// <summary>
        /// True only when the welding-export feature was found at construction and reports IsValid;
        /// Run and ShowDialogOptions both depend on it.
        /// </summary>
        public bool CheckLicense()
        {
            return featureWeldingExport != null && featureWeldingExport.IsValid;
        }

        #endregion

        #region ILinkExport

        /// <summary>
        /// The export is offered for the s14Conception workstation type only.
        /// </summary>
        public List<WsType> Workstations => new List<WsType> { WsType.s14Conception };

        public bool CreateCAM => false;

        public bool IsMixedWSType => false;

        /// <summary>
        /// Starts true and is set to false only in Work, when the service gave no response. After
        /// that, every Work call on this instance that gets past its early exits without
        /// Options.File returns the translated incompatibility message.
        /// </summary>
        private bool mToCreateAll = true;

        /// <summary>
        /// Requires the license, which throws otherwise, and the 3D engine; without the engine a
        /// warning box is shown and nothing is exported. A null parameters object, a null
        /// exportThreading or an empty folder path leaves table null, and the method returns
        /// without logging or reporting progress.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            if (LocalSettings.GraphicOptions.Activate3DEngine)
            {
                if (parameters != null)
                {
                    int mefModelUnid = -1;
                    NormeLin.Plm.Assembly.Assembly_Table table = null;
                    // Project parameters: assemblies of model MefId on the first workstation of
                    // WsIdList. Any later workstation ids in the list are ignored.
                    if (parameters is ProjectExportParameters)
                    {
                        ProjectExportParameters p = (ProjectExportParameters)parameters;
                        if (p.MefId > -1 && p.WsIdList != null && p.WsIdList.Count > 0 && exportThreading != null)
                        {
                            mefModelUnid = p.MefId;
                            int wsId = p.WsIdList[0];

                            if (!string.IsNullOrEmpty(exportFolderPath) && (mefModelUnid > -1 && wsId > -1))
                            {
                                table = Assembly_Factory.GetAssembliesFromMefAndWs(mefModelUnid, wsId);
                            }
                        }
                    }
                    else if (parameters is DefaultExportParameters)
                    {
                        // Selection parameters: the assemblies of selection SelectionId; a
                        // negative id leaves table null.
                        DefaultExportParameters p = (DefaultExportParameters)parameters;
                        if (p.SelectionId > -1 && exportThreading != null)
                        {
                            int id = p.SelectionId;
                            if (!string.IsNullOrEmpty(exportFolderPath) && id > -1)
                            {
                                table = Assembly_Factory.GetAssembliesFromSelection(id);
                            }
                        }
                    }
                    else if (parameters is AssemblyExportParameters)
                    {
                        // Assembly parameters already carry their table, which is used as given
                        // once exportThreading and the folder path are present.
                        AssemblyExportParameters p = (AssemblyExportParameters)parameters;
                        if (exportThreading != null)
                        {
                            if (!string.IsNullOrEmpty(exportFolderPath))
                            {
                                table = p.AssTable;
                            }
                        }
                    }

                    // An empty or missing table ends the run without any progress report.
                    if (table != null && table.Count > 0)
                    {
                        exportThreading.ReportProgress(0);

                        int num = 0;
                        int num2 = 0;
                        
                        string messages = null;
                        
                        // Each row is exported on its own. Work returns null or an empty string
                        // when there is nothing to log, and otherwise text that is logged under
                        // row.COM_NAM and row.ASS_NAM, framed by blank lines and a separator.
                        foreach (Assembly_Row row in table)
                        {
                            messages = Work(row, exportFolderPath);
                            if (!string.IsNullOrEmpty(messages))
                            {
                                if (num != 0)
                                {
                                    exportThreading.AddLogMessage("");
                                    exportThreading.AddLogMessage("Log export Garvefen:");
                                }

                                exportThreading.AddLogMessage(row.COM_NAM.ToString().Trim() + " Projet " + row.ASS_NAM.ToString().Trim() + " :");
                                exportThreading.AddLogMessage("");
                                // The message text is passed to the log as an ApplicationException
                                // whose message is the text Work returned.
                                exportThreading.AddLogMessage(new System.ApplicationException(messages));
                                
                                exportThreading.AddLogMessage("");
                                exportThreading.AddLogMessage("----------------------------------------------------");
                            }

                            num++;

                            // Percentage of rows done, truncated to an int. With 3 rows the first
                            // gives 1/3 × 100 = 33.3 → 33, the second 66 and the last 100.
                            num2 = ((int)((float)num / (float)table.Count * 100f));
                            // Update the progress bar
                            exportThreading.ReportProgress(num2);
                        }
                    }
                }
            }
            else
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord("This export require activation of 'Display of 3D parts'. Please restart Propsteel."), "Activate 3D", SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Exports one row. It returns null when the model is not a project, has no graphics, has
        /// no assembly, or when the main part does not have exactly one part item. Otherwise it
        /// returns the service's error text, an empty string, the incompatibility message, or null
        /// in file mode.
        /// </summary>
        private string Work(Assembly_Row row, string exportFolderPath)
        {
            // Both checks throw ArgumentNullException. Run never passes an empty path, since it
            // builds no table without one.
            if (string.IsNullOrEmpty(exportFolderPath))
            {
                throw new System.ArgumentNullException("Export folder path argument is required!\r\nThis link is not compatible with Job(s) export! Use 'Export assembly'...");
            }

            if (row == null)
            {
                throw new System.ArgumentNullException("Row assembly is null!");
            }

            NormeLin.Plm.Cam3D.Cam3DAssemblyRowManager assemblyManager = row.GetManager();
            Cam3D cam3D = assemblyManager.Cam3D;
            // Graphics are refreshed before the Graphics check below and before the preview is
            // read.
            assemblyManager.UpdateGraphics(false);
            if (cam3D != null && cam3D.Type == Cam3DType.Project /* PropsteelProject in another version: the project model that this tree's Velsato and Telsazo exports test for */)
            {
                if (assemblyManager.Graphics != null)
                {
                    string projectName = string.Empty;
                    string pieceName = string.Empty;
                    string assemblyName = string.Empty;

                    // Only the first assembly of the project structure is exported. Its project
                    // and first drawing name the output folders.
                    var assembly = cam3D.ProjectStructure.Assemblies.GetFirst();
                    if (assembly != null)
                    {
                        assemblyName = assembly.Name;
                        projectName = assembly.GetProject().Name;
                        pieceName = assembly.GetDrawings().First().Name;
                        var mainPart = assembly.GetMainPart();
                        if (mainPart != null)
                        {
                            var mainPartItems = mainPart.PartItems;
                            // The main part must have exactly one part item: its first item is the
                            // reference for every piece frame and weld path transformed below.
                            if (!(mainPartItems == null || (mainPartItems.Count != 1)))
                            {

                                // The locals point into project's Sequence/Load/Batch/Nest/Beam
                                // chain, so what is set through them ends up in project, which is
                                // what gets serialized and sent.
                                Garvefen.Xml.Project project = new Garvefen.Xml.Project();
                                Garvefen.Xml.Sequence sequence = project.Sequence;
                                Garvefen.Xml.Load load = project.Sequence.Load;
                                Garvefen.Xml.Batch batch = project.Sequence.Load.Batch;
                                Garvefen.Xml.Nest nest = project.Sequence.Load.Batch.Nest;
                                Garvefen.Xml.Beam beam = project.Sequence.Load.Batch.Nest.Beam;

                                string projectPath = string.Empty;
                                string piecePath = string.Empty;
                                string assemblyPath = string.Empty;

                                // Web: the element names are fixed and no folders are created, so
                                // assemblyPath stays empty and no .nc1 file is written later.
                                if (Options.Web)
                                {
                                    // Project name
                                    project.Name = assembly.GetProject().Name;
                                    // 'seq1'
                                    sequence.Name = "seq1";
                                    // 'LOAD_1'
                                    load.Name = "LOAD_1";
                                    // 'BATCH_1'
                                    batch.Name = "BATCH_1";
                                    // 'Nest_1'
                                    nest.Name = "Nest_1";
                                    // 'Part_1'
                                    beam.Name = "Part_1";
                                }
                                else
                                {
                                    // File: the folder tree <export>/<project>/<first
                                    // drawing>/<assembly>, each level created when it is missing.
                                    // For example, project P1, drawing D1 and assembly A1 give
                                    // <export>\P1\D1\A1. The names are combined as they are,
                                    // without replacing characters.
                                    projectPath = Path.Combine(exportFolderPath, projectName);
                                    if (!Directory.Exists(projectPath))
                                    {
                                        Directory.CreateDirectory(projectPath);
                                    }

                                    piecePath = Path.Combine(projectPath, pieceName);
                                    if (!Directory.Exists(piecePath))
                                    {
                                        Directory.CreateDirectory(piecePath);
                                    }

                                    assemblyPath = Path.Combine(piecePath, assemblyName);
                                    if (!Directory.Exists(assemblyPath))
                                    {
                                        Directory.CreateDirectory(assemblyPath);
                                    }
                                }

                                // The head names the beam after the assembly and uses the project
                                // name as its job number.
                                beam.Head.Name = assembly.Name;

                                beam.Head.JobNr = assembly.GetProject().Name;

                                beam.Head.HeadValues.Add(new Xml.KeyStringValue()
                                {
                                    Name = "Name",
                                    Value = assembly.Description
                                });

                                // Profile and Material come from the main part; Name carries the
                                // assembly description.
                                beam.Head.HeadValues.Add(new Xml.KeyStringValue()
                                {
                                    Name = "Profile",
                                    Value = mainPart.GetProfile().Name
                                });

                                beam.Head.HeadValues.Add(new Xml.KeyStringValue()
                                {
                                    Name = "Material",
                                    Value = mainPart.GetMaterial().Name
                                });

                                // JobDescr is always the fixed string "1", whatever the assembly.
                                beam.Head.HeadValues.Add(new Xml.KeyIntValue()
                                {
                                    Name = "JobDescr",
                                    Value = "1",
                                });

                                // Row dimensions are formatted in the current culture with one to
                                // three decimals: 1234.5 → "1234.5", 12 → "12.0", 3.14159 →
                                // "3.142". Height is read from ASS_WDT and Offset is always "0".
                                beam.Head.HeadValues.Add(new Xml.KeyDoubleValue() { Name = "Length", Value = row.ASS_LEN.ToDouble(0).ToString("0.0##") });
                                beam.Head.HeadValues.Add(new Xml.KeyDoubleValue() { Name = "Height", Value = row.ASS_WDT.ToDouble(0).ToString("0.0##") });
                                beam.Head.HeadValues.Add(new Xml.KeyDoubleValue() { Name = "Depth", Value = row.ASS_DEPTH.ToDouble(0).ToString("0.0##") });
                                beam.Head.HeadValues.Add(new Xml.KeyDoubleValue() { Name = "Offset", Value = "0" });

                                // These collections are replaced for every row, so nothing from a
                                // previous assembly reaches this row's weld pass.
                                partsCamIdDictionary = new Dictionary<int, Part>();
                                // Part.Id → (part item Id → Guid written as the piece Id). The
                                // weld pass uses it to find both welded pieces and the piece Id of
                                // each face reference.
                                Dictionary<int, Dictionary<int, Guid>> uniquePartIdsDictionary = new Dictionary<int, Dictionary<int, Guid>>();
                                // Counts seams over all welds and both sides of the assembly,
                                // giving the Seam_n names.
                                int numSeam = 0;

                                previewObject = assembly.GetGraphics(false, null);
                                itemsGraphicsCamIdDictionary = previewObject.GetPartItems(-1);
                                partsIdSolidDictionary = new Dictionary<int, Solid>();
                                targetFaces = new Dictionary<int, List<Face3D>>();
                                partsIntersect = new Dictionary<int, List<Tuple<int, int, int, int>>>();

                                var item = itemsGraphicsCamIdDictionary.Keys.GetEnumerator();
                                while (item.MoveNext())
                                {
                                    int k = item.Current;
                                    PartGraphics p = itemsGraphicsCamIdDictionary[k];
                                    // Only part graphics with a non-negative Id are kept. The
                                    // solid is built once per Part.Id, even when several graphics
                                    // items share a part.
                                    if (p != null && p.Type == EntityType.Part && p.Id > -1)
                                    {
                                        if (!partsCamIdDictionary.ContainsKey(k))
                                        {
                                            // Part to which this graphics item belongs
                                            partsCamIdDictionary.Add(k, assembly.ItemCam3D.ProjectStructure.Parts.GetItemById(p.Id));
                                        }

                                        // 3D solid of the part
                                        if (!partsIdSolidDictionary.ContainsKey(p.Id))
                                        {
                                            // GetPartSolid3D logs and returns null on failure, in
                                            // which case the part gets no solid entry and its
                                            // faces cannot be built later.
                                            Solid s = GetPartSolid3D(p);
                                            if (s != null)
                                            {
                                                partsIdSolidDictionary.Add(p.Id, s);
                                            }
                                        }
                                    }
                                }
                                var partKeys = partsCamIdDictionary.Keys.GetEnumerator();
                                while (partKeys.MoveNext())
                                {
                                    int k = partKeys.Current;
                                    Part part = partsCamIdDictionary[k];

                                    // For each part item of the part: its id and the guid that identifies it in the XML
                                    Dictionary<int, Guid> list = null;

                                    // Each part is converted to DSTV once. The first time it is
                                    // seen, every item of that part in this assembly gets its
                                    // guid, so later graphics keys of the same part add nothing.
                                    if (!uniquePartIdsDictionary.ContainsKey(part.Id))
                                    {
                                        list = new Dictionary<int, Guid>();
                                        uniquePartIdsDictionary.Add(part.Id, list);

                                        DstvExportOptions dstvOptions = new DstvExportOptions();
                                        // File mode sets header row 3 to GeometryAndScribing and
                                        // disables the scribing toolings before conversion; web
                                        // mode keeps the DSTV defaults.
                                        if (Options.File)
                                        {
                                            dstvOptions.Header.Row3 = DstvHeaderStructure.GeometryAndScribing;
                                            dstvOptions.Toolings.Scribings.Enabled = false;
                                        }

                                        Dstv ds = DstvConverter.ToDstv(part, dstvOptions);
                                        foreach (PartItem pi in part.PartItems)
                                        {
                                            // Only items placed in this assembly become pieces.
                                            // Items of the same part elsewhere get no guid, so any
                                            // weld on them is skipped later.
                                            if (pi.GetPartAssembly().AssemblyId == assembly.Id)
                                            {
                                                // Without DSTV data the item gets no guid either,
                                                // which also excludes its welds from the seams.
                                                if (ds != null)
                                                {
                                                    // Creates the id that will represent the piece
                                                    Guid pieceKey = Guid.NewGuid();
                                                    // The guid is written in braces below, as
                                                    // {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}; the
                                                    // doubled braces in the format are literal braces
                                                    // around the placeholder.
                                                    list.Add(pi.Id, pieceKey);

                                                    // The assembly's main part is the LeadingPart; every
                                                    // other part is an AttachedPart.
                                                    Xml.Part asPart = new Xml.Part()
                                                    {
                                                        Name = part.Name,
                                                        Id = string.Format("{{{0}}}", pieceKey),
                                                        Type = assembly.MainPartId == part.Id ? Xml.PartType.LeadingPart : Xml.PartType.AttachedPart /* Profile/PC in another version: the main part leads */,
                                                    };

                                                    // Default frame: origin (0,0,0), X axis (1,0,0) and
                                                    // Y axis (0,1,0). It is kept when no transformation
                                                    // can be computed.
                                                    asPart.Frame = new Xml.Frame()
                                                    {
                                                        Base = new Xml.Point()
                                                        {
                                                            X = "0",
                                                            Y = "0",
                                                            Z = "0",
                                                        },
                                                        Rx = new Xml.Point()
                                                        {
                                                            X = "1",
                                                            Y = "0",
                                                            Z = "0",
                                                        },
                                                        Ry = new Xml.Point()
                                                        {
                                                            X = "0",
                                                            Y = "1",
                                                            Z = "0",
                                                        },
                                                    };

                                                    // Non-localized frame of the item, expressed against
                                                    // the main part's first item; GetTransformation
                                                    // returns null when either matrix is missing.
                                                    CoordinateSystem3D tran = GetTransformation(pi, assembly, false);
                                                    if (tran != null)
                                                    {
                                                        asPart.Frame.Base = new Xml.Point(tran.Origin);
                                                        asPart.Frame.Rx = new Xml.Point((Point3D)tran.AxisX);
                                                        asPart.Frame.Ry = new Xml.Point((Point3D)tran.AxisY);
                                                    }

                                                    // Web mode embeds the DSTV text in the piece.
                                                    // Otherwise the .nc1 file is written into the
                                                    // assembly folder, but only when that folder exists.
                                                    if (Options.Web)
                                                    {
                                                        // The NC data of the piece is embedded in the XML
                                                        asPart.NcData = ds.ToDstvString();

                                                    }
                                                    else if (!string.IsNullOrEmpty(assemblyPath))
                                                    {
                                                        if(Directory.Exists(assemblyPath))
                                                        {
                                                            ds.WriteToPartFile(assemblyPath);
                                                        }
                                                    }

                                                    // The reference of the piece
                                                    asPart.Reference.DataType = ".dstv";
                                                    // The reference names the .nc1 file in both modes,
                                                    // including web mode where no such file is written.
                                                    asPart.Reference.FileName = part.Name + ".nc1";

                                                    // The piece is stored in its assembly
                                                    beam.Assembly.Add(asPart);
                                                }
                                            }
                                        }
                                    }
                                }


                                #region Weld

                                var welds = assembly.GetWelds();
                                if (!(welds == null || welds.Count <= 0))
                                {
                                    foreach (var weld in assembly.GetWelds())
                                    {
                                        // Both welded part items must be known
                                        if (!uniquePartIdsDictionary.ContainsKey(weld.MainPartId)
                                            || !uniquePartIdsDictionary[weld.MainPartId].ContainsKey(weld.MainPartItemId)
                                            || !uniquePartIdsDictionary.ContainsKey(weld.SecondaryPartId)
                                            || !uniquePartIdsDictionary[weld.SecondaryPartId].ContainsKey(weld.SecondaryPartItemId))
                                        {
                                            // For example, a weld whose secondary item lies
                                            // outside this assembly, or whose part had no DSTV
                                            // data, has no guid on that side and is left out.
                                            continue;
                                        }

                                        bool valid = true;
                                        // Welds for which IsWeldOnPart is true are not exported,
                                        // nor are those failing the part and item checks below.
                                        if (weld.IsWeldOnPart())
                                        {
                                            valid = false;
                                        }

                                        if (weld.GetMainPart() == null || (weld.GetMainPartItem() == null && weld.GetSecondaryPart() == null) || weld.GetSecondaryPartItem() == null)
                                        {
                                            valid = false;
                                        }

                                        if (!valid)
                                        {
                                            continue;
                                        }

                                        // Both lookups succeed here, because the guard above
                                        // checked both keys at both levels.
                                        Guid mainPieceGuid = uniquePartIdsDictionary[weld.MainPartId][weld.MainPartItemId];
                                        Guid secondaryPieceGuid = uniquePartIdsDictionary[weld.SecondaryPartId][weld.SecondaryPartItemId];

                                        var mainPartName = assembly.GetParts().Where(p => p.Id == weld.MainPartId).FirstOrDefault().Name;
                                        var secondaryPartName = assembly.GetParts().Where(p => p.Id == weld.SecondaryPartId).FirstOrDefault().Name;

                                        // Above side: a seam is created only when the line type is
                                        // not None and the above path has curves. The path is
                                        // first moved into the main part's local system by
                                        // CreatePath3D.
                                        if (weld.AboveLine != null)
                                        {
                                            if (weld.AboveLine.Type != AssemblyWeldType.None)
                                            {
                                                Path3D p = weld.AbovePath;
                                                if (p != null && p.Curves != null && p.Curves.Count > 0)
                                                {
                                                    Path3D path = CreatePath3D(weld, weld.AbovePath);

                                                    // For example, a first weld with both sides gives
                                                    // Seam_1 and Seam_2, and the next weld's first side
                                                    // gives Seam_3.
                                                    numSeam++;
                                                    // A is the weld size with two decimals (5 → "5.00").
                                                    // Id is the weld's first guid, or empty when the
                                                    // weld has none.
                                                    var seam = new Xml.Seam()
                                                    {
                                                        Name = string.Format("Seam_{0}", numSeam),
                                                        SeamType = GetWiscoSeamType(weld.AboveLine.Type),
                                                        A = string.Format("{0:0.00}", weld.AboveLine.Size),
                                                        Id = weld.Guids != null && weld.Guids.Count > 0 ? weld.Guids[0] : string.Empty,
                                                    };

                                                    // When the below side will also become a seam, the
                                                    // suffix tells the two apart: guid G gives G_1 here
                                                    // and G_2 for the below seam. With one side only,
                                                    // the Id stays G.
                                                    if (weld.BelowLine != null)
                                                    {
                                                        if (weld.BelowLine.Type != AssemblyWeldType.None)
                                                        {
                                                            Path3D pb = weld.BelowPath;
                                                            if (pb != null && pb.Curves != null && pb.Curves.Count > 0)
                                                            {
                                                                if (!string.IsNullOrEmpty(seam.Id))
                                                                {
                                                                    seam.Id += "_1";
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The first curve adds its start point and every
                                                    // curve adds its end point, so a path of 2 curves
                                                    // gives up to 3 contour points. A point whose face
                                                    // lookup returns null or an empty list is left out.
                                                    for (int i = 0; i < path.Curves.Count; i++)
                                                    {
                                                        var curve = path.Curves[i];

                                                        if (i == 0)
                                                        {
                                                            // Faces for the starting point
                                                            List<WeldedFace> faceRefs = GetFaceRefsFromWeldPoint(weld, curve, true);

                                                            if (faceRefs != null && faceRefs.Count > 0)
                                                            {
                                                                // Coordinates get at most one decimal: 12.34 →
                                                                // "12.3", 5 → "5".
                                                                Xml.ContourPoint contour = new Xml.ContourPoint()
                                                                {
                                                                    X = string.Format("{0:0.#}", curve.StartPoint.X),
                                                                    Y = string.Format("{0:0.#}", curve.StartPoint.Y),
                                                                    Z = string.Format("{0:0.#}", curve.StartPoint.Z),
                                                                };

                                                                foreach (var faceRef in faceRefs)
                                                                {
                                                                    // Each reference carries the piece guid and the face
                                                                    // index in braces (face 3 → "{3}"), plus the face
                                                                    // normal with one or two decimals (0.7071 → "0.71",
                                                                    // 1 → "1.0").
                                                                    contour.FaceRefs.Add(new Xml.FaceRef()
                                                                    {
                                                                        PartName = faceRef.PartName ?? "",
                                                                        PartId = string.Format("{{{0}}}", uniquePartIdsDictionary[faceRef.PartId][faceRef.PartItemId]),
                                                                        FaceId = string.Format("{{{0}}}", faceRef.FaceId),
                                                                        X = faceRef.Normal.X.ToString("0.0#") ?? "",
                                                                        Y = faceRef.Normal.Y.ToString("0.0#") ?? "",
                                                                        Z = faceRef.Normal.Z.ToString("0.0#") ?? ""
                                                                    });
                                                                }

                                                                seam.Contour.Add(contour);
                                                            }
                                                        }

                                                        // Faces for the end point
                                                        List<WeldedFace> faceRefsPoints = GetFaceRefsFromWeldPoint(weld, curve, false);

                                                        if (faceRefsPoints != null && faceRefsPoints.Count > 0)
                                                        {
                                                            Xml.ContourPoint contour = new Xml.ContourPoint()
                                                            {
                                                                X = string.Format("{0:0.#}", curve.EndPoint.X),
                                                                Y = string.Format("{0:0.#}", curve.EndPoint.Y),
                                                                Z = string.Format("{0:0.#}", curve.EndPoint.Z)
                                                            };

                                                            foreach (var faceRef in faceRefsPoints)
                                                            {
                                                                contour.FaceRefs.Add(new Xml.FaceRef()
                                                                {
                                                                    PartName = faceRef.PartName ?? "",
                                                                    PartId = string.Format("{{{0}}}", uniquePartIdsDictionary[faceRef.PartId][faceRef.PartItemId]),
                                                                    FaceId = string.Format("{{{0}}}", faceRef.FaceId),
                                                                    X = faceRef.Normal.X.ToString("0.0#") ?? "",
                                                                    Y = faceRef.Normal.Y.ToString("0.0#") ?? "",
                                                                    Z = faceRef.Normal.Z.ToString("0.0#") ?? ""
                                                                });
                                                            }
                                                            seam.Contour.Add(contour);
                                                        }
                                                    }
                                                    // The seam is added even when no contour point was
                                                    // found for it.
                                                    beam.Process.Welding.Add(seam);
                                                }
                                            }
                                        }
                                        // The below side follows the same steps with BelowLine and
                                        // BelowPath, and is checked independently of whether an
                                        // above seam was made.
                                        if (weld.BelowLine != null)
                                        {
                                            if (weld.BelowLine.Type != AssemblyWeldType.None)
                                            {
                                                Path3D p = weld.BelowPath;
                                                if (p != null && p.Curves != null && p.Curves.Count > 0)
                                                {
                                                    Path3D path = CreatePath3D(weld, weld.BelowPath);

                                                    numSeam++;
                                                    // The seam number continues from the above seam of
                                                    // the same weld when that one exists.
                                                    var seam = new Xml.Seam()
                                                    {
                                                        Name = string.Format("Seam_{0}", numSeam),
                                                        SeamType = GetWiscoSeamType(weld.BelowLine.Type),
                                                        A = string.Format("{0:0.00}", weld.BelowLine.Size),
                                                        Id = weld.Guids != null && weld.Guids.Count > 0 ? weld.Guids[0] : string.Empty,
                                                    };

                                                    // The _2 suffix is added only when the above side
                                                    // also qualifies as a seam.
                                                    if (weld.AboveLine != null)
                                                    {
                                                        if (weld.AboveLine.Type != AssemblyWeldType.None)
                                                        {
                                                            Path3D pa = weld.AbovePath;
                                                            if (pa != null && pa.Curves != null && pa.Curves.Count > 0)
                                                            {
                                                                if (!string.IsNullOrEmpty(seam.Id))
                                                                {
                                                                    seam.Id += "_2";
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Same contour rule as the above seam: the start of
                                                    // the first curve, then the end of every curve.
                                                    for (int i = 0; i < path.Curves.Count; i++)
                                                    {
                                                        var curve = path.Curves[i];

                                                        if (i == 0)
                                                        {
                                                            // Faces for the starting point
                                                            List<WeldedFace> faceRefs = GetFaceRefsFromWeldPoint(weld, curve, true);

                                                            if (faceRefs != null && faceRefs.Count > 0)
                                                            {
                                                                Xml.ContourPoint contour = new Xml.ContourPoint()
                                                                {
                                                                    X = string.Format("{0:0.#}", curve.StartPoint.X),
                                                                    Y = string.Format("{0:0.#}", curve.StartPoint.Y),
                                                                    Z = string.Format("{0:0.#}", curve.StartPoint.Z),
                                                                };

                                                                foreach (var faceRef in faceRefs)
                                                                {
                                                                    contour.FaceRefs.Add(new Xml.FaceRef()
                                                                    {
                                                                        PartName = faceRef.PartName ?? "",
                                                                        PartId = string.Format("{{{0}}}", uniquePartIdsDictionary[faceRef.PartId][faceRef.PartItemId]),
                                                                        FaceId = string.Format("{{{0}}}", faceRef.FaceId),
                                                                        X = faceRef.Normal.X.ToString("0.0#") ?? "",
                                                                        Y = faceRef.Normal.Y.ToString("0.0#") ?? "",
                                                                        Z = faceRef.Normal.Z.ToString("0.0#") ?? ""
                                                                    });
                                                                }

                                                                seam.Contour.Add(contour);
                                                            }
                                                        }

                                                        // Faces for the end point
                                                        List<WeldedFace> faceRefsPoints = GetFaceRefsFromWeldPoint(weld, curve, false);

                                                        if (faceRefsPoints != null && faceRefsPoints.Count > 0)
                                                        {
                                                            Xml.ContourPoint contour = new Xml.ContourPoint()
                                                            {
                                                                X = string.Format("{0:0.#}", curve.EndPoint.X),
                                                                Y = string.Format("{0:0.#}", curve.EndPoint.Y),
                                                                Z = string.Format("{0:0.#}", curve.EndPoint.Z)
                                                            };

                                                            foreach (var faceRef in faceRefsPoints)
                                                            {
                                                                contour.FaceRefs.Add(new Xml.FaceRef()
                                                                {
                                                                    PartName = faceRef.PartName ?? "",
                                                                    PartId = string.Format("{{{0}}}", uniquePartIdsDictionary[faceRef.PartId][faceRef.PartItemId]),
                                                                    FaceId = string.Format("{{{0}}}", faceRef.FaceId),
                                                                    X = faceRef.Normal.X.ToString("0.0#") ?? "",
                                                                    Y = faceRef.Normal.Y.ToString("0.0#") ?? "",
                                                                    Z = faceRef.Normal.Z.ToString("0.0#") ?? ""
                                                                });
                                                            }

                                                            seam.Contour.Add(contour);
                                                        }
                                                    }
                                                    // Both sides of a weld end up as separate seams in
                                                    // the same Welding list, above first.
                                                    beam.Process.Welding.Add(seam);
                                                }
                                            }
                                        }
                                    }
                                }

                                #endregion

                                // The .Garvefen file is written in file mode or in debug tech mode.
                                // In web mode it goes to the export folder root, and in file mode
                                // to the assembly folder.
                                if (Variables.IsModeDebugTech || Options.File)
                                {
                                    if (Options.Web)
                                    {
                                        // Invalid file-name characters in the assembly name are
                                        // replaced; the project name is used as it is.
                                        assemblyName = StringFunctions.ReplaceInvalidFileChars(assemblyName);
                                        // For example, project P1 and assembly A1 give
                                        // <export>\P1_A1.Garvefen at the export folder root.
                                        string projectFilePath = Path.Combine(exportFolderPath, projectName + "_" + assemblyName + ".Garvefen");
                                        Serializer.Serialize(project, projectFilePath, Options);
                                    }
                                    else if (!string.IsNullOrEmpty(assemblyPath))
                                    {
                                        if (Directory.Exists(assemblyPath))
                                        {
                                            assemblyName = StringFunctions.ReplaceInvalidFileChars(assemblyName);
                                            // In file mode the file is named after the assembly
                                            // alone, e.g. <assembly folder>\A1.Garvefen, and is
                                            // written only when the folder exists.
                                            string projectFilePath = Path.Combine(assemblyPath, assemblyName + ".Garvefen");
                                            Serializer.Serialize(project, projectFilePath, Options);
                                        }
                                    }
                                }
                                if (mToCreateAll)
                                {
                                    // Without file mode the project is PUT to Options.Url. new Uri
                                    // throws UriFormatException for an invalid address; that
                                    // happens outside UpdateProject's catch, so the exception
                                    // reaches Run.
                                    if (!Options.File)
                                    {
                                        // Sends the XML project to the service
                                        Garvefen.Xml.Result.Response response = UpdateProject(project, new Uri(Options.Url));
                                        if (response != null)
                                        {
                                            if (!string.IsNullOrEmpty(response.Errors))
                                            {
                                                // "empty" in any letter case and with surrounding
                                                // spaces (e.g. " Empty ") counts as no error. Any
                                                // other text is returned for Run to log.
                                                if (response.Errors.ToLower().Trim() != "empty")
                                                {
                                                    StringBuilder sb = new StringBuilder();
                                                    sb.AppendLine(response.Errors);
                                                    return sb.ToString();
                                                }
                                            }

                                            // With a response, Work returns here and mToCreateAll
                                            // keeps its value.
                                            return string.Empty;
                                        }

                                        // Reached only when UpdateProject returned null.
                                        mToCreateAll = false;
                                    }
                                }
                                if (!mToCreateAll && !Options.File)
                                {
                                    // The message goes through Traduction.TradWord, and Run logs
                                    // it like a service error.
                                    return Traduction.TradWord("This link is not compatible with Job(s) export! Use 'Export assembly'...");
                                }
                            }
                        }
                    }
                }
            }


            // Also the result in file mode while mToCreateAll is true, and for every early exit
            // above.
            return null;
        }
        
        /// <summary>
        /// Puts the specified XML project to the given address.
        /// </summary>
        /// <returns>Response returned by the request, or null on failure.</returns>
        /// <param name="xml">XML project that will be sent in the request.</param>
        /// <param name="request">Request.</param>
        private static Garvefen.Xml.Result.Response UpdateProject(Xml.Project xml, Uri request)
        {
           
            // Synchronous PUT: Task.WaitAll blocks until the request, and then the body read,
            // complete. A non-success status does not throw here, so its body is still
            // deserialized. Any exception (network, serialization, deserialization) is logged and
            // gives null.
            try
            {
                // Generate a XML string from the created class
                string str = Garvefen.Xml.Project.Serialize(xml);
                // A new HttpClient is created and disposed for every call; StringContent sends the
                // XML as UTF-8 text/plain.
                using (var client = new HttpClient())
                {
                    Task<HttpResponseMessage> taskPut = client.PutAsync(request, new StringContent(str));
                    Task.WaitAll(new Task[] { taskPut });

                    using (HttpResponseMessage httpResponse = taskPut.Result)
                    {
                        Task<string> taskConversion = httpResponse.Content.ReadAsStringAsync();
                        Task.WaitAll(new Task[] { taskConversion });

                        return Garvefen.Xml.Result.Response.Deserialize(taskConversion.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "UpdateProject", false);
            }
            return null;
        }
        
        private static string GetWiscoSeamType(AssemblyWeldType type)
        {
            return Enum.GetName(typeof(AssemblyWeldType), AssemblyWeldType.ContinuousAndAlt).ToUpper();
        }

        /// <summary>
        /// Gets the item's transformation relative to the main part of the assembly.
        /// </summary>
        /// <param name="item">PartItem class object as parameter.</param>
        /// <param name="assembly">Assembly class object as parameter.</param>
        /// <param name="localize">Indicates whether the transformation is localized. By default, it's false.</param>
        /// <returns>Transformation of the item.</returns>
        private static CoordinateSystem3D GetTransformation(PartItem item, Assembly assembly, bool localize = false)
        {
            // Returns null when item, assembly or main part is missing, or when either matrix is
            // null. m is the item's matrix, localized or not as asked; mm is the main part's first
            // item with the non-localized corrections. c goes through FromAnotherCS of mm's
            // system, and the resulting matrix is wrapped in a new CoordinateSystem3D.
            if (item != null)
            {
                if (assembly != null)
                {
                    Part part = assembly.GetMainPart();
                    if (part != null)
                    {
                        Matrix m = GetPartTransformationMatrix(item, localize);
                        Matrix mm = GetPartTransformationMatrix(part.PartItems.GetFirst());
                        if (m != null && mm != null)
                        {
                            CoordinateSystem3D c = new CoordinateSystem3D(m);
                            return new CoordinateSystem3D(new CoordinateSystem3D(mm).FromAnotherCS(c).Matrix);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the piece transformation Matrix.
        /// </summary>
        /// <param name="item">PartItem class object as parameter.</param>
        /// <param name="localize">Indicates whether the transformation is localized. By default, it's false.</param>
        /// <returns>Transformation Matrix.</returns>
        private static Matrix GetPartTransformationMatrix(PartItem item, bool localize = false)
        {
            // Without a part or profile the item's own Matrix object is returned; otherwise the
            // result starts from item.Matrix.Clone().
            Part part = item.GetPart();
            if (part != null)
            {
                Profile profile = part.GetProfile();
                if (profile != null)
                {
                    Matrix matrix = (Matrix)item.Matrix.Clone();
                    Transformation3D transformation = null;
                    // Non-localized: the matrix is multiplied on the right by the origin
                    // transformation of the profile item. The origin is Ws1_Out by default,
                    // WorkstationTransition for L and R sections and WsC_Clamping for H. A null
                    // transformation leaves the matrix unchanged.
                    if (!localize)
                    {
                        transformation = null;

                        Cam3DItemOrigin origin = new Cam3DItemOrigin(OriginType.Ws1_Out);
                        SectionType type = profile.Type;
                        if (type == SectionType.L || type == SectionType.R)
                        {
                            origin = new Cam3DItemOrigin(OriginType.WorkstationTransition);
                        }
                        else if (type == SectionType.H)
                        {
                            origin = new Cam3DItemOrigin(OriginType.WsC_Clamping);
                        }

                        transformation = Cam3DHelper.GetPartOriginTransformation(part.GetProfileItem(), origin);
                        if (transformation != null)
                        {
                            matrix = matrix * transformation.Matrix;
                        }

                    }

                    // Then a rotation about the X axis: π (180°) for L and R sections, π/2 (90°)
                    // for H, none for other types. The origin correction comes first and the
                    // rotation second, both on the right of the item matrix.
                    if (!localize)
                    {
                        transformation = null;

                        if (profile.Type == SectionType.L || profile.Type == SectionType.R)
                        {
                            transformation = new Rotation3D(Vector3D.AxisX, Math.PI);
                        }
                        else if (profile.Type == SectionType.H)
                        {
                            transformation = new Rotation3D(Vector3D.AxisX, Math.PI / 2);
                        }

                        if (transformation != null)
                        {
                            matrix = matrix * transformation.Matrix;
                        }
                    }

                    // With localize true neither step runs, and the cloned item matrix is returned
                    // as it is.
                    return matrix;
                }
            }

            return item.Matrix;
        }

        /// <summary>
        /// Creates a copy of the path expressed in the local system of the assembly's main part.
        /// </summary>
        /// <param name="weld">AssemblyWeld class object as parameter.</param>
        /// <param name="path">Path3D class object as parameter.</param>
        /// <returns>Path 3D typed object.</returns>
        private static Path3D CreatePath3D(AssemblyWeld weld, Path3D path)
        {
            // Returns the input path itself when weld or path is null, or when the path has no
            // curves. Otherwise a clone is moved from global coordinates into the local system of
            // the main part's first item. That is the same reference matrix GetTransformation uses
            // for the piece frames.
            if (weld != null)
            {
                if (path != null)
                {
                    if (path != null && path.Curves != null && path.Curves.Count > 0)
                    {
                        Path3D pathClone = (Path3D)path.Clone();

                        // Applies the main part's transformation to the 3d path
                        Part part = weld.GetAssembly().GetMainPart();
                        // If the main part is missing, or its matrix is null, the clone is
                        // returned untransformed.
                        if (part != null)
                        {
                            Matrix matrix = GetPartTransformationMatrix(part.PartItems.GetFirst());

                            if (matrix != null)
                            {
                                Transformation3D pt = new CoordinateSystem3D(matrix).FromGlobalToLocal();
                                pathClone.TransformBy(pt);
                            }
                        }
                        return pathClone;
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// Gets the solid 3D piece of a given "PartGraphics" class through its profile solid and its toolings.
        /// </summary>
        /// <param name="partGraphics">PartGraphics type object.</param>
        /// <returns></returns>
        private static Solid GetPartSolid3D(PartGraphics partGraphics)
        {
            // Returns null for a null argument, a non-Part entity, a negative Id, or a profile
            // solid that gives no solid, and after logging any exception.
            if (partGraphics != null)
            {
                if (partGraphics.Type == EntityType.Part)
                {
                    if (partGraphics.Id > -1)
                    {
                        try
                        {
                            Solid solid = null;

                            // The deformed profile solid is preferred; the plain one is used when
                            // no deformed data exists.
                            SolidData solidData = partGraphics.FastDeformedPartProfileSolid;
                            if (solidData == null)
                            {
                                solidData = partGraphics.FastPartProfileSolid;
                            }

                            ProfileType type = partGraphics.GetProfileType();
                            bool isDeformed = false;

                            if (solidData != null)
                            {
                                // isDeformed decides which tooling solids are read and how outline
                                // contours are combined below; without solid data it stays false.
                                isDeformed = solidData.ItemData.Deformation == DeformationState.Deformed;
                            }

                            SolidCollectionData outlineSolids = null;
                            SolidCollectionData inlineSolids = null;
                            SolidCollectionData breakSolids = null;
                            SolidCollectionData macroSolids = null;

                            // Plates are trimmed by outline and inline contour solids, reading the
                            // deformed variants first and falling back to the plain ones. Every
                            // other profile type is trimmed by break and macro solids.
                            if (type == ProfileType.Plate) // L in another version: the part trimmed by outline and inline contours, a plate here
                            {
                                if (isDeformed)
                                {
                                    outlineSolids = partGraphics.DeformedOutlineSolids;
                                    if (outlineSolids == null)
                                    {
                                        outlineSolids = partGraphics.OutlineSolids;
                                    }
                                }
                                else
                                {
                                    outlineSolids = partGraphics.OutlineSolids;
                                }

                                if (isDeformed)
                                {
                                    inlineSolids = partGraphics.DeformedInlineSolids;
                                    if (inlineSolids == null)
                                    {
                                        inlineSolids = partGraphics.InlineSolids;
                                    }
                                }
                                else
                                {
                                    inlineSolids = partGraphics.InlineSolids;
                                }
                            }
                            else
                            {
                                breakSolids = partGraphics.BreakSolids;
                                macroSolids = partGraphics.MacroSolids;
                            }

                            #region SolidData  

                            if (solidData != null)
                            {
                                if (solidData.Solid != null)
                                {
                                    // Only the first solid that the profile gives is used as the
                                    // starting body.
                                    List<Solid> profileSolids = solidData.Solid.GetSolids3D(LocalSettings.GraphicOptions.Tolerance, null);
                                    if (profileSolids != null && profileSolids.Count > 0)
                                    {
                                        solid = profileSolids[0];
                                    }

                                    if (solid != null)
                                    {
                                        if (type == ProfileType.Plate) // L in another version: the part trimmed by outline and inline contours, a plate here
                                        {
                                            if (outlineSolids != null)
                                            {
                                                if (outlineSolids.Solids != null && outlineSolids.Solids.Count > 0)
                                                {
                                                    List<Entity> fs = new List<Entity>();
                                                    List<Solid> forms = new List<Solid>();

                                                    // Outline tooling solids are processed in list
                                                    // order. Only extruded ones with element data count,
                                                    // and each can give several solids.
                                                    foreach (var s in outlineSolids.Solids)
                                                    {
                                                        if (s.Solid != null && s.ElementData != null)
                                                        {
                                                            PrimitiveSolid pro = s.Solid;

                                                            if (pro is ExtrudedSolid)
                                                            {
                                                                List<Solid> so = ((ExtrudedSolid)pro).GetSolids3D(LocalSettings.GraphicOptions.Tolerance, null);
                                                                if (so != null && so.Count > 0)
                                                                {
                                                                    foreach (var v in so)
                                                                    {
                                                                        Solid sv = null;

                                                                        // OutputMarking/OutputCut in another version: the default contour is intersected and the
                                                                        // outline contour cut, as 171's EyeshotHelper and AssemblyStepConverter pair them.
                                                                        if (s.ElementData.Subtype == ElementSubtype.DefaultContourTooling)
                                                                        {
                                                                            // Default contour: the body intersected with the
                                                                            // tooling solid is remembered in forms. It replaces
                                                                            // the body only when the part is not deformed.
                                                                            sv = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByIntersection(solid, v, false);
                                                                            forms.Add(sv);
                                                                        }
                                                                        else if (s.ElementData.Subtype == ElementSubtype.OutlineContourTooling)
                                                                        {
                                                                            if (!isDeformed)
                                                                            {
                                                                                // Not deformed: the outline contour solid itself
                                                                                // becomes the new body.
                                                                                sv = v;
                                                                            }
                                                                            else
                                                                            {
                                                                                // correcting intersections
                                                                                if (forms.Count > 0)
                                                                                {
                                                                                    // Deformed: the n-th outline solid is paired with
                                                                                    // the n-th remembered intersection, where n is the
                                                                                    // number of outline solids seen so far. For example,
                                                                                    // intersections [A, B] and outlines v0, v1 give
                                                                                    // RemoveDifference(body, A, v0) and then
                                                                                    // RemoveDifference(body, B, v1). With no matching
                                                                                    // intersection, sv stays null.
                                                                                    int i = fs.Count;
                                                                                    if (i < forms.Count)
                                                                                    {
                                                                                        Solid s2 = forms[i];
                                                                                        sv = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemoveDifference(solid, s2, v, false);
                                                                                    }
                                                                                }
                                                                            }
                                                                            fs.Add(v);
                                                                        }

                                                                        // A null result never replaces the body, so a failed
                                                                        // boolean keeps the previous body.
                                                                        if (sv != null)
                                                                        {
                                                                            if (!isDeformed || s.ElementData.Subtype != ElementSubtype.DefaultContourTooling)
                                                                            {
                                                                                solid = sv;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Inline contours are subtracted after all outline
                                            // contours, from whatever body those produced.
                                            if (inlineSolids != null)
                                            {
                                                if (inlineSolids.Solids != null && inlineSolids.Solids.Count > 0)
                                                {
                                                    foreach (var s in inlineSolids.Solids)
                                                    {
                                                        if (s.Solid != null && s.ElementData != null)
                                                        {
                                                            PrimitiveSolid pro = s.Solid;

                                                            if (pro is ExtrudedSolid)
                                                            {
                                                                List<Solid> ls = ((ExtrudedSolid)pro).GetSolids3D(LocalSettings.GraphicOptions.Tolerance, null);
                                                                if (ls != null && ls.Count > 0)
                                                                {
                                                                    foreach (var h in ls)
                                                                    {
                                                                        // Each inline solid is subtracted in turn; a null
                                                                        // result leaves the body as it was.
                                                                        Solid sh = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(solid, h, false);
                                                                        if (sh != null)
                                                                        {
                                                                            solid = sh;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For non-plates, break solids are subtracted first
                                            // and macro solids after them, with the same rule that
                                            // a null result keeps the body.
                                            if (breakSolids != null)
                                            {
                                                if (breakSolids.Solids != null && breakSolids.Solids.Count > 0)
                                                {
                                                    foreach (var s in breakSolids.Solids)
                                                    {
                                                        if (s.Solid != null && s.ElementData != null)
                                                        {
                                                            PrimitiveSolid pro = s.Solid;

                                                            if (pro is ExtrudedSolid)
                                                            {
                                                                List<Solid> ls = ((ExtrudedSolid)pro).GetSolids3D(LocalSettings.GraphicOptions.Tolerance, null);
                                                                if (ls != null && ls.Count > 0)
                                                                {
                                                                    foreach (var h in ls)
                                                                    {
                                                                        Solid sh = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(solid, h, false);
                                                                        if (sh != null)
                                                                        {
                                                                            solid = sh;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (macroSolids != null)
                                            {
                                                if (macroSolids.Solids != null && macroSolids.Solids.Count > 0)
                                                {
                                                    foreach (var s in macroSolids.Solids)
                                                    {
                                                        if (s.Solid != null && s.ElementData != null)
                                                        {
                                                            PrimitiveSolid pro = s.Solid;

                                                            if (pro is ExtrudedSolid)
                                                            {
                                                                List<Solid> ls = ((ExtrudedSolid)pro).GetSolids3D(LocalSettings.GraphicOptions.Tolerance, null);
                                                                if (ls != null && ls.Count > 0)
                                                                {
                                                                    foreach (var h in ls)
                                                                    {
                                                                        Solid sh = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(solid, h, false);
                                                                        if (sh != null)
                                                                        {
                                                                            solid = sh;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            // May still be null when the profile solid gave no 3D solid.
                            return solid;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "", "GetPartSolid3D", false);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a list of faces affected by a weld.
        /// </summary>
        /// <param name="weld">AssemblyWeld class object as parameter.</param>
        /// <param name="curve">ICurve3D type curve object.</param>
        /// <param name="start">Indicates whether to take the starting or ending point.</param>
        /// <returns>List of ‘WeldedFace’ type objects.</returns>
        private List<WeldedFace> GetFaceRefsFromWeldPoint(AssemblyWeld weld, ICurve3D curve, bool start = false)
        {
            // Returns null when the main or secondary part or item is missing, when both sides are
            // the same part, or on any exception, which is swallowed. Otherwise it returns a list,
            // possibly empty. Work treats null and empty alike and leaves the contour point out.
            try
            {
                // axisPartIds keeps main then secondary, so the main part's face references come
                // first. axisWeldedPartIds maps each part id to the item id taken from the weld.
                List<int> axisPartIds = new List<int>();
                Dictionary<int, int> axisWeldedPartIds = new Dictionary<int, int>();

                if (weld.GetMainPart() != null && weld.GetMainPartItem() != null && weld.GetSecondaryPart() != null && weld.GetSecondaryPartItem() != null)
                {
                    if (!(weld.GetSecondaryPart().Id == weld.GetMainPart().Id))
                    {
                        if (!axisPartIds.Contains(weld.GetMainPart().Id))
                        {
                            axisPartIds.Add(weld.GetMainPart().Id);
                            axisWeldedPartIds.Add(weld.GetMainPart().Id, weld.GetMainPartItem().Id);
                        }

                        if (!axisPartIds.Contains(weld.GetSecondaryPart().Id))
                        {
                            axisPartIds.Add(weld.GetSecondaryPart().Id);
                            axisWeldedPartIds.Add(weld.GetSecondaryPart().Id, weld.GetSecondaryPartItem().Id);
                        }

                        List<WeldedFace> weldedFaces = new List<WeldedFace>();

                        foreach (int weldedPartId in axisPartIds)
                        {
                            // The part is taken from the graphics dictionary filled by Work; a
                            // part id missing there makes First throw, which ends in the null
                            // result.
                            Part part = partsCamIdDictionary.Values.Where(p => p.Id == weldedPartId).First();

                            int itemIndex = -1;
                            int partItemId = -1;
                            int vx = -1;
                            // vx counts the graphics keys of this part in dictionary enumeration
                            // order. The loop stops at the key whose count equals the item id
                            // stored for this part: partItemId keeps that key, and itemIndex the
                            // count used to index part.PartItems below.
                            foreach (var k in partsCamIdDictionary.Keys)
                            {
                                if (partsCamIdDictionary[k].Id == part.Id)
                                {
                                    vx += 1;
                                    if (axisWeldedPartIds.ContainsKey(weldedPartId))
                                    {
                                        if (axisWeldedPartIds[weldedPartId] == vx)
                                        {
                                            partItemId = k;
                                            itemIndex = vx;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (partItemId > -1 && itemIndex > -1)
                            {
                                // Localized transformation of the item; its FromLocalToGlobal
                                // moves each face outline before the tests.
                                CoordinateSystem3D matrix = GetTransformation(part.PartItems[itemIndex], weld.GetAssembly(), true);
                                if (matrix != null)
                                {
                                    // Faces are built once per part and reused for every later
                                    // weld point on that part.
                                    if (!targetFaces.ContainsKey(weldedPartId))
                                    {
                                        CreateFacesPart3Ds(weldedPartId);
                                    }

                                    if (targetFaces.ContainsKey(weldedPartId))
                                    {
                                        if (targetFaces[weldedPartId].Count > 0)
                                        {
                                            // i is the face's index in targetFaces and becomes
                                            // FaceId in the reference.
                                            for (int i = 0; i < targetFaces[weldedPartId].Count; i++)
                                            {

                                                Face3D f = targetFaces[weldedPartId][i];
                                                if (f.Outline != null)
                                                {
                                                    var entity = ValvoNia.Cad.Graphics.EyeshotHelper.ToCompositeCurve(f.Outline);
                                                    if (entity != null)
                                                    {
                                                        entity.TransformBy(new devDept.Geometry.Transformation(matrix.FromLocalToGlobal().Matrix.ToArray()));
                                                        entity.Regen(LocalSettings.GraphicOptions.Tolerance);

                                                        devDept.Geometry.Plane plane = null;

                                                        // Only planar outlines are tested, so a face without
                                                        // a planar outline is never referenced.
                                                        if (entity.IsPlanar(LocalSettings.GraphicOptions.Tolerance, out plane))
                                                        {
                                                            if (plane != null)
                                                            {
                                                                // The weld curve becomes a composite curve. Its
                                                                // first segment's start point (start true) or end
                                                                // point is the point tested against the face.
                                                                var p = ValvoNia.Cad.Graphics.EyeshotHelper.ToCompositeCurve(curve.ToPath());
                                                                if (p != null)
                                                                {
                                                                    var contourPoint = p.CurveList[0].EndPoint;

                                                                    if (start)
                                                                    {
                                                                        contourPoint = p.CurveList[0].StartPoint;
                                                                    }

                                                                    // First check: the point must lie closer to the face
                                                                    // plane than Options.Precision.
                                                                    if (System.Math.Abs(contourPoint.DistanceTo(plane)) < Options.Precision)
                                                                    {
                                                                        bool contains = false;

                                                                        // Region tells whether the 3d point is on the contour or inside
                                                                        Region region = new Region(new[] { entity as ICurve }, plane); // the one outline on its plane (the library's stand-in takes it as an array)

                                                                        // Then the point must be on the outline within
                                                                        // Precision, or inside it. The region is built from
                                                                        // the outline curve alone.
                                                                        if (region.IsPointOnContour(contourPoint, Options.Precision) || region.IsPointInside(contourPoint))
                                                                        {
                                                                            contains = true;
                                                                        }

                                                                        if (!contains)
                                                                        {
                                                                            // Next, the point may lie within Precision of any
                                                                            // segment start point of the outline.
                                                                            for (int j = 0; j < entity.CurveList.Count; j++)
                                                                            {
                                                                                if (devDept.Geometry.Point3D.Distance(entity.CurveList[j].StartPoint, contourPoint) < Options.Precision)
                                                                                {
                                                                                    contains = true;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }

                                                                        if (!contains)
                                                                        {
                                                                            // Last fallback: the region is shifted by Precision
                                                                            // along its normal and extruded by −2×Precision,
                                                                            // giving a slab from −Precision to +Precision about
                                                                            // the face. With Precision 0.1 the slab is 0.2
                                                                            // thick. The point is tested against the slab's
                                                                            // bounding box only.
                                                                            var vector = region.Plane.AxisZ;

                                                                            vector.Normalize();
                                                                            region.Translate(Options.Precision * vector);
                                                                            Solid solid = region.ExtrudeAsSolid(-2 * Options.Precision * vector, 1);

                                                                            contains = contourPoint.IsInside(solid.BoxMin, solid.BoxMax);
                                                                        }


                                                                        if (contains)
                                                                        {
                                                                            // PartItemId holds itemIndex, the position among the
                                                                            // part's keys; FaceId is the face index i; Normal is
                                                                            // the plane's Z axis.
                                                                            WeldedFace faceRef = new WeldedFace()
                                                                            {
                                                                                PartName = partsCamIdDictionary[partItemId].Name,
                                                                                PartId = partsCamIdDictionary[partItemId].Id,
                                                                                PartItemId = itemIndex,
                                                                                FaceId = i,
                                                                                Normal = new Vector3D((Segment3D)ValvoNia.Cad.Graphics.EyeshotHelper.FromVector3D(plane.AxisZ))
                                                                            };

                                                                            if (!weldedFaces.Contains(faceRef))
                                                                            {
                                                                                weldedFaces.Add(faceRef);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A list is returned even when no face matched, and Work then leaves the
                        // point out.
                        return weldedFaces;
                    }
                }
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Collects the faces of a part's solid and records the edges shared between faces.
        /// </summary>
        /// <param name="partId">Id of the part.</param>
        void CreateFacesPart3Ds(int partId)
        {
            // partId must have a solid entry; otherwise the indexer throws KeyNotFoundException,
            // which the caller's catch turns into a null result. A null or empty face list adds no
            // entry, so the caller finds no faces for that part.
            Solid solid = partsIdSolidDictionary[partId];
            if (solid != null)
            {
                List<Face3D> fs = ValvoNia.Cad.Graphics.EyeshotHelper.GetFaces(solid);

                if (fs != null && fs.Count > 0)
                {
                    // Faces are appended in GetFaces order, and that order fixes each face's
                    // index.
                    if (!targetFaces.ContainsKey(partId))
                    {
                        targetFaces.Add(partId, new List<Face3D>());
                    }

                    if (targetFaces.ContainsKey(partId))
                    {
                        foreach (Face3D f in fs)
                        {
                            targetFaces[partId].Add(f);
                        }
                    }

                    // The list of shared edges for the part is created once, before any edge is
                    // compared.
                    if (!partsIntersect.ContainsKey(partId))
                    {
                        partsIntersect.Add(partId, new List<Tuple<int, int, int, int>>());
                    }

                    // For each outline edge of face f, the other faces p are scanned. A match is
                    // an edge with the same end points in either direction, found in p's outline
                    // or, failing that, in one of p's inner loops. The scan stops at the first
                    // match, so each edge gives at most one tuple.
                    for (int f = 0; f < targetFaces[partId].Count; f++)
                    {
                        if (targetFaces[partId][f].Outline.Curves != null && targetFaces[partId][f].Outline.Curves.Count > 0)
                        {
                            for (int c = 0; c < targetFaces[partId][f].Outline.Curves.Count; c++)
                            {
                                bool intersect = false;

                                Segment3D s1 = new Segment3D(
                                    targetFaces[partId][f].Outline.Curves[c].StartPoint,
                                    targetFaces[partId][f].Outline.Curves[c].EndPoint);

                                for (int p = 0; p < targetFaces[partId].Count; p++)
                                {
                                    if (f != p)
                                    {
                                        if (targetFaces[partId][p].Outline.Curves != null && targetFaces[partId][p].Outline.Curves.Count > 0)
                                        {
                                            for (int i = 0; i < targetFaces[partId][p].Outline.Curves.Count && !intersect; i++)
                                            {
                                                Segment3D s2 = new Segment3D(
                                                    targetFaces[partId][p].Outline.Curves[i].StartPoint,
                                                    targetFaces[partId][p].Outline.Curves[i].EndPoint);

                                                // Exact point equality with no tolerance: A–B
                                                // matches A–B or B–A, but not points that differ by
                                                // rounding.
                                                if ((s1.StartPoint == s2.StartPoint && s1.EndPoint == s2.EndPoint)
                                                    || (s1.StartPoint == s2.EndPoint && s1.EndPoint == s2.StartPoint))
                                                {
                                                    partsIntersect[partId].Add(new Tuple<int, int, int, int>(f, c, p, i));
                                                    intersect = true;
                                                }
                                            }
                                        }

                                        if (targetFaces[partId][p].Inlines != null && targetFaces[partId][p].Inlines.Count > 0)
                                        {
                                            if (!intersect)
                                            {
                                                for (int i = 0; i < targetFaces[partId][p].Inlines.Count; i++)
                                                {
                                                    if (targetFaces[partId][p].Inlines[i].Curves != null && targetFaces[partId][p].Inlines[i].Curves.Count > 0)
                                                    {
                                                        for (int j = 0; j < targetFaces[partId][p].Inlines[i].Curves.Count; j++)
                                                        {

                                                            Segment3D s2 = new Segment3D(
                                                                targetFaces[partId][p].Inlines[i].Curves[j].StartPoint,
                                                                targetFaces[partId][p].Inlines[i].Curves[j].EndPoint);

                                                            if ((s1.StartPoint == s2.StartPoint && s1.EndPoint == s2.EndPoint)
                                                                || (s1.StartPoint == s2.EndPoint && s1.EndPoint == s2.StartPoint))
                                                            {
                                                                // The fourth item is the edge index within inner
                                                                // loop i; i itself is not stored.
                                                                partsIntersect[partId].Add(new Tuple<int, int, int, int>(f, c, p, j));
                                                                intersect = true;
                                                            }

                                                            if (intersect)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    if (intersect)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // After a match, no further faces are compared for this edge.
                                    if (intersect)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if (targetFaces[partId][f].Inlines != null && targetFaces[partId][f].Inlines.Count > 0)
                        {
                            if (targetFaces[partId][f].Outline.Curves != null && targetFaces[partId][f].Outline.Curves.Count > 0)
                            {
                                for (int c = 0; c < targetFaces[partId][f].Outline.Curves.Count; c++)
                                {
                                    bool intersect = false;

                                    Segment3D s1 = new Segment3D(
                                        targetFaces[partId][f].Outline.Curves[c].StartPoint,
                                        targetFaces[partId][f].Outline.Curves[c].EndPoint);

                                    for (int p = 0; p < targetFaces[partId].Count; p++)
                                    {
                                        if (f != p)
                                        {
                                            if (targetFaces[partId][p].Outline.Curves != null && targetFaces[partId][p].Outline.Curves.Count > 0)
                                            {
                                                for (int i = 0; i < targetFaces[partId][p].Outline.Curves.Count && !intersect; i++)
                                                {
                                                    Segment3D s2 = new Segment3D(
                                                        targetFaces[partId][p].Outline.Curves[i].StartPoint,
                                                        targetFaces[partId][p].Outline.Curves[i].EndPoint);

                                                    if ((s1.StartPoint == s2.StartPoint && s1.EndPoint == s2.EndPoint)
                                                        || (s1.StartPoint == s2.EndPoint && s1.EndPoint == s2.StartPoint))
                                                    {
                                                        // As in the scan above, the tuple records face f,
                                                        // edge c, face p and the matching edge index.
                                                        partsIntersect[partId].Add(new Tuple<int, int, int, int>(f, c, p, i));
                                                        intersect = true;
                                                    }
                                                }
                                            }

                                            if (targetFaces[partId][p].Inlines != null && targetFaces[partId][p].Inlines.Count > 0)
                                            {
                                                if (!intersect)
                                                {
                                                    for (int i = 0; i < targetFaces[partId][p].Inlines.Count; i++)
                                                    {
                                                        if (targetFaces[partId][p].Inlines[i].Curves != null && targetFaces[partId][p].Inlines[i].Curves.Count > 0)
                                                        {
                                                            for (int j = 0; j < targetFaces[partId][p].Inlines[i].Curves.Count; j++)
                                                            {

                                                                Segment3D s2 = new Segment3D(
                                                                    targetFaces[partId][p].Inlines[i].Curves[j].StartPoint,
                                                                    targetFaces[partId][p].Inlines[i].Curves[j].EndPoint);

                                                                if ((s1.StartPoint == s2.StartPoint && s1.EndPoint == s2.EndPoint)
                                                                    || (s1.StartPoint == s2.EndPoint && s1.EndPoint == s2.StartPoint))
                                                                {
                                                                    // For an inner-loop match the fourth item is again
                                                                    // the edge index within loop i.
                                                                    partsIntersect[partId].Add(new Tuple<int, int, int, int>(f, c, p, j));
                                                                    intersect = true;
                                                                }

                                                                if (intersect)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        if (intersect)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (intersect)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
