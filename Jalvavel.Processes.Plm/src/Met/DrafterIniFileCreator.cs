/*
 * Builds the part definition of a Drafter ini file by appending numbered geometry records to the
 * part held in _iniFile, and collects router work for holes in per-file updater lists. The
 * constructor stores ids, paths and optional tables; InitCompute loads the nesting data when none
 * was passed in and builds the workstation parameter getter once. Lazy properties query tooling,
 * removed-tool and auto-mark data on first use. AddHoles sorts holes by geometry and process and
 * passes each to the notch helpers through the shared _drafterDprFileUpdater field. _wsParamGetter
 * must be set, by InitCompute or the WsParamGetter setter, before AddHoles reaches a circular
 * hole.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Single;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.GrpWstoolRemoved;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using VelviLor;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.NotchTool.Macros;
using Jalvavel.Processes.Plm.PartAction.Actions;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator: DrafterBasePartCreator, IDisposable
    {
        #region Constructor

        /// <summary>
        /// nestdetTable goes to the base class. iniFile may be left null, but every add* helper
        /// writes through _iniFile, so it must be set before they run.
        /// </summary>
        public DrafterIniFileCreator(int mefId, int nestingId, string outputPath, Nestdet_Table nestdetTable = null, DrafterIniFile iniFile = null, Fabjob_Row fabjobRow = null) : base(nestdetTable)
        {
            CanCancel = false;

            // The encoder is only created when the code page parameter is not -1; otherwise
            // _encoder stays null.
            if ((int)Param.CodePage != -1)
            {
                _encoder = new ExportEncoder();
            }
            _iniFile = iniFile;
            MefId = mefId;
            NestingId = nestingId;
            OutputPath = outputPath;
            _Fabjob_Row = fabjobRow;
            // The Lazy wrapper defers getAutoMarkPartStatList until autoMarkPartStatList is first
            // read, and then keeps that single result.
            _AutoMarkPartStatList = new Lazy<AutoMarkPartStatList>(getAutoMarkPartStatList);

            TradStatus = false;
        }

        /// <summary>
        /// Resets the processed count, loads the nesting when the constructor got no table, and
        /// creates and hooks up the parameter getter at most once per instance.
        /// </summary>
        private void InitCompute()
        {
            ActcutManager.CheckContext();

            NbProcessed = 0;

            if (NestdetTable == null)
            {
                Initialize(NestingId);

                NestdetTable.WsTable = Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, ValvoNia.Base.Enums.NestingType.Tole);
            }

            // A getter supplied through the WsParamGetter property, or built by an earlier call,
            // is kept as it is.
            if (_wsParamGetter == null)
            {
                if (NestdetTable != null)
                {
                    _wsParamGetter = new WsParamGetter(NestdetTable.WsParamTable);
                }
                else
                {
                    _wsParamGetter = new WsParamGetter();
                }
            }

            // The flag stops repeated InitCompute calls from subscribing the handler again, which
            // would make it run once per extra subscription.
            if (!_managedWsParamRequired)
            {
                _wsParamGetter.WsParamRequired += lexMultiplicityAppParamRequired;
                _managedWsParamRequired = true;
            }

            // Cleared on every run, so no fabjob metadata carries over from an earlier
            // computation.
            _fabjobMetaDataInfoInfo = null;

            // The dictionary is only created when missing, so entries from earlier runs survive;
            // AddHoles only appends to a list already stored under the ini file's name.
            if (DprFileUpdater == null)
            {
                _dprFileUpdater = new Dictionary<string, List<IDrafterDprFileUpdater>>();
            }
        }
        #endregion Constructor

        #region Fields

        private int _nestingId;
        private Dictionary<int, List<Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.MarkProcess>> _parts = new Dictionary<int, List<Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.MarkProcess>>();
        private DrafterIniFile _iniFile;
        private string[] _nestdetUids;
        /// <summary>
        /// Set to ToolingType.Hole by AddHoles when it has holes to process.
        /// </summary>
        private ToolingType _type;
        private Processing_Tooling_Table _processing_Tooling;
        private Nestdet_Row _nestdet_Row;
        private string _outputPath;
        private int _wsId;
        private WsParamGetter _wsParamGetter;
        private bool _getPartFromMef = true;
        private Encoder _encoder;
        private Cam3D _cam;
        private int _mefId;
        private FileCreationMode _fileCreationMode;
        private bool _overwrite;
        private List<PartChamfer> _partChamfers;
        private AutoMarkOptions _autoMarkOptions;
        private Lazy<AutoMarkPartStatList> _AutoMarkPartStatList;
        private List<string> _unevacuableUids;
        private Dictionary<int, AutoMarkTypeOptions> _autoMarkConf;
        private bool _managedWsParamRequired = false;
        private Fabjob_Row _Fabjob_Row;
        private FabjobMetaDataInfo _fabjobMetaDataInfoInfo;
        private GrpWstoolRemoved_Table _groupWstoolsRemoved;
        private Dictionary<string,List<IDrafterDprFileUpdater>> _dprFileUpdater;
        private List<Point3D> _invertedPoints;
        private bool? _canBeGrouped;
        private bool? _manageSameGuids;
        private List<string> _ignoredGuid = new List<string>();
        private string _processingCode;
        /// <summary>
        /// Shared between AddHoles and the notch helpers: AddHoles sets it to null for each new
        /// hole and caches whatever it holds once the notch call returns.
        /// </summary>
        private IDrafterDprFileUpdater _drafterDprFileUpdater;
        private Dictionary<int, int> _indexMap = new Dictionary<int, int>();
        private List<int> _nestedItemIdList;

        public List<int> NestedItemIdList { get => _nestedItemIdList; internal set => _nestedItemIdList = value; }
        public List<string> IgnoredGuid { get => _ignoredGuid; }
        private bool _addFakeInnerContoursMarkOnOpenContours;

        #endregion Fields

        #region Computed fields

        public int NestingId { get => _nestingId; private set => _nestingId = value; }
        public string[] NestdetUids { set => _nestdetUids = value; }
        public string OutputPath { get => _outputPath; private set => _outputPath = value; }
        public int WsId { get => _wsId; private set => _wsId = value; }
        public FileCreationMode Mode { get => _fileCreationMode; set => _fileCreationMode = value; }
        public bool Overwrite { get => _overwrite; set => _overwrite = value; }
        public WsParamGetter WsParamGetter { get => _wsParamGetter; set => _wsParamGetter = value; }
        public int MefId { get => _mefId; private set => _mefId = value; }

        /// <summary>
        /// Loads once when MefId is positive; with MefId zero or less it stays null, and a null
        /// query result makes the next read query again.
        /// </summary>
        private Processing_Tooling_Table processing_Tooling
        {
            get
            {
                if (_processing_Tooling == null && MefId > 0)
                {
                    _processing_Tooling = Processing_Tooling_Factory.GetByMefIdWithTolCor(MefId);
                }
                return _processing_Tooling;
            }
        }
        /// <summary>
        /// Same pattern keyed on WsId: no query while WsId is zero or less.
        /// </summary>
        private GrpWstoolRemoved_Table grpWstoolRemoved
        {
            get
            {
                if (_groupWstoolsRemoved == null && WsId > 0)
                {
                    _groupWstoolsRemoved = GrpWstoolRemoved_Factory.GetByWsId(WsId);
                }
                return _groupWstoolsRemoved;
            }
        }
        /// <summary>
        /// Deserialized from the company's auto-marking options on first read and reused
        /// afterwards.
        /// </summary>
        private AutoMarkOptions autoMarkOptions
        {
            get
            {
                if (_autoMarkOptions is null)
                {
                    _autoMarkOptions = AutoMarkOptions.Deserialize(CurrentCompany.AutoMarkingOptions);
                }
                return _autoMarkOptions;
            }
        }

        private AutoMarkPartStatList autoMarkPartStatList => _AutoMarkPartStatList.Value;

        /// <summary>
        /// Returns a new array on each call, or null when the list was never set.
        /// </summary>
        public string[] UnevacuableUids => _unevacuableUids?.ToArray();

        public bool? ManageSameGuidsAllowed { get => _manageSameGuids; set => _manageSameGuids = value; }

        #endregion Computed fields

        internal DrafterIniFile IniFile => _iniFile;

        public Dictionary<string, List<IDrafterDprFileUpdater>> DprFileUpdater { get => _dprFileUpdater; }
        private bool addFakeInnerContoursMarkOnOpenContours { get => _addFakeInnerContoursMarkOnOpenContours; set => _addFakeInnerContoursMarkOnOpenContours = value; }

        public override string Name => "FileCreator";
        public override string Text => Localization.nest_Text.Dicer_Job;

        #region IDrafterIniFile Creation
        /// <summary>
        /// True when OutputPath holds no file named v plus the default Drafter extension; for v
        /// "A12" it checks A12 with that extension inside OutputPath.
        /// </summary>
        private bool CreateNewFile(string v)
        {
            return !File.Exists(Path.Combine(OutputPath, v + DrafterFile.DefaultExtension));
        }

        /// <summary>
        /// Writes a kind-1 record under the section name; note v is written before p, and
        /// sourceIndex is written as text only when positive, otherwise as an empty string.
        /// </summary>
        private void addGeometry(int f, double x1, double y1, double z1, double x2, double y2, double z2, int type, int p, int v = -1, int wtype = 0, double pRadius = 0, int sourceIndex = 0)
        {
            _iniFile.Part.Geometries.AddValue(getSectionName(Localization.nest_GeometriesTableName), 1, f, x1, y1, z1, x2, y2, z2, type, v, p, wtype, pRadius, (sourceIndex > 0) ? sourceIndex.ToString() : string.Empty);
        }

        /// <summary>
        /// Delegates to addGeometryArc with x2 repeated as a, start and end zero and a rotation of
        /// a full turn, 2π.
        /// </summary>
        private void addGeometryLine(int p, double x, double y, double x2, int v, int type = -1, int rdsType = 0, double rdsRadius = 0, int sourceIndex = 0)
        {
            addGeometryArc(p, x, y, x2, x2, 0, 0, System.Math.PI * 2, v, type, rdsType, rdsRadius, sourceIndex);
        }

        /// <summary>
        /// Writes a kind-6 record. p is replaced by the drafter offset when that nullable has a
        /// value: offset empty and p 3 gives 3, offset 5 gives 5.
        /// </summary>
        private void addGeometryArc(int p, double x, double y, double x2, double a, double s, double e, double rot, int v, int type = -1, int rdsType = 0, double rdsRadius = 0, int sourceIndex = 0)
        {
            _iniFile.Part.Geometries.AddValue(getSectionName(Localization.nest_GeometriesTableName), 6, getDrafterOffset().GetValueOrDefault(p), x, y, a, x2, s, e, rot, type, v, rdsType, rdsRadius, (sourceIndex > 0) ? sourceIndex.ToString() : string.Empty);
        }

        /// <summary>
        /// Kind-0 record; unlike arcs, p is written as given and not replaced by the drafter
        /// offset.
        /// </summary>
        private void addGeometryPoint(int p, double x, double y, double r, double angle, int v, int type = -1, int wtype = 0, double pRadius = 0, int sourceIndex = 0)
        {
            _iniFile.Part.Geometries.AddValue(getSectionName(Localization.nest_GeometriesTableName), 0, p, x, y, r, angle, type, v, wtype, pRadius, (sourceIndex > 0) ? sourceIndex.ToString() : string.Empty);
        }

        /// <summary>
        /// Kind-9 record written under the plain table name rather than getSectionName, and
        /// sourceIndex goes out as a number even when it is 0.
        /// </summary>
        private void addGeometryRect(int p, double x, double y, double x2, double y2, int v, double rx = 1, double ry = 1, int type = -1, int t = 31, int wtype = 0, int sourceIndex = 0)
        {
            _iniFile.Part.Geometries.AddValue(Localization.nest_GeometriesTableName, 9, p, x, y, x2, y2, v, rx, ry, type, t, wtype, sourceIndex);
        }

        /// <summary>
        /// Kind-2 record with the text position, height and weight.
        /// </summary>
        private void addTexts(int p, double x, double y, double height, int v, int type = -1, double weight = 0.0)
        {
            _iniFile.Part.Geometries.AddValue(Localization.nest_GeometriesTableName, 2, p, x, y, type, v, height, weight);
        }
        private void addReference(double x, double y, StartingPointType refX, StartingPointType refY, double refXX, double refYY, int v = -1)
        {
            // Packs both reference kinds into one code: with refX as enum value 1 and refY as 2
            // the code is 100 + 10 + 2 = 112. It is computed before the zeroing below, so a NONE
            // axis still adds its enum value.
            int refType = 100 + 10 * (int)refX + (int)refY;
            if (refX == StartingPointType.NONE)
            {
                refXX = 0;
            }
            if (refY == StartingPointType.NONE)
            {
                refYY = 0;
            }
            // Written as a kind-2 record with p fixed at 0, the same kind used by addTexts.
            _iniFile.Part.Geometries.AddValue(Localization.nest_GeometriesTableName, 2, 0, x, y, v, refType, refXX, refYY);
        }

        /// <summary>
        /// Does nothing for a null or empty list. The first hole of each PartHoleProperties key
        /// goes through notch creation; later holes whose properties match, under the dictionary's
        /// comparison, only append their point arrays to the cached updater.
        /// </summary>
        private void AddHoles(List<PartHole> holes, bool isFabjob, bool notchMarking, DprGenerationMethod dprMethod, double offset, int decalBackCount, bool openEnded)
        {
            if (holes != null && holes.Count > 0)
            {
                _type = ToolingType.Hole;

                var drafterDprFileUpdatersByPartHoleProperties = new Dictionary<PartHoleProperties, IDrafterDprFileUpdater>();
                // offsetBackDecal starts one past decalBackCount and grows with each sloped
                // polygon hole; modeleChamfers counts sloped holes across the whole list, skipped
                // ones included. With decalBackCount 2 and three sloped holes, the first polygon
                // helper gets 6 and 3.
                int offsetBackDecal = decalBackCount + 1;

                var modeleChamfers = holes.Count(itm => itm.SlopedAngle != 0);

                foreach (PartHole hole in holes)
                {
                    // Holes off the top plane and discarded holes write nothing; the log line
                    // tells the two cases apart.
                    if (hole.RefPoints.Plane != PartPlane.Top || hole.Status == ToolingStatus.Discard)
                    {
                        if (hole.RefPoints.Plane != PartPlane.Top && hole.Status != ToolingStatus.Discard)
                        {
                            OnLog(LogEventType.Debug, "NOTCHES TO MARK !" + hole.ToString());
                        }
                        else
                        {
                            OnLog(LogEventType.Debug, "DISCARDED NOTCH, NOTHING TO MARK !" + hole.ToString());
                        }
                        continue;
                    }

                    // Holes carrying a profile option are skipped entirely.
                    if (hole.Options != null && hole.Options.Any(itm => itm.Type == PartHoleOptionType.Profil))
                    {
                        OnLog(LogEventType.Debug, "this notch is a profile, no NOTCH TO MARK: " + hole.ToString());
                        continue;
                    }

                    PartHoleProperties props = new PartHoleProperties(hole);
                    // Cleared before the lookup so the dispatch below starts from null when no
                    // updater is cached for these properties.
                    _drafterDprFileUpdater = null;
                    if (drafterDprFileUpdatersByPartHoleProperties.TryGetValue(props, out _drafterDprFileUpdater))
                    {
                        _drafterDprFileUpdater.ListPoints.AddRange(new List<double[,]>(hole.GetPointsArray()));
                    }
                    else
                    {
                        var part = hole.Geometry;
                        switch (part)
                        {
                            case PartHoleGeometry.Circle:
                                // A circular zero-depth hole gets diameter 2 × radius; when a
                                // drilling tool exists and the diameter is within the milling
                                // maximum, the hole is turned into a slot and handled by the slot
                                // branch below. Radius 4 gives 8, and with a maximum of 10 it
                                // becomes a slot.
                                if (hole.Process == PartHoleProcess.Hole && props.Depth == 0)
                                {
                                    props.Diameter = props.Radius * 2;
                                    GenericTool Drill = GetToolPartGeometry(hole, ToolType.Drilling, props, 2, true, false, 0, false, false);

                                    if (Drill != null && props.Diameter <= _wsParamGetter.GetMillingMaxDiameter(WsId, _processingCode))
                                    {
                                        hole.Process = PartHoleProcess.Slot;
                                    }

                                    // With no drilling tool, a router is looked up from the hole's
                                    // width, length and positive angle. If one is found, the
                                    // contour midpoint and router are queued for this ini file and
                                    // the hole is finished; with no router it falls through to the
                                    // branches below.
                                    if (Drill == null)
                                    {
                                        GenericTool Router = _wsParamGetter.GetTool(WsId, _processingCode, ToolType.Router, hole.Width, null, null, false, 52, hole.Length, Utility.GetPositiveAngleDegree(hole.Angle), true);

                                        if (Router != null)
                                        {
                                            List<Point3D> points = new List<Point3D>();
                                            points.Add(hole.GetContour(false).MidPoint);

                                            if (DprFileUpdater != null)
                                            {
                                                List<IDrafterDprFileUpdater> items;
                                                if (DprFileUpdater.TryGetValue(_iniFile.Name, out items))
                                                {
                                                    items.Add(new DrafterDprFileUpdater(props.Diameter, props.Angle, new List<Point3D>(points), Router));
                                                }
                                            }
                                            // This continue also skips the caching step at the
                                            // end, so another hole with the same properties is
                                            // processed from scratch.
                                            continue;
                                        }
                                    }
                                }

                                // Slots and holes with depth get a slot notch, with the diameter
                                // reset to the hole's own Diameter.
                                if (hole.Process == PartHoleProcess.Slot || (hole.Process == PartHoleProcess.Hole && props.Depth > 0))
                                {
                                    props.Diameter = hole.Diameter;
                                    addSlotNotch(hole, props, false, 0, null);
                                }
                                else
                                {
                                    // Other circular holes are only written for fabjobs; the
                                    // offset comes from the drafter offset except for the SMA
                                    // method, which keeps 0.
                                    if (isFabjob)
                                    {
                                        int offsetValue = 0;
                                        if (dprMethod != DprGenerationMethod.SMA)
                                        {
                                            offsetValue = (int)getDrafterOffset().GetValueOrDefault();
                                        }
                                        addCircleNotch(hole, 0, offsetValue, 0, 0, 0);
                                    }
                                }

                                break;
                            case PartHoleGeometry.Triangle:
                                // Triangles get the chamfer count plus the current back offset
                                // along with the offset itself.
                                addTriangleAndSquareNotch(hole, isFabjob, notchMarking, offset, modeleChamfers + offsetBackDecal, offsetBackDecal, dprMethod, openEnded);
                                break;
                            default:
                                addPolygonHoleNotch(hole, isFabjob, notchMarking, offset, modeleChamfers + offsetBackDecal, offsetBackDecal, dprMethod);

                                // Incremented after the call, so the next sloped polygon hole gets
                                // the next back offset.
                                if (hole.SlopedAngle != 0)
                                {
                                    offsetBackDecal++;
                                }
                                break;
                        }

                        // Caches the updater left by the notch helper so later holes with equal
                        // properties reuse it instead of creating new notches.
                        if (drafterDprFileUpdatersByPartHoleProperties != null && _drafterDprFileUpdater != null)
                        {
                            drafterDprFileUpdatersByPartHoleProperties.Add(props, _drafterDprFileUpdater);
                        }
                    }
                }
            }
        }
        #endregion IDrafterIniFile Creation
    }
}
