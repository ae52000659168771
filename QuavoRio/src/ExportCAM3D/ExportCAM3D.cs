/*
 * Runs a CAM3D export from the Tekla model on a background worker form: Export re-creates every
 * per-run table, checks the model, creates the Cam3D target or one target per phase, reads the
 * Tekla advanced options and a code page, runs either a base-data export or a model export, and
 * then writes the result. The helpers ModelChecker, BaseDataExport, ModelExport, DstvExport and
 * Cam3DConverter are each built on this instance, and the many get/set properties expose the
 * shared tables, units and paths to them. The order is fixed: the tables must exist before
 * CreateCam3D reads exportPhases, and ReadTeklaOptions must succeed before any export step because
 * it sets units, paths, plate name and hole rounding. Output is one file for the project or one
 * file per PhasesCam3D entry, chosen by the user's file-export option. Cancellation on the worker
 * form is checked before each stage.
 */
namespace QuavoRio.ExportCAM3D
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.CompanyData;
    using ValvoNia.Cad.Cam3D.File;
    using ValvoNia.Cad.Cam3D.Lotting;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Tekla;
    using ValvoNia.UI;
    using Jalvavel.Forms;
    using QuavoRio.Api;
    using QuavoRio.Api.Filtering;
    using QuavoRio.Api.Geometry3d;
    using QuavoRio.Api.Model;
    using QuavoRio.Api.Model.UI;
    using QuavoRio.Application;
    using QuavoRio.ExportCAM3D.Export;
    using QuavoRio.ExportCAM3D.Export.ProjectStructure;
    using static ValvoNia.Base.Traduction;
    using static ValvoNia.Resources.Strings;
    using Part = QuavoRio.ExportCAM3D.Export.ProjectStructure.Part;
    using Math = System.Math;
    using Directory = System.IO.Directory;
    using Log = ValvoNia.Base.Log;
    using Encoding = System.Text.Encoding;

    /// <summary>
    /// The export CAM3s D.
    /// </summary>
    internal sealed class ExportCAM3D : TeklaStructures
    {
        /// <summary>
        /// The length nb decimals
        /// </summary>
        internal const int LengthNbDecimals = 2;

        /// <summary>
        /// The matrix nb decimals
        /// </summary>
        internal const int MatrixNbDecimals = 6;

        /// <summary>
        /// The cam3 d.
        /// </summary>
        private Cam3D cam3D;

        /// <summary>
        /// The converter.
        /// </summary>
        private Cam3DConverter converter;

        /// <summary>
        /// The checking status.
        /// </summary>
        private ModelExportCheckingStatus checkingStatus;

        /// <summary>
        /// The export log filepath.
        /// </summary>
        private string exportLogFilepath;

        /// <summary>
        /// The log file.
        /// </summary>
        private ExportLogFile logFile;

        /// <summary>
        /// The dstv export.
        /// </summary>
        private DstvExport dstvExport;

        /// <summary>
        /// The phases cam3 d.
        /// </summary>
        private Dictionary<int, Cam3D> phasesCam3D;

        /// <summary>
        /// The export phases.
        /// </summary>
        private List<IPhase> exportPhases;

        /// <summary>
        /// The ass phases.
        /// </summary>
        private Dictionary<int, IPhase> assPhases;

        /// <summary>
        /// The errors log.
        /// </summary>
        private List<string> errorsLog;

        /// <summary>
        /// The ass ids.
        /// </summary>
        private List<int> assIds;

        /// <summary>
        /// The part ids.
        /// </summary>
        private List<int> partIds;

        /// <summary>
        /// The ass ids exported.
        /// </summary>
        private List<int> assIdsExported;

        /// <summary>
        /// The part ids exported.
        /// </summary>
        private List<int> partIdsExported;

        /// <summary>
        /// The invalid number parts.
        /// </summary>
        private List<string> invalidNumberParts;

        /// <summary>
        /// The invalid number ass.
        /// </summary>
        private List<string> invalidNumberAss;

        /// <summary>
        /// The error parts.
        /// </summary>
        private Dictionary<IPart, string> errorParts;

        /// <summary>
        /// The assembly name ids.
        /// </summary>
        private Dictionary<string, List<int>> assemblyNameIds;

        /// <summary>
        /// The part name ids.
        /// </summary>
        private Dictionary<string, List<int>> partNameIds;

        /// <summary>
        /// The assembly id names.
        /// </summary>
        private Dictionary<int, string> assemblyIdNames;

        /// <summary>
        /// The part id names.
        /// </summary>
        private Dictionary<int, string> partIdNames;

        /// <summary>
        /// The drawing assembly ids links.
        /// </summary>
        private Dictionary<int, int> drawingAssemblyIdsLinks;

        /// <summary>
        /// The assembly part ids links.
        /// </summary>
        private Dictionary<int, List<int>> assemblyPartIdsLinks;

        /// <summary>
        /// The lot assembly ids links.
        /// </summary>
        private Dictionary<string, List<int>> lotAssemblyIdsLinks;

        /// <summary>
        /// The assembly coordinate systems.
        /// </summary>
        private Dictionary<int, ICoordinateSystem> assemblyCoordinateSystems;

        /// <summary>
        /// The part coordinate systems.
        /// </summary>
        private Dictionary<int, ICoordinateSystem> partCoordinateSystems;

        /// <summary>
        /// The iparts guids.
        /// </summary>
        private Dictionary<int, Part> ipartsGuids;

        /// <summary>
        /// The iparts time span.
        /// </summary>
        private Dictionary<Part, TimeSpan> ipartsTimeSpan;

        /// <summary>
        /// The global plane.
        /// </summary>
        private ITransformationPlane globalPlane;

        /// <summary>
        /// The part solid.
        /// </summary>
        private Dictionary<int, ISolid> partSolid;

        /// <summary>
        /// The part bolts.
        /// </summary>
        private Dictionary<IPart, List<IPart>> partBolts;

        /// <summary>
        /// The treated bolts.
        /// </summary>
        private List<IBoltGroup> treatedBolts;

        /// <summary>
        /// The profiles.
        /// </summary>
        private Dictionary<string, Profile> profiles;

        /// <summary>
        /// The material types.
        /// </summary>
        private Dictionary<string, MaterialType> materialTypes;

        /// <summary>
        /// The materials.
        /// </summary>
        private Dictionary<string, Material> materials;

        /// <summary>
        /// The folding parameters.
        /// </summary>
        private List<FoldingParameter> foldingParameters;

        /// <summary>
        /// The lots.
        /// </summary>
        private Dictionary<string, Job> lots;

        /// <summary>
        /// The environment.
        /// </summary>
        private string environment;

        /// <summary>
        /// The profile unit.
        /// </summary>
        private Unite profileUnit;

        /// <summary>
        /// The part unit.
        /// </summary>
        private Unite partUnit;

        /// <summary>
        /// The system path.
        /// </summary>
        private string systemPath;

        /// <summary>
        /// The firm path.
        /// </summary>
        private string firmPath;

        /// <summary>
        /// The inp files path.
        /// </summary>
        private string inpFilesPath;

        /// <summary>
        /// The hole diameter rounding.
        /// </summary>
        private double holeDiameterRounding;

        /// <summary>
        /// The plate name.
        /// </summary>
        private string plateName;

        /// <summary>
        /// The bolts.
        /// </summary>
        private Dictionary<IBoltGroup, int> bolts;

        /// <summary>
        /// The existing bolts.
        /// </summary>
        private Dictionary<string, double> existingBolts;

        /// <summary>
        /// The bolt file directory.
        /// </summary>
        private string boltFileDirectory;

        /// <summary>
        /// The deformed pieces.
        /// </summary>
        private List<Part> deformedPieces;

        /// <summary>
        /// Gets the application.
        /// </summary>
        /// <value>
        /// The application.
        /// </value>
        internal ExportCAM3DApplication Application
            => application as ExportCAM3DApplication;

        /// <summary>
        /// Gets the BGWFApplication.
        /// </summary>
        /// <value>
        /// The BGWFApplication.
        /// </value>
        internal BackGroundWorkerForm BgwfApplication
            => bgwfApplication;

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>
        /// The options.
        /// </value>
        public ExportCAM3DFormSettings Options
            => Application?.Settings.FormSettings;

        /// <summary>
        /// Gets or sets the ass ids.
        /// </summary>
        /// <value>
        /// The ass ids.
        /// </value>
        public List<int> AssIds
        {
            // The fields behind these collection properties are replaced with new, empty instances
            // at the start of every Export run. A list or dictionary obtained through a getter
            // before Export runs is therefore not the one that run fills. A setter replaces the
            // field itself, so every later read through the getter sees the new object.
            get
            {
                return assIds;
            }
            set
            {
                assIds = value;
            }
        }

        /// <summary>
        /// Gets or sets the part ids.
        /// </summary>
        /// <value>
        /// The part ids.
        /// </value>
        public List<int> PartIds
        {
            get
            {
                return partIds;
            }
            set
            {
                partIds = value;
            }
        }

        /// <summary>
        /// Gets or sets the converter.
        /// </summary>
        /// <value>
        /// The converter.
        /// </value>
        public Cam3DConverter Converter
        {
            // Export assigns a new Cam3DConverter built on this instance right after the log file
            // is created. Before the first run this holds whatever was set through this property,
            // and Dispose sets it back to null.
            get
            {
                return converter;
            }

            set
            {
                converter = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the plate.
        /// </summary>
        /// <value>
        /// The name of the plate.
        /// </value>
        public string PlateName
        {
            // ReadTeklaOptions resets this to an empty string and then reads
            // XS_USER_CAM_PLATE_NAME into it. An empty option value is replaced by PlateMark, so
            // after a successful read this never holds an empty string unless PlateMark is empty.
            get
            {
                return plateName;
            }
            set
            {
                plateName = value;
            }
        }

        /// <summary>
        /// Gets or sets the profile unit.
        /// </summary>
        /// <value>
        /// The profile unit.
        /// </value>
        public Unite ProfileUnit
        {
            // ReadTeklaOptions resets this to Unite.Mm on every call. It becomes Unite.Inch only
            // when XS_USER_CAM_PROFILE_UNIT contains an underscore and the remaining digits read
            // as 3, 4, 5 or 6.
            get
            {
                return profileUnit;
            }

            set
            {
                profileUnit = value;
            }
        }

        /// <summary>
        /// Gets or sets the cam3 d.
        /// </summary>
        /// <value>
        /// The cam3 d.
        /// </value>
        public Cam3D Cam3D
        {
            // This is the target for single-file output. CreateCam3D assigns it only for a
            // base-data export, or for a model export in one-file-per-project mode. Per-drawing
            // model exports use PhasesCam3D instead. Export does not reset this field, so it keeps
            // its last value until CreateCam3D or this setter replaces it.
            get
            {
                return cam3D;
            }
            set
            {
                cam3D = value;
            }
        }

        /// <summary>
        /// Gets or sets the dstv export.
        /// </summary>
        /// <value>
        /// The dstv export.
        /// </value>
        public DstvExport DstvExport
        {
            // Export replaces this on every run with a new DstvExport built on this instance.
            get
            {
                return dstvExport;
            }
            set
            {
                dstvExport = value;
            }
        }

        /// <summary>
        /// Gets or sets the firm path.
        /// </summary>
        /// <value>
        /// The firm path.
        /// </value>
        public string FirmPath
        {
            // Filled from XS_USER_CAM_FIRM_PATH. Unlike SystemPath, an empty value is accepted,
            // because ReadTeklaOptions fails here only when the option itself cannot be read.
            get
            {
                return firmPath;
            }
            set
            {
                firmPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the system path.
        /// </summary>
        /// <value>
        /// The system path.
        /// </value>
        public string SystemPath
        {
            // Filled from XS_USER_CAM_ORG_FIRM_PATH. ReadTeklaOptions returns false when the value
            // is empty, so a successful read leaves a non-empty path here.
            get
            {
                return systemPath;
            }
            set
            {
                systemPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the part id names.
        /// </summary>
        /// <value>
        /// The part id names.
        /// </value>
        public Dictionary<int, string> PartIdNames
        {
            // This table holds one name per id. PartNameIds runs the other way and keeps a list of
            // ids under each name, because several ids can share one name.
            get
            {
                return partIdNames;
            }
            set
            {
                partIdNames = value;
            }
        }

        /// <summary>
        /// Gets or sets the part name ids.
        /// </summary>
        /// <value>
        /// The part name ids.
        /// </value>
        public Dictionary<string, List<int>> PartNameIds
        {
            // Each name maps to a list of ids, so code adding to this table has to create the list
            // the first time a name appears. Export starts every run with an empty table.
            get
            {
                return partNameIds;
            }
            set
            {
                partNameIds = value;
            }
        }

        /// <summary>
        /// Gets or sets the assembly part ids links.
        /// </summary>
        /// <value>
        /// The assembly part ids links.
        /// </value>
        public Dictionary<int, List<int>> AssemblyPartIdsLinks
        {
            // Maps an assembly id to the list of its part ids. Export starts every run with an
            // empty table.
            get
            {
                return assemblyPartIdsLinks;
            }
            set
            {
                assemblyPartIdsLinks = value;
            }
        }

        /// <summary>
        /// Gets or sets the profiles.
        /// </summary>
        /// <value>
        /// The profiles.
        /// </value>
        public Dictionary<string, Profile> Profiles
        {
            // Keyed by a string. Export re-creates this table empty on every run, before
            // BaseDataExport or ModelExport receives this instance.
            get
            {
                return profiles;
            }
            set
            {
                profiles = value;
            }
        }

        /// <summary>
        /// Gets or sets the ass ids exported.
        /// </summary>
        /// <value>
        /// The ass ids exported.
        /// </value>
        public List<int> AssIdsExported
        {
            // Export starts this and PartIdsExported as new empty lists, separate from AssIds and
            // PartIds, on every run. Dispose sets all four lists to null.
            get
            {
                return assIdsExported;
            }
            set
            {
                assIdsExported = value;
            }
        }

        /// <summary>
        /// Gets or sets the part unit.
        /// </summary>
        /// <value>
        /// The part unit.
        /// </value>
        public Unite PartUnit
        {
            // ReadTeklaOptions resets this to Unite.Mm. It becomes Unite.Inch only when
            // XS_USER_CAM_PART_UNIT contains an underscore and the remaining digits read as 3, 4
            // or 5. The profile unit also accepts 6, so the two settings map the same code
            // differently.
            get
            {
                return partUnit;
            }
            set
            {
                partUnit = value;
            }
        }

        /// <summary>
        /// Gets or sets the part ids exported.
        /// </summary>
        /// <value>
        /// The part ids exported.
        /// </value>
        public List<int> PartIdsExported
        {
            get
            {
                return partIdsExported;
            }
            set
            {
                partIdsExported = value;
            }
        }

        /// <summary>
        /// Gets or sets the drawing assembly ids links.
        /// </summary>
        /// <value>
        /// The drawing assembly ids links.
        /// </value>
        public Dictionary<int, int> DrawingAssemblyIdsLinks
        {
            // Both key and value are ints, so each key links to exactly one id. Export re-creates
            // this table empty on every run.
            get
            {
                return drawingAssemblyIdsLinks;
            }
            set
            {
                drawingAssemblyIdsLinks = value;
            }
        }

        /// <summary>
        /// Gets or sets the lots.
        /// </summary>
        /// <value>
        /// The lots.
        /// </value>
        public Dictionary<string, Job> Lots
        {
            // Keyed by a string and holding Job objects. Export starts every run with an empty
            // table.
            get
            {
                return lots;
            }
            set
            {
                lots = value;
            }
        }

        /// <summary>
        /// Gets or sets the lot assembly ids links.
        /// </summary>
        /// <value>
        /// The lot assembly ids links.
        /// </value>
        public Dictionary<string, List<int>> LotAssemblyIdsLinks
        {
            // Each lot key holds a list of assembly ids. Export starts every run with an empty
            // table.
            get
            {
                return lotAssemblyIdsLinks;
            }
            set
            {
                lotAssemblyIdsLinks = value;
            }
        }

        /// <summary>
        /// Gets or sets the log file.
        /// </summary>
        /// <value>
        /// The log file.
        /// </value>
        public ExportLogFile LogFile
        {
            // Export replaces this on every run with an ExportLogFile at the process-named log
            // path in the working directory. Only a successful model export flushes it and hands
            // its path to the worker form.
            get
            {
                return logFile;
            }
            set
            {
                logFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the assembly id names.
        /// </summary>
        /// <value>
        /// The assembly id names.
        /// </value>
        public Dictionary<int, string> AssemblyIdNames
        {
            // Holds one name per assembly id. AssemblyNameIds keeps the reverse lookup, with a
            // list of ids under each name.
            get
            {
                return assemblyIdNames;
            }
            set
            {
                assemblyIdNames = value;
            }
        }

        /// <summary>
        /// Gets or sets the assembly name ids.
        /// </summary>
        /// <value>
        /// The assembly name ids.
        /// </value>
        public Dictionary<string, List<int>> AssemblyNameIds
        {
            get
            {
                return assemblyNameIds;
            }
            set
            {
                assemblyNameIds = value;
            }
        }

        /// <summary>
        /// Gets or sets the global plane.
        /// </summary>
        /// <value>
        /// The global plane.
        /// </value>
        public ITransformationPlane GlobalPlane
        {
            // SetupGlobalCS sets this from the first grid's coordinate system, or else from the
            // active view's coordinate system. When neither is available it is left unchanged and
            // the status becomes Error.
            get
            {
                return globalPlane;
            }
            set
            {
                globalPlane = value;
            }
        }

        /// <summary>
        /// Gets or sets the errors log.
        /// </summary>
        /// <value>
        /// The errors log.
        /// </value>
        public List<string> ErrorsLog
        {
            // Export starts every run with a new empty list.
            get
            {
                return errorsLog;
            }
            set
            {
                errorsLog = value;
            }
        }

        /// <summary>
        /// Gets or sets the material types.
        /// </summary>
        /// <value>
        /// The material types.
        /// </value>
        public Dictionary<string, MaterialType> MaterialTypes
        {
            // Export re-creates this and Materials empty on every run. BaseDataExport is given
            // this instance after that reset.
            get
            {
                return materialTypes;
            }
            set
            {
                materialTypes = value;
            }
        }

        /// <summary>
        /// Gets or sets the materials.
        /// </summary>
        /// <value>
        /// The materials.
        /// </value>
        public Dictionary<string, Material> Materials
        {
            get
            {
                return materials;
            }
            set
            {
                materials = value;
            }
        }

        /// <summary>
        /// Gets or sets the folding parameters.
        /// </summary>
        /// <value>
        /// The folding parameters.
        /// </value>
        public List<FoldingParameter> FoldingParameters
        {
            // A model export calls ReadBaseData with only its third flag set, so folding
            // parameters are the one base-data catalog loaded before ModelExport runs.
            get
            {
                return foldingParameters;
            }
            set
            {
                foldingParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the assembly coordinate systems.
        /// </summary>
        /// <value>
        /// The assembly coordinate systems.
        /// </value>
        public Dictionary<int, ICoordinateSystem> AssemblyCoordinateSystems
        {
            // Coordinate systems are keyed by int ids. Assemblies and parts have separate tables,
            // and both start empty on every run.
            get
            {
                return assemblyCoordinateSystems;
            }
            set
            {
                assemblyCoordinateSystems = value;
            }
        }

        /// <summary>
        /// Gets or sets the part coordinate systems.
        /// </summary>
        /// <value>
        /// The part coordinate systems.
        /// </value>
        public Dictionary<int, ICoordinateSystem> PartCoordinateSystems
        {
            get
            {
                return partCoordinateSystems;
            }
            set
            {
                partCoordinateSystems = value;
            }
        }

        /// <summary>
        /// Gets or sets the iparts guids.
        /// </summary>
        /// <value>
        /// The iparts guids.
        /// </value>
        public Dictionary<int, Part> IpartsGuids
        {
            // Maps an int id to the project-structure Part (aliased at the top of the file), not
            // to a model IPart.
            get
            {
                return ipartsGuids;
            }
            set
            {
                ipartsGuids = value;
            }
        }

        /// <summary>
        /// Gets or sets the part solid.
        /// </summary>
        /// <value>
        /// The part solid.
        /// </value>
        public Dictionary<int, ISolid> PartSolid
        {
            // Solids are keyed by int id. Export starts every run with an empty table.
            get
            {
                return partSolid;
            }
            set
            {
                partSolid = value;
            }
        }

        /// <summary>
        /// Gets or sets the part bolts.
        /// </summary>
        /// <value>
        /// The part bolts.
        /// </value>
        public Dictionary<IPart, List<IPart>> PartBolts
        {
            // Keyed by model IPart. Each key holds a list of IPart values, and the table starts
            // empty on every run.
            get
            {
                return partBolts;
            }
            set
            {
                partBolts = value;
            }
        }

        /// <summary>
        /// Gets or sets the treated bolts.
        /// </summary>
        /// <value>
        /// The treated bolts.
        /// </value>
        public List<IBoltGroup> TreatedBolts
        {
            // Export starts every run with an empty list. Bolts maps bolt groups to ints in a
            // separate table.
            get
            {
                return treatedBolts;
            }
            set
            {
                treatedBolts = value;
            }
        }

        /// <summary>
        /// Gets or sets the diameter of the hole rounding.
        /// </summary>
        /// <value>
        /// The diameter of the hole rounding.
        /// </value>
        public double HoleDiameterRounding
        {
            // ReadTeklaOptions sets this from XS_FIRM_CAM_TRSH. Any value within 0.000001 of zero,
            // including text that converts to 0, becomes 0.01, so the value here is never zero
            // after a successful read.
            get
            {
                return holeDiameterRounding;
            }
            set
            {
                holeDiameterRounding = value;
            }
        }

        /// <summary>
        /// Gets or sets the iparts time span.
        /// </summary>
        /// <value>
        /// The iparts time span.
        /// </value>
        public Dictionary<Part, TimeSpan> IpartsTimeSpan
        {
            // Keyed by the project-structure Part type and holding a TimeSpan for each. Export
            // starts every run with an empty table.
            get
            {
                return ipartsTimeSpan;
            }
            set
            {
                ipartsTimeSpan = value;
            }
        }

        /// <summary>
        /// Gets or sets the error parts.
        /// </summary>
        /// <value>
        /// The error parts.
        /// </value>
        public Dictionary<IPart, string> ErrorParts
        {
            // Each model part maps to one string, so a second entry for the same IPart must
            // overwrite the first, not be added again.
            get
            {
                return errorParts;
            }
            set
            {
                errorParts = value;
            }
        }

        /// <summary>
        /// Gets or sets the invalid number parts.
        /// </summary>
        /// <value>
        /// The invalid number parts.
        /// </value>
        public List<string> InvalidNumberParts
        {
            // This list and InvalidNumberAss both start empty on every run.
            get
            {
                return invalidNumberParts;
            }
            set
            {
                invalidNumberParts = value;
            }
        }

        /// <summary>
        /// Gets or sets the invalid number ass.
        /// </summary>
        /// <value>
        /// The invalid number ass.
        /// </value>
        public List<string> InvalidNumberAss
        {
            get
            {
                return invalidNumberAss;
            }
            set
            {
                invalidNumberAss = value;
            }
        }

        /// <summary>
        /// Gets or sets the phases cam3 d.
        /// </summary>
        /// <value>
        /// The phases cam3 d.
        /// </value>
        public Dictionary<int, Cam3D> PhasesCam3D
        {
            // Keyed by phase number. In per-drawing mode CreateCam3D adds one Cam3D for each entry
            // of ExportPhases, and WriteFilePerDrawing writes one file for each non-null value.
            get
            {
                return phasesCam3D;
            }
            set
            {
                phasesCam3D = value;
            }
        }

        /// <summary>
        /// Gets or sets the export phases.
        /// </summary>
        /// <value>
        /// The export phases.
        /// </value>
        public List<IPhase> ExportPhases
        {
            // CreateCam3D iterates this list to build the per-phase Cam3D targets. Whatever phases
            // it holds at that point decide which files a per-drawing export can produce.
            get
            {
                return exportPhases;
            }
            set
            {
                exportPhases = value;
            }
        }

        /// <summary>
        /// Gets or sets the ass phases.
        /// </summary>
        /// <value>
        /// The ass phases.
        /// </value>
        public Dictionary<int, IPhase> AssPhases
        {
            // Export assigns a new empty table through this property, not through the field, on
            // every run.
            get
            {
                return assPhases;
            }
            set
            {
                assPhases = value;
            }
        }

        /// <summary>
        /// Gets or sets the bolts.
        /// </summary>
        /// <value>
        /// The bolts.
        /// </value>
        public Dictionary<IBoltGroup, int> Bolts
        {
            // Bolt groups are the keys and ints the values. Export starts every run with an empty
            // table.
            get
            {
                return bolts;
            }
            set
            {
                bolts = value;
            }
        }

        /// <summary>
        /// Gets or sets the existing bolts.
        /// </summary>
        /// <value>
        /// The existing bolts.
        /// </value>
        public Dictionary<string, double> ExistingBolts
        {
            // Keyed by string with a double value. Export starts every run with an empty table.
            get
            {
                return existingBolts;
            }
            set
            {
                existingBolts = value;
            }
        }

        /// <summary>
        /// Gets or sets the bolt file directory.
        /// </summary>
        /// <value>
        /// The bolt file directory.
        /// </value>
        public string BoltFileDirectory
        {
            // Export resets this to an empty string on every run, so any directory needed during
            // the run has to be set again by the export helpers.
            get
            {
                return boltFileDirectory;
            }
            set
            {
                boltFileDirectory = value;
            }
        }

        /// <summary>
        /// Gets or sets the deformed pieces.
        /// </summary>
        /// <value>
        /// The deformed pieces.
        /// </value>
        public List<Part> DeformedPieces
        {
            // Export assigns a new empty list through this property on every run.
            get
            {
                return deformedPieces;
            }
            set
            {
                deformedPieces = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportCAM3D"/> class.
        /// </summary>
        /// <param name="application">
        /// The application.
        /// </param>
        internal ExportCAM3D(QuavoRio.Application.TeklaApplication application) : base(application)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportCAM3D"/> class.
        /// </summary>
        /// <param name="type">
        /// The type.
        /// </param>
        public ExportCAM3D(ValvoNia.Cad.Tekla.TeklaApplication type) : base(type)
        {
        }

        /// <summary>
        /// Handle all free resources.
        /// </summary>
        internal override void Dispose()
        {
            // Only the Cam3D, the converter and the four id lists are released here. Every other
            // table keeps its last contents until the next Export run replaces it.
            cam3D = null;
            converter = null;
            assIds = null;
            partIds = null;
            assIdsExported = null;
            partIdsExported = null;
            base.Dispose();
        }

        /// <summary>
        /// Exports this instance.
        /// </summary>
        internal void Export()
        {
            // Export does nothing when no worker form is attached or when a cancel is already
            // pending. Every later step reports through bgwfApplication and would fail without
            // one.
            if (bgwfApplication != null)
            {
                if (!bgwfApplication.CancellationPending)
                {
                    // The status of a previous run is cleared before anything else happens. The
                    // model check below overwrites it.
                    checkingStatus = ModelExportCheckingStatus.Valid;

                    {
                        // Every shared table is replaced with a new, empty instance before any
                        // helper runs, so data from an earlier export does not carry into this
                        // one. CreateCam3D reads exportPhases and writes phasesCam3D, so this
                        // block must stay before that call. The cam3D field is not reset here.
                        assIds = new List<int>();
                        partIds = new List<int>();

                        assIdsExported = new List<int>();
                        partIdsExported = new List<int>();

                        partNameIds = new Dictionary<string, List<int>>();
                        drawingAssemblyIdsLinks = new Dictionary<int, int>();

                        partIdNames = new Dictionary<int, string>();
                        lots = new Dictionary<string, Job>();

                        existingBolts = new Dictionary<string, double>();
                        boltFileDirectory = string.Empty;

                        lotAssemblyIdsLinks = new Dictionary<string, List<int>>();
                        assemblyCoordinateSystems = new Dictionary<int, ICoordinateSystem>();

                        partCoordinateSystems = new Dictionary<int, ICoordinateSystem>();
                        ipartsGuids = new Dictionary<int, Part>();

                        foldingParameters = new List<FoldingParameter>();
                        assemblyNameIds = new Dictionary<string, List<int>>();

                        invalidNumberAss = new List<string>();
                        phasesCam3D = new Dictionary<int, Cam3D>();

                        errorParts = new Dictionary<IPart, string>();
                        ipartsTimeSpan = new Dictionary<Part, TimeSpan>();

                        // A new DstvExport is built on this instance for each run, after the
                        // tables above exist.
                        dstvExport = new DstvExport(this);
                        invalidNumberParts = new List<string>();

                        exportPhases = new List<IPhase>();
                        AssPhases = new Dictionary<int, IPhase>();

                        treatedBolts = new List<IBoltGroup>();
                        bolts = new Dictionary<IBoltGroup, int>();

                        partSolid = new Dictionary<int, ISolid>();
                        partBolts = new Dictionary<IPart, List<IPart>>();

                        materialTypes = new Dictionary<string, MaterialType>();
                        materials = new Dictionary<string, Material>();

                        assemblyPartIdsLinks = new Dictionary<int, List<int>>();
                        assemblyIdNames = new Dictionary<int, string>();

                        profiles = new Dictionary<string, Profile>();

                        errorsLog = new List<string>();
                        DeformedPieces = new List<Part>();
                    }
                    // The working directory must exist before the log path is built inside it.
                    // Both write methods repeat the same check before they save.
                    if (!Directory.Exists(Application.WorkingDirectory))
                    {
                        Directory.CreateDirectory(Application.WorkingDirectory);
                    }
                    // The log file is named after the running process. For example, a process
                    // named Export writes Export.log in the working directory, so every run uses
                    // the same file.
                    exportLogFilepath = Path.Combine(
                            Application.WorkingDirectory,
                            Process.GetCurrentProcess().ProcessName + ".log");
                    logFile = new ExportLogFile(exportLogFilepath);
                    {
                        // The start time is formatted with the general short pattern, which gives
                        // the short date and short time. It is passed to logFile.Flush at the end
                        // of a successful model export.
                        var ws = DateTime.Now;
                        var time = ws.ToString("g");
                        // The log file is reset before the first log entry of the run, and the
                        // converter is created before the model check so that it is available to
                        // everything that follows.
                        logFile.Reset();
                        Log.WriteLog(LogEventType.Debug, "Begining export...", "ExportCAM3D");
                        converter = new Cam3DConverter(this);

                        // Vérifie que l'objet est dans un état correct pour l'exportation:
                        checkingStatus = new ModelChecker(this).CheckModel();
                        // CreateCam3D runs after the model check and before its result is
                        // examined, so the Cam3D targets exist even when the export then aborts.
                        // In per-drawing mode it creates one target for each phase that
                        // exportPhases holds at this moment.
                        CreateCam3D();
                        // Any status other than Valid goes through the switch. Because exit starts
                        // as true, every status not listed, and every listed status except an
                        // accepted NumberingNotUpToDate, ends the export.
                        if (checkingStatus != ModelExportCheckingStatus.Valid)
                        {
                            bool exit = true;
                            switch (checkingStatus)
                            {
                                // Dialogs go through MultiThreading.InvokeMethod with the main
                                // form, because this method runs under the background worker and
                                // Windows Forms controls belong to the thread that created them.
                                // This warning joins two messages with a newline.
                                case ModelExportCheckingStatus.EmptySelection:
                                    {
                                        MultiThreading.InvokeMethod(
                                            Application.Main.Form, new MethodInvoker(
                                                delegate
                                                {
                                                    MessageBox.Show(
                                                        Application.Main.Form,
                                                        TradWord(EmptySelectionMsg) + System.Environment.NewLine +
                                                        TradWord(DeselectOBJSMsg),
                                                        Application.Name,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning);
                                                }));
                                        break;
                                    }

                                // Passes the method group IncorrectProgramVersion, which shows an
                                // OK-only error box, and then falls through to the abort below.
                                case ModelExportCheckingStatus.IncorrectProgramVersion:
                                    {
                                        MultiThreading.InvokeMethod(
                                            Application.Main.Form,
                                            new MethodInvoker(IncorrectProgramVersion));
                                        break;
                                    }

                                // An invalid model name shows an error box and then aborts.
                                case ModelExportCheckingStatus.InvalidModelName:
                                    {
                                        MultiThreading.InvokeMethod(
                                            Application.Main.Form, new MethodInvoker(
                                                delegate
                                                {
                                                    MessageBox.Show(
                                                        Application.Main.Form,
                                                        TradWord(ModelNameFault),
                                                        Application.Name,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                                                }));
                                        break;
                                    }

                                // An empty model shows a warning and then aborts.
                                case ModelExportCheckingStatus.EmptyModel:
                                    {
                                        MultiThreading.InvokeMethod(
                                            Application.Main.Form, new MethodInvoker(
                                                delegate
                                                {
                                                    MessageBox.Show(
                                                        Application.Main.Form,
                                                        TradWord(NothingToExportMsg),
                                                        Application.Name,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning);
                                                }));
                                        break;
                                    }

                                // This is the only status the user can override. A Yes answer in
                                // the dialog clears the captured exit variable inside the
                                // delegate, and that is how the answer reaches this method.
                                case ModelExportCheckingStatus.NumberingNotUpToDate:
                                    {
                                        MultiThreading.InvokeMethod(
                                            Application.Main.Form, new MethodInvoker(
                                                delegate
                                                {
                                                    if (MessageBox.Show(
                                                            Application.Main.Form,
                                                            TradWord(NumberingNotUpToDateMsg) +
                                                            System.Environment.NewLine +
                                                            TradWord(DoYouWantToContinueMsg),
                                                            Application.Name,
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Warning) == DialogResult.Yes)
                                                    {
                                                        exit = false;
                                                    }
                                                }));

                                        // When the user continues, the status is forced to Valid
                                        // so the export block below runs. The outdated-numbering
                                        // warning is recorded in the worker log, followed by a
                                        // blank line.
                                        if (!exit)
                                        {
                                            checkingStatus = ModelExportCheckingStatus.Valid;

                                            bgwfApplication.AddLogMessage(
                                                $"{ExportLogFile.LogIx}{TradWord(NumberingNotUpToDateMsg)}{ExportLogFile.NewLineIx}");
                                            bgwfApplication.AddLogMessage(string.Empty);
                                        }

                                        break;
                                    }
                            }

                            // Aborting sets the base status to Error and writes the aborted
                            // message to both the worker log and the application log. It then
                            // returns before any option is read or any file is written.
                            if (exit)
                            {
                                status = ApplicationStatus.Error;
                                bgwfApplication.AddLogMessage(
                                    $"{ExportLogFile.LogIx}{TradWord(ExportAbortedMsg)}{ExportLogFile.NewLineIx}");
                                bgwfApplication.AddLogMessage(string.Empty);
                                Log.WriteLog(LogEventType.Error, ExportAbortedLog, "ExportCAM3D", string.Empty);
                                return;
                            }
                        }

                        // Reached with Valid when the check passed or the user accepted outdated
                        // numbering.
                        if (checkingStatus == ModelExportCheckingStatus.Valid)
                        {
                            // Arret demandé par l'utilisateur à partir du formuilaire :
                            if (!bgwfApplication.CancellationPending)
                            {
                                // If ReadTeklaOptions returns false, the export ends here without
                                // changing status. ReadTeklaOptions has already logged the option
                                // that failed, or it returned false because of cancellation.
                                Log.WriteLog(LogEventType.Debug, "Reading Tekla structures options...", "ExportCAM3D");
                                if (ReadTeklaOptions())
                                {
                                    // CodePage from TS option.
                                    if (Application.Settings.UserOptions.CodePage != CodePage.Undefined)
                                    {
                                        // A code page chosen in the user options takes priority
                                        // over the system default and is stored in Param.CodePage.
                                        Param.CodePage = Application.Settings.UserOptions.CodePage;
                                    }
                                    else
                                    {
                                        // Otherwise the CodePage enum is scanned by name for the
                                        // first member whose integer value equals the Windows code
                                        // page of the default encoding. For example, if
                                        // Encoding.Default reports a code page number and one
                                        // member is defined with that same number, that member is
                                        // chosen and the loop stops.
                                        bool codePageFound = false;
                                        // A reported Windows code page of zero or less skips the
                                        // scan and goes straight to the fallback below.
                                        if (Encoding.Default.WindowsCodePage > 0)
                                        {
                                            Enum.GetValues(typeof(CodePage));
                                            var codePages = Enum.GetNames(typeof(CodePage));
                                            for (int i = 0; i < codePages.Length; i++)
                                            {
                                                {
                                                    var codePage = codePages[i];
                                                    // Each name comes from Enum.GetNames on the same
                                                    // enum, so Enum.Parse always succeeds. It yields the
                                                    // member whose value is cast to int for the
                                                    // comparison.
                                                    var codePage2 = (CodePage)Enum.Parse(typeof(CodePage), codePage);
                                                    if ((int)codePage2 == Encoding.Default.WindowsCodePage)
                                                    {
                                                        Param.CodePage = codePage2;
                                                        codePageFound = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        // Par défaut mettre page de code française sous windows.
                                        if (!codePageFound)
                                        {
                                            // When no member matches, or the scan was skipped,
                                            // Ansi_1252 is used.
                                            Param.CodePage = CodePage.Ansi_1252;
                                        }
                                    }

                                    // Export du CAM3D.
                                    {
                                        // Export du fichier
                                        ExportType exportType = Options.SelectedExportType;
                                        // Only BaseDataExport and ModelExport do any export work.
                                        // For any other type both branches are skipped and control
                                        // goes straight to writing with whatever Cam3D targets
                                        // already exist.
                                        if (exportType != ExportType.ModelExport)
                                        {
                                            if (exportType == ExportType.BaseDataExport)
                                            {
                                                Log.WriteLog(
                                                    LogEventType.Debug,
                                                    "Creating Cam3D...",
                                                    "ExportCAM3D");
                                                // A base-data export reads and then exports exactly
                                                // the catalogs chosen in the form options. The
                                                // profile, material and folding-parameter flags are
                                                // passed in the same order to both calls.
                                                var baseDataExport = new BaseDataExport(this);
                                                baseDataExport.ReadBaseData(
                                                    Options.ExportProfileCatalog,
                                                    Options.ExportMaterialCatalog,
                                                    Options.ExportFoldingParameters);
                                                baseDataExport.ExportBaseData(
                                                    Options.ExportProfileCatalog,
                                                    Options.ExportMaterialCatalog,
                                                    Options.ExportFoldingParameters);
                                            }
                                        }
                                        else
                                        {

                                            Log.WriteLog(
                                                LogEventType.Debug,
                                                "Creating Cam3D...",
                                                "ExportCAM3D");
                                            // A model export loads only the folding parameters,
                                            // through the third flag, before ModelExport runs.
                                            // This call does not read the profile and material
                                            // catalogs.
                                            var baseDataExport = new BaseDataExport(this);
                                            baseDataExport.ReadBaseData(false, false, true);

                                            Log.WriteLog(
                                                LogEventType.Debug,
                                                "Exporting Model...",
                                                "ExportCAM3D");
                                            // ModelExport is built on this instance, which gives
                                            // it the tables, units, paths and Cam3D targets
                                            // prepared above.
                                            var modelExport = new ModelExport(this);
                                            modelExport.ExportModel();
                                        }

                                        // Ecriture du CAM3D :
                                        if (!bgwfApplication.CancellationPending)
                                        {
                                            // The result is written only if the user did not
                                            // cancel during the export step.
                                            Log.WriteLog(
                                                LogEventType.Debug,
                                                "Writting CAM3D...",
                                                "ExportCAM3D");
                                            WriteCAM3DFile();
                                            // The log file is flushed and its path handed to the
                                            // worker form only when the base status is still
                                            // Success and the export type is ModelExport.
                                            if (status == ApplicationStatus.Success)
                                            {
                                                // Close and retrieve log file.
                                                if (Options.SelectedExportType == ExportType.ModelExport)
                                                {
                                                    // Flush receives the application and the start time
                                                    // captured at the beginning of the run.
                                                    logFile?.Flush(Application, time);
                                                    bgwfApplication.LogFilePath = exportLogFilepath;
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

        /// <summary>
        /// Writes the cam3 d file.
        /// </summary>
        private void WriteCAM3DFile()
        {
            // if not cancelling :
            if (!bgwfApplication.CancellationPending)
            {
                // The writing stage is announced both as progress text and as a line in the worker
                // log.
                bgwfApplication.ReportProgress(-1, TradWord(CreationOfMessage));
                bgwfApplication.AddLogMessage(
                    $"{ExportLogFile.LogIx}{TradWord(CreationOfMessage)}{ExportLogFile.NewLineIx}");

                // Ecrit le fichier unique.
                if (Application.Settings.UserOptions.FileExportType == (int)FileExportType.OneFilePerProject)
                {
                    // One-file mode writes the single cam3D target. If that target is null, for
                    // example because CreateCam3D created nothing for the chosen export type, the
                    // method logs the problem and throws ArgumentNullException instead of writing.
                    if (cam3D == null)
                    {
                        Log.WriteLog(LogEventType.Error, Cam3DNullLog, "ExportCAM3D", string.Empty);
                        throw new ArgumentNullException(nameof(cam3D));
                    }

                    // The file wrapper receives program metadata: the Program name, the running
                    // Tekla program version, and the Organization value read from
                    // XS_USER_CAM_ENVIRONMENT.
                    Cam3DFile cam3DFile = new Cam3DFile(cam3D);
                    if (!Directory.Exists(Application.WorkingDirectory))
                    {
                        Directory.CreateDirectory(Application.WorkingDirectory);
                    }
                    cam3DFile.ProgramData = new ProgramData();
                    cam3DFile.ProgramData.Parameters.Add("Program", PluginNameAction);
                    ITeklaStructuresInfo teklaStructuresInfo = (ITeklaStructuresInfo)api.CreateNewInstance(
                        typeof(ITeklaStructuresInfo));

                    cam3DFile.ProgramData.Parameters.Add(
                        "ProgramVersion",
                        teklaStructuresInfo.GetCurrentProgramVersion());
                    cam3DFile.ProgramData.Parameters.Add("Organization", environment);
                    // A base-data export uses a fixed resource name. A model export uses the
                    // project number with two resource strings removed and a suffix resource
                    // appended. Any other type leaves the name empty, and Path.Combine then
                    // returns the working directory itself as the target path.
                    string exportFilename = string.Empty;
                    ExportType exportType = Options.SelectedExportType;
                    if (exportType != ExportType.ModelExport)
                    {
                        if (exportType == ExportType.BaseDataExport)
                        {
                            exportFilename = CadOptionsBasDeDonneesCAMpa;
                        }
                    }
                    else
                    {
                        // Ajout numero d'affaire :
                        exportFilename = api.CurrentModel.GetProjectInfo().ProjectNumber
                                             .Replace(ExportCAM3DElt007, "")
                                             .Replace(ExportCAM3DElt008, "") + ExportCAM3DElt009;
                    }

                    // Either the user's debug-file option or the application's debug flag selects
                    // SaveToDebug. Otherwise SaveTo writes the same path with the default object
                    // type.
                    if (Application.Settings.UserOptions.WriteDebugFile || Application.Debug)
                    {
                        cam3DFile.SaveToDebug(
                            Path.Combine(Application.WorkingDirectory, exportFilename),
                            Cam3DObjectType.Default,
                            false);
                    }
                    else
                    {
                        cam3DFile.SaveTo(Path.Combine(Application.WorkingDirectory, exportFilename), Cam3DObjectType.Default);
                    }

                    bgwfApplication.AddLogMessage($"{ExportLogFile.LogIx}{TradWord(ExportCAM3DElt004)}{ExportLogFile.NewLineIx}");
                }

                // Per-drawing output is checked separately, not as an else. A FileExportType that
                // matches neither value writes no file.
                if (Application.Settings.UserOptions.FileExportType == (int)FileExportType.OnFilePerDwg)
                {
                    // ecrit un fichier par dessin.
                    WriteFilePerDrawing();
                }
            }
        }

        /// <summary>
        /// Reads the tekla options.
        /// </summary>
        /// <returns>
        /// The tekla options.
        /// </returns>
        private bool ReadTeklaOptions()
        {
            // Returns false at once when cancelled. Otherwise every option-backed field is reset
            // to its default before reading, so a value from an earlier run never survives into
            // this one. A read that fails partway still leaves the fields it has already read.
            if (!bgwfApplication.CancellationPending)
            {
                bgwfApplication.ReportProgress(
                    -1,
                    TradWord(TeklaStructuresOptions));
                bgwfApplication.AddLogMessage(
                    $"{ExportLogFile.LogIx}{TradWord(TeklaStructuresOptions)}{ExportLogFile.NewLineIx}");

                environment = string.Empty;
                profileUnit = Unite.Mm;
                partUnit = Unite.Mm;
                // The same 0.01 default is applied again later when XS_FIRM_CAM_TRSH converts to
                // zero.
                holeDiameterRounding = 0.01;
                systemPath = string.Empty;
                firmPath = string.Empty;

                // TS Platine
                plateName = string.Empty;
                inpFilesPath = string.Empty;

                // A null settings object is fatal and throws. A single unreadable option only
                // makes this method log the option and return false.
                var setting = (ITeklaStructuresSettings)api.CreateNewInstance(
                    typeof(ITeklaStructuresSettings));

                if (setting != null)
                {
                    // The environment option must be both readable and non-empty. It becomes the
                    // Organization entry of every file written by this class.
                    if (!setting.GetAdvancedOption("XS_USER_CAM_ENVIRONMENT", ref environment) || string.IsNullOrEmpty(environment))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_ENVIRONMENT");
                        return false;
                    }

                    string profilesTsOptionUnit = string.Empty;
                    string piecesTsOptionUnit = string.Empty;

                    // Both unit options must be readable. An empty value, or one without an
                    // underscore, is still accepted and keeps the Mm default.
                    if (!setting.GetAdvancedOption("XS_USER_CAM_PROFILE_UNIT", ref profilesTsOptionUnit))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_PROFILE_UNIT");
                        return false;
                    }

                    if (!setting.GetAdvancedOption("XS_USER_CAM_PART_UNIT", ref piecesTsOptionUnit))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_PART_UNIT");
                        return false;
                    }

                    // The unit code is the option text with every underscore removed, read as an
                    // integer. For example, "_3" becomes 3 and selects Inch. Convert.ToInt32
                    // throws FormatException when the remaining text is empty or not a number,
                    // such as a value of just "_".
                    if (profilesTsOptionUnit.Contains("_"))
                    {
                        profilesTsOptionUnit = profilesTsOptionUnit.Replace("_", "");
                        var unit = Convert.ToInt32(profilesTsOptionUnit);
                        // Codes 0 to 2 map to Mm and 3 to 6 map to Inch. Any other number leaves
                        // the Mm default in place.
                        switch (unit)
                        {
                            case 0:
                            case 1:
                            case 2:
                                {
                                    profileUnit = Unite.Mm;
                                    break;
                                }

                            case 3:
                            case 4:
                            case 5:
                            case 6:
                                {
                                    profileUnit = Unite.Inch;
                                    break;
                                }
                        }
                    }

                    // Part units are parsed the same way as profile units, from
                    // XS_USER_CAM_PART_UNIT.
                    if (piecesTsOptionUnit.Contains("_"))
                    {
                        piecesTsOptionUnit = piecesTsOptionUnit.Replace("_", "");
                        var unit = Convert.ToInt32(piecesTsOptionUnit);
                        // For parts only 3 to 5 map to Inch. Code 6, like any other unlisted
                        // number, keeps Mm.
                        switch (unit)
                        {
                            case 0:
                            case 1:
                            case 2:
                                {
                                    partUnit = Unite.Mm;
                                    break;
                                }

                            case 3:
                            case 4:
                            case 5:
                                {
                                    partUnit = Unite.Inch;
                                    break;
                                }
                        }
                    }

                    // XS_USER_CAM_ORG_FIRM_PATH fills systemPath. Failing to read it and reading
                    // an empty value are reported with the same messages.
                    if (!setting.GetAdvancedOption("XS_USER_CAM_ORG_FIRM_PATH", ref systemPath))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_ORG_FIRM_PATH");
                        return false;
                    }

                    if (string.IsNullOrEmpty(systemPath))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_ORG_FIRM_PATH");
                        return false;
                    }

                    // XS_USER_CAM_FIRM_PATH fills firmPath. Only a failed read stops the method;
                    // an empty value is kept.
                    if (!setting.GetAdvancedOption("XS_USER_CAM_FIRM_PATH", ref firmPath))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_FIRM_PATH");
                        return false;
                    }

                    string holeDiameterRoundingString = string.Empty;
                    // The hole rounding option is read as text and converted below.
                    if (!setting.GetAdvancedOption("XS_FIRM_CAM_TRSH", ref holeDiameterRoundingString))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_FIRM_CAM_TRSH");
                        return false;
                    }

                    // The text is upper-cased before StringToDouble converts it. A result within
                    // 0.000001 of zero falls back to 0.01, so an option that converts to 0 behaves
                    // as if it had been set to 0.01.
                    holeDiameterRounding = ConversionFunctions.StringToDouble(holeDiameterRoundingString.ToUpper());
                    if (Math.Abs(holeDiameterRounding) < 0.000001)
                    {
                        // Valeur par défaut :
                        holeDiameterRounding = 0.01;
                    }

                    // The plate name option must be readable. An empty value is replaced by
                    // PlateMark.
                    if (!setting.GetAdvancedOption("XS_USER_CAM_PLATE_NAME", ref plateName))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_PLATE_NAME");
                        return false;
                    }

                    if (string.IsNullOrEmpty(plateName))
                    {
                        plateName = PlateMark;
                    }

                    // XS_USER_CAM_FILES_PATH fills inpFilesPath and, like the environment and
                    // systemPath, must be non-empty for the read to succeed.
                    if (!setting.GetAdvancedOption(
                            "XS_USER_CAM_FILES_PATH",
                            ref inpFilesPath))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_FILES_PATH");
                        return false;
                    }
                    if (string.IsNullOrEmpty(inpFilesPath))
                    {
                        bgwfApplication.AddLogMessage(
                            $"{TeklaOptionsReadingFault}{TradWord(TradLowerCasePage)}");
                        Log.WriteLog(
                            LogEventType.Error,
                            FunctionFailurePage,
                            "ExportCAM3D",
                            "XS_USER_CAM_FILES_PATH");
                        return false;
                    }
                }
                else
                {
                    Log.WriteLog(
                        LogEventType.Error,
                        "Exception error",
                        "ExportCAM3D",
                        string.Empty);
                    throw new ArgumentNullException(nameof(setting));
                }

                // Success is logged with the done message and a blank line, and only then does the
                // method return true.
                bgwfApplication.AddLogMessage(
                    $"{TeklaOptionsReadingDone}{TradWord(TradOftener)}{ExportLogFile.NewLineIx}");
                bgwfApplication.AddLogMessage(string.Empty);

                return true;
            }

            // Reached only when cancellation was already pending on entry.
            return false;
        }

        /// <summary>
        /// Setups the global cs.
        /// </summary>
        public void SetupGlobalCS()
        {
            // Cherche la première grille définie dans le modèle :
            IModelObjectEnumerator gridEnum = Api.CurrentModel.GetModelObjectSelector().GetAllObjectsWithType(
                TModelObject.ModelObjectEnum.GRID);
            // Takes the first GRID object in the model that Api.CreateInstanceFrom wraps into a
            // non-null IGrid. Null enumerator entries and wraps that return null are skipped, and
            // the loop stops at the first usable grid.
            IGrid grid = null;
            while (gridEnum.MoveNext())
            {
                if (gridEnum.Current != null)
                {
                    {
                        grid = (IGrid)Api.CreateInstanceFrom(gridEnum.Current);

                        // Found a grid.
                        if (grid != null)
                        {
                            break;
                        }
                    }
                }
            }

            // S'il n'y a pas de grille dans la vue, utilisation de la vue actuelle :
            if (grid == null)
            {
                // Without a grid, the coordinate system of the active view defines the plane. The
                // done flag stays false when there is no active view or its coordinate system
                // cannot be wrapped.
                IViewHandler viewHandler = (IViewHandler)api.CreateNewInstance(typeof(IViewHandler));
                bool done = false;
                IView view = viewHandler.GetActiveView();
                if (view != null)
                {
                    var viewCS = (ICoordinateSystem)api.CreateInstanceFrom(view.ViewCoordinateSystem.Obj);
                    if (viewCS != null)
                    {
                        GlobalPlane = (ITransformationPlane)Api.CreateNewInstance(
                            typeof(ITransformationPlane),
                            viewCS);
                        done = true;
                    }
                }

                if (!done)
                {
                    // On failure the status is set to Error and two log lines are written: the
                    // no-active-view error and the coordinate-system stage message. GlobalPlane
                    // keeps its previous value.
                    Status = ApplicationStatus.Error;
                    BgwfApplication.AddLogMessage($"{ExportLogFile.ErrorIx}{TradWord(NoActiveViewMsg)}");
                    BgwfApplication.AddLogMessage(
                        $"{ExportLogFile.LogIx}{TradWord(GlobalCoordinateSystemMsg)}{ExportLogFile.NewLineIx}");
                    BgwfApplication.AddLogMessage(string.Empty);
                    Log.WriteLog(LogEventType.Error, FunctionFailurePage, "ExportCAM3D", string.Empty);
                    return;
                }
            }
            else
            {
                // With a grid, its coordinate system becomes the global transformation plane.
                ICoordinateSystem coordSystem = grid.GetCoordinateSystem();
                GlobalPlane = (ITransformationPlane)Api.CreateNewInstance(
                    typeof(ITransformationPlane),
                    coordSystem);
            }
        }

        /// <summary>
        /// Sets to view work plane.
        /// </summary>
        public void SetToViewWorkPlane()
        {
            // Makes a new ITransformationPlane created without arguments the model's current
            // transformation plane, replacing whatever work plane was active.
            var ts = (ITransformationPlane)api.CreateNewInstance(
                typeof(ITransformationPlane));
            api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ts);
        }

        /// <summary>
        /// Writes the file per drawing.
        /// </summary>
        private void WriteFilePerDrawing()
        {
            // The progress counter starts at -1 and grows by one for each non-null phase before
            // the percentage is computed, so the first written phase gives 0%. currentProgress
            // starts at 0 and only changes are reported. With four phases the values are 0, 25, 50
            // and 75, and the 0 step is not reported because it equals the starting value.
            int progress = -1;
            int currentProgress = 0;
            foreach (int phaseKey in phasesCam3D.Keys)
            {
                // Each phase's write is timed, and the time is printed only to the console.
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                Cam3D cam3D = phasesCam3D[phaseKey];
                // A null phase target is logged with its phase number and skipped. It still counts
                // in the denominator used for the percentage.
                if (cam3D == null)
                {
                    Log.WriteLog(
                        LogEventType.Error,
                        string.Format(Cam3DPhaseNullLog, phaseKey),
                        "ExportCAM3D",
                        string.Empty);
                }
                else
                {
                    progress += 1;
                    // The percentage is the count of phases already passed divided by the total
                    // number of keys. For example, the third non-null phase of five gives
                    // Math.Round(2 / 5.0 * 100) = 40.
                    int avance = (int)Math.Round((progress / (double)phasesCam3D.Keys.Count) * 100);
                    if (avance != currentProgress)
                    {
                        currentProgress = avance;
                        // The progress text follows the same FileNamePrefix choice as the file
                        // name. Number appends the Cam3D's string form, and Description appends
                        // the first drawing's description. Any other prefix reports nothing for
                        // that step.
                        if (Application.Settings.UserOptions.FileNamePrefix == (int)FileNamePrefix.Number)
                        {
                            bgwfApplication.ReportProgress(
                                currentProgress,
                                TradWord(ValvoNia.Resources.Strings.Project) + ": " + api.CurrentModel.GetProjectInfo().ProjectNumber + ExportCAM3DElt002 + (phasesCam3D[phaseKey] != null ? phasesCam3D[phaseKey].ToString() : null) + ExportLogFile.NewLineIx);
                        }
                        if (Application.Settings.UserOptions.FileNamePrefix == (int)FileNamePrefix.Description)
                        {
                            bgwfApplication.ReportProgress(
                                currentProgress,
                                TradWord(ValvoNia.Resources.Strings.Project) + ": " + api.CurrentModel.GetProjectInfo().ProjectNumber + ExportCAM3DElt002 + (cam3D.ProjectStructure.Drawings[0].Description) + ExportLogFile.NewLineIx);
                        }
                    }

                    // Each phase file gets the same Program, ProgramVersion and Organization
                    // metadata as the single-file output.
                    Cam3DFile cam3DFile = new Cam3DFile(cam3D);
                    if (!Directory.Exists(Application.WorkingDirectory))
                    {
                        Directory.CreateDirectory(Application.WorkingDirectory);
                    }

                    cam3DFile.ProgramData = new ProgramData();
                    cam3DFile.ProgramData.Parameters.Add("Program", PluginNameAction);
                    ITeklaStructuresInfo teklaStructuresInfo = (ITeklaStructuresInfo)api.CreateNewInstance(
                        typeof(ITeklaStructuresInfo));

                    cam3DFile.ProgramData.Parameters.Add(
                        "ProgramVersion",
                        teklaStructuresInfo.GetCurrentProgramVersion());
                    cam3DFile.ProgramData.Parameters.Add("Organization", environment);
                    string exportFilename = string.Empty;
                    // A base-data type uses a different fixed resource name than the single-file
                    // writer, but CreateCam3D adds PhasesCam3D entries only for model exports.
                    ExportType exportType = Options.SelectedExportType;
                    if (exportType != ExportType.ModelExport)
                    {
                        if (exportType == ExportType.BaseDataExport)
                        {
                            exportFilename = CadOptionsBasDeDonneesCAMpb;
                        }
                    }
                    else
                    {
                        // Ajout numero d'affaire :
                        if (Application.Settings.UserOptions.FileNamePrefix == (int)FileNamePrefix.Number)
                        {
                            // The Number prefix builds the name from the project number with two
                            // resource strings removed, a separator resource, the phase number and
                            // a suffix resource. For phase 3 this gives the cleaned number, the
                            // separator, 3, and then the suffix.
                            exportFilename = api.CurrentModel.GetProjectInfo().ProjectNumber
                                                 .Replace(ExportCAM3DElt007, "")
                                                 .Replace(ExportCAM3DElt008, "") +
                                             ExportCAM3DElt002 +
                                             phaseKey.ToString() +
                                             ExportCAM3DElt005U1;
                        }
                        if (Application.Settings.UserOptions.FileNamePrefix == (int)FileNamePrefix.Description)
                        {
                            // The Description prefix uses the first drawing's description with the
                            // same two strings removed, so the phase needs at least one drawing. A
                            // null description drops out through ?. and string concatenation,
                            // leaving only the separator and suffix after the number. A prefix
                            // matching neither option leaves the name empty.
                            exportFilename = api.CurrentModel.GetProjectInfo().ProjectNumber
                                                 .Replace(ExportCAM3DElt007, "")
                                                 .Replace(ExportCAM3DElt008, "") +
                                             ExportCAM3DElt002 +
                                             cam3D.ProjectStructure.Drawings[0].Description
                                                 ?.Replace(ExportCAM3DElt007, "")
                                                 .Replace(ExportCAM3DElt008, "") +
                                             ExportCAM3DElt005U1;
                        }
                    }

                    if (Application.Settings.UserOptions.WriteDebugFile || Application.Debug)
                    {
                        cam3DFile.SaveToDebug(
                            Path.Combine(Application.WorkingDirectory, exportFilename),
                            Cam3DObjectType.Default,
                            false);
                    }
                    else
                    {
                        cam3DFile.SaveTo(Path.Combine(Application.WorkingDirectory, exportFilename), Cam3DObjectType.Default);
                    }

                    // Each file is logged by name. Progress is then set to 100 with the finish
                    // text after every file, not only after the last one.
                    bgwfApplication.AddLogMessage(
                        $"{exportFilename} {TradWord(ExportCAM3DElt004)}{ExportLogFile.NewLineIx}");

                    bgwfApplication.AddLogMessage(string.Empty);
                    bgwfApplication.ReportProgress(100, TradWord(FinishMark));
                    // The elapsed time covers this phase only, from the null check to the save.
                    stopWatch.Stop();
                    TimeSpan ts = stopWatch.Elapsed;
                    Console.WriteLine(@"Write CAM3D" + ts.TotalSeconds.ToString());
                }
            }
        }

        /// <summary>
        /// Creates the cam3 d.
        /// </summary>
        private void CreateCam3D()
        {
            // Si l'export est un export de grille, on ne crée pas l'objet Cam3D:
            ExportType exportType = Options.SelectedExportType;
            // Only the two handled export types get Cam3D objects. For any other type nothing is
            // created, and cam3D keeps whatever value it already had.
            if (exportType != ExportType.ModelExport)
            {
                if (exportType != ExportType.BaseDataExport)
                {
                    return;
                }

                // A base-data export always gets a single base-data Cam3D, whatever the
                // file-export option.
                cam3D = new Cam3D(Cam3DType.TeklaBaseDataExport);
            }
            else
            {
                // One-file mode gets a single model-export Cam3D for the whole project.
                if (Application.Settings.UserOptions.FileExportType == (int)FileExportType.OneFilePerProject)
                {
                    cam3D = new Cam3D(Cam3DType.TeklaModelExport);
                }

                // Per-drawing mode gets one model-export Cam3D for each phase number in
                // exportPhases. Assigning through the indexer makes a repeated phase number
                // overwrite the earlier entry instead of throwing, so each number has one target.
                if (Application.Settings.UserOptions.FileExportType == (int)FileExportType.OnFilePerDwg)
                {
                    foreach (var phase in exportPhases)
                    {
                        phasesCam3D[phase.PhaseNumber] = new Cam3D(Cam3DType.TeklaModelExport);
                    }
                }
            }
        }

        /// <summary>
        /// The incorrect program version
        /// </summary>
        private void IncorrectProgramVersion()
        {
            // Used for IncorrectProgramVersion from the model check. It shows an OK-only error box
            // on the main form, and Export aborts once the check returns.
            MessageBox.Show(
                Application.Main.Form,
                TradWord(ObsoleteTeklaVersionMsg),
                Application.Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
    }
}
