/*
 * Holds the export settings as properties over private backing fields, and saves and loads them
 * through XmlSerializer as child elements of a UserOptions root. Each property setter writes its
 * field and then raises PropertyChanged under its own name, so listeners can follow edits. The
 * constructor sets the defaults, which also stay in place for any element a loaded file lacks.
 * Several XmlIgnore properties are not stored themselves: they give an inverted, integer or
 * combined view of a stored field, and writes through them land in that field. Clone starts from a
 * memberwise copy and then reassigns the string properties on the copy.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ValvoNia.Base.Enums;

namespace QuavoRio.ExportXML
{
    /// <summary>
    /// Root element of the saved settings file. Renaming it, or any XmlElement name below, makes
    /// files saved earlier load with defaults for whatever no longer matches.
    /// </summary>
    [XmlRoot("UserOptions")]
    public class ExportXMLUserOptions : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the properties below. Each one is read by its getter and written only
        /// after the matching setter runs, except where an XmlIgnore view property writes the field
        /// directly. Clone copies all of them in one memberwise step.
        /// </summary>
        private string language;
        private bool writeDebugFile;
        private bool writeUnicode;
        private bool addDescription;
        private bool renameFiles;
        private Unite unit;
        private double precision;
        private double scribingPrecision;
        private double positionningMarkingLength;
        private double maxBoltAngle;
        /// <summary>
        /// Shared by UseLoad and UsePhase: UseLoad exposes it as stored, and UsePhase exposes its
        /// inverse. Only UseLoad is written to the file.
        /// </summary>
        private bool useLoad;
        /// <summary>
        /// Shared by SetFinishAsTreatment and its inverse SetFinishAsPainting. The constructor
        /// never assigns it, so it starts at the bool default false, which makes
        /// SetFinishAsPainting true for fresh options.
        /// </summary>
        private bool setFinishAsTreatment;
        private bool activateScribing;
        private bool noWeldingCheck;
        private bool scribeSecondaryParts;
        private bool exportUnknownMaterials;
        private bool exportBolts;
        private bool doublePositionningMarkings;
        /// <summary>
        /// Read together with dstvExportActivated by DstvExportActivatedForPLM.
        /// </summary>
        private bool exportPLM;
        private bool exportGUID;
        private bool exportWelds;
        private bool exportWeldsOldVersions;
        private bool export3DAssemblies;
        private bool exportLots;
        private bool dstvExportActivated;
        /// <summary>
        /// Shared by DstvExportAllParts and its inverse DstvExportPartsInError. Only
        /// DstvExportAllParts is saved.
        /// </summary>
        private bool dstvExportAllParts;
        private bool dstvExportScribing;
        private bool exportPhasesAsProjects;
        private bool exportProfileI;
        private bool exportProfileT;
        private bool exportProfileM;
        private bool exportProfileL;
        private bool exportProfileU;
        private bool exportProfileC;
        private bool exportProfileR;
        private bool exportProfileB;
        private bool exportProfileSO;
        private string partPrefixFilter;
        private string partDescriptionFilter;
        private double partLengthFilter;
        private string udaProjectName;
        private string udaProjectDescription;
        private string udaProjectComment1;
        private string udaProjectComment2;
        private string udaProjectComment3;
        private string udaProjectCustomer;
        private string udaProjectDrawer;
        private string udaProjectObject;
        private string udaProjectContractName;
        private string udaProjectContractDescription;
        private string udaAssemblyName;
        private string udaAssemblyDescription;
        private string udaAssemblyComment1;
        private string udaAssemblyComment2;
        private string udaAssemblyComment3;
        private string udaAssemblyPhaseName;
        private string udaAssemblyPhaseDescription;
        private string udaAssemblyPhaseComment1;
        private string udaAssemblyPhaseComment2;
        private string udaAssemblyPhaseComment3;
        private string udaPartName;
        private string udaPartDescription;
        private string udaPartComment1;
        private string udaPartComment2;
        private string udaPartComment3;
        private string udaPartPainting;
        private string udaPartTreatment;
        private string udaPartExecutionClass;
        private string udaPartPreparationGrade;

        /// <summary>
        /// Stored as a culture name. The constructor default is "en-US".
        /// </summary>
        [XmlElement(nameof(Language))]
        public string Language { get => language; set { language = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Not saved, so every loaded or newly created instance starts with this off.
        /// </summary>
        [XmlIgnore]
        public bool WriteDebugFile { get => writeDebugFile; set { writeDebugFile = value; RaisePropertyChanged(); } }
        /// <summary>
        /// nameof ties each element name to the property name. Renaming a property therefore also
        /// renames its XML element, with the loading effect described on the class.
        /// </summary>
        [XmlElement(nameof(WriteUnicode))]
        public bool WriteUnicode { get => writeUnicode; set { writeUnicode = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(AddDescription))]
        public bool AddDescription { get => addDescription; set { addDescription = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(RenameFiles))]
        public bool RenameFiles { get => renameFiles; set { renameFiles = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Serialized by XmlSerializer as the Unite member name, not as a number.
        /// </summary>
        [XmlElement(nameof(Unit))]
        public Unite Unit { get => unit; set { unit = value; RaisePropertyChanged(); } }
        [XmlIgnore]
        public int UnitValue
        {
            // Returns the underlying integer of the current Unit. Both accessors go through Unit,
            // so a set raises PropertyChanged under the name Unit, from the Unit setter, and not
            // under UnitValue.
            get => (int)Unit;
            // Enum.ToObject does not check the value. An integer with no matching Unite member is
            // stored as it is, and casting it back gives the same integer.
            set => Unit = (Unite)Enum.ToObject(typeof(Unite), value);
        }
        [XmlElement(nameof(Precision))]
        public double Precision { get => precision; set { precision = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ScribingPrecision))]
        public double ScribingPrecision { get => scribingPrecision; set { scribingPrecision = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(PositionningMarkingLength))]
        public double PositionningMarkingLength { get => positionningMarkingLength; set { positionningMarkingLength = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(MaxBoltAngle))]
        public double MaxBoltAngle { get => maxBoltAngle; set { maxBoltAngle = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Stored flag behind the UsePhase view. Setting this raises PropertyChanged only for
        /// UseLoad, not for UsePhase.
        /// </summary>
        [XmlElement(nameof(UseLoad))]
        public bool UseLoad { get => useLoad; set { useLoad = value; RaisePropertyChanged(); } }
        [XmlIgnore]
        public bool UsePhase
        {
            // Computed on every read. For example, a loaded file with UseLoad true gives UsePhase
            // false.
            get => !useLoad;
            // Writes the field directly instead of going through the UseLoad setter, so it raises
            // both names itself. Setting UsePhase to true stores useLoad as false and raises
            // UsePhase, then UseLoad.
            set { useLoad = !value; RaisePropertyChanged(); RaisePropertyChanged(nameof(UseLoad)); }
        }
        /// <summary>
        /// Stored flag behind SetFinishAsPainting. Its own setter raises only SetFinishAsTreatment.
        /// </summary>
        [XmlElement(nameof(SetFinishAsTreatment))]
        public bool SetFinishAsTreatment { get => setFinishAsTreatment; set { setFinishAsTreatment = value; RaisePropertyChanged(); } }
        [XmlIgnore]
        public bool SetFinishAsPainting
        {
            // Inverse of the stored field. With the constructor leaving that field false, this
            // reads true until something sets it.
            get => !setFinishAsTreatment;
            // Same pattern as UsePhase: it inverts the value, writes the shared field, and raises
            // both property names. The serializer ignores this view and saves only
            // SetFinishAsTreatment.
            set { setFinishAsTreatment = !value; RaisePropertyChanged(); RaisePropertyChanged(nameof(SetFinishAsTreatment)); }
        }
        [XmlElement(nameof(ActivateScribing))]
        public bool ActivateScribing { get => activateScribing; set { activateScribing = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(NoWeldingCheck))]
        public bool NoWeldingCheck { get => noWeldingCheck; set { noWeldingCheck = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ScribeSecondaryParts))]
        public bool ScribeSecondaryParts { get => scribeSecondaryParts; set { scribeSecondaryParts = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportUnknownMaterials))]
        public bool ExportUnknownMaterials { get => exportUnknownMaterials; set { exportUnknownMaterials = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportBolts))]
        public bool ExportBolts { get => exportBolts; set { exportBolts = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(DoublePositionningMarkings))]
        public bool DoublePositionningMarkings { get => doublePositionningMarkings; set { doublePositionningMarkings = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportPLM))]
        public bool ExportPLM { get => exportPLM; set { exportPLM = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportGUID))]
        public bool ExportGUID { get => exportGUID; set { exportGUID = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(Export3DAssemblies))]
        public bool Export3DAssemblies { get => export3DAssemblies; set { export3DAssemblies = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportWelds))]
        public bool ExportWelds { get => exportWelds; set { exportWelds = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportLots))]
        public bool ExportLots { get => exportLots; set { exportLots = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportWeldsOldVersions))]
        public bool ExportWeldsOldVersions { get => exportWeldsOldVersions; set { exportWeldsOldVersions = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Also one of the two inputs of DstvExportActivatedForPLM.
        /// </summary>
        [XmlElement(nameof(DstvExportActivated))]
        public bool DstvExportActivated { get => dstvExportActivated; set { dstvExportActivated = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Read-only and never saved. It is true only when both ExportPLM and DstvExportActivated
        /// are true. With the constructor defaults, ExportPLM true and DstvExportActivated false,
        /// it reads false.
        /// </summary>
        [XmlIgnore]
        public bool DstvExportActivatedForPLM { get => exportPLM && dstvExportActivated; }
        [XmlIgnore]
        public bool DstvExportPartsInError
        {
            // Inverse view of the stored DstvExportAllParts flag. The constructor default of false
            // for that flag makes this read true.
            get => !dstvExportAllParts;
            // Writes the shared field directly, so it raises its own name and DstvExportAllParts.
            // Setting this to false stores dstvExportAllParts as true.
            set { dstvExportAllParts = !value; RaisePropertyChanged(); RaisePropertyChanged(nameof(DstvExportAllParts)); }
        }
        /// <summary>
        /// Stored flag behind DstvExportPartsInError. Its setter raises only DstvExportAllParts.
        /// </summary>
        [XmlElement(nameof(DstvExportAllParts))]
        public bool DstvExportAllParts { get => dstvExportAllParts; set { dstvExportAllParts = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(DstvExportScribing))]
        public bool DstvExportScribing { get => dstvExportScribing; set { dstvExportScribing = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportPhasesAsProjects))]
        public bool ExportPhasesAsProjects { get => exportPhasesAsProjects; set { exportPhasesAsProjects = value; RaisePropertyChanged(); } }
        /// <summary>
        /// The nine profile flags I, T, M, L, U, C, R, B and SO each have their own element and
        /// field. The constructor turns all of them on.
        /// </summary>
        [XmlElement(nameof(ExportProfileI))]
        public bool ExportProfileI { get => exportProfileI; set { exportProfileI = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportProfileT))]
        public bool ExportProfileT { get => exportProfileT; set { exportProfileT = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportProfileM))]
        public bool ExportProfileM { get => exportProfileM; set { exportProfileM = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportProfileL))]
        public bool ExportProfileL { get => exportProfileL; set { exportProfileL = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportProfileU))]
        public bool ExportProfileU { get => exportProfileU; set { exportProfileU = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportProfileC))]
        public bool ExportProfileC { get => exportProfileC; set { exportProfileC = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportProfileR))]
        public bool ExportProfileR { get => exportProfileR; set { exportProfileR = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportProfileB))]
        public bool ExportProfileB { get => exportProfileB; set { exportProfileB = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(ExportProfileSO))]
        public bool ExportProfileSO { get => exportProfileSO; set { exportProfileSO = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Stored as given, with no trimming or validation. A caller can still assign null, which
        /// the serializer then omits from the file.
        /// </summary>
        [XmlElement(nameof(PartPrefixFilter))]
        public string PartPrefixFilter { get => partPrefixFilter; set { partPrefixFilter = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(PartDescriptionFilter))]
        public string PartDescriptionFilter { get => partDescriptionFilter; set { partDescriptionFilter = value; RaisePropertyChanged(); } }
        /// <summary>
        /// 0.0 is the constructor default.
        /// </summary>
        [XmlElement(nameof(PartLengthFilter))]
        public double PartLengthFilter { get => partLengthFilter; set { partLengthFilter = value; RaisePropertyChanged(); } }
        /// <summary>
        /// The Uda string properties from here to the end of the list are plain pass-through
        /// strings, each with its own element. The constructor gives every one of them an empty
        /// default.
        /// </summary>
        [XmlElement(nameof(UdaProjectName))]
        public string UdaProjectName { get => udaProjectName; set { udaProjectName = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectDescription))]
        public string UdaProjectDescription { get => udaProjectDescription; set { udaProjectDescription = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectComment1))]
        public string UdaProjectComment1 { get => udaProjectComment1; set { udaProjectComment1 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectComment2))]
        public string UdaProjectComment2 { get => udaProjectComment2; set { udaProjectComment2 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectComment3))]
        public string UdaProjectComment3 { get => udaProjectComment3; set { udaProjectComment3 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectCustomer))]
        public string UdaProjectCustomer { get => udaProjectCustomer; set { udaProjectCustomer = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectDrawer))]
        public string UdaProjectDrawer { get => udaProjectDrawer; set { udaProjectDrawer = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectObject))]
        public string UdaProjectObject { get => udaProjectObject; set { udaProjectObject = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectContractName))]
        public string UdaProjectContractName { get => udaProjectContractName; set { udaProjectContractName = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaProjectContractDescription))]
        public string UdaProjectContractDescription { get => udaProjectContractDescription; set { udaProjectContractDescription = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Assembly-level names follow the same pattern as the project-level ones above.
        /// </summary>
        [XmlElement(nameof(UdaAssemblyName))]
        public string UdaAssemblyName { get => udaAssemblyName; set { udaAssemblyName = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaAssemblyDescription))]
        public string UdaAssemblyDescription { get => udaAssemblyDescription; set { udaAssemblyDescription = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaAssemblyComment1))]
        public string UdaAssemblyComment1 { get => udaAssemblyComment1; set { udaAssemblyComment1 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaAssemblyComment2))]
        public string UdaAssemblyComment2 { get => udaAssemblyComment2; set { udaAssemblyComment2 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaAssemblyComment3))]
        public string UdaAssemblyComment3 { get => udaAssemblyComment3; set { udaAssemblyComment3 = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Phase-level names for assemblies. Like the others, they are saved under their own
        /// property names.
        /// </summary>
        [XmlElement(nameof(UdaAssemblyPhaseName))]
        public string UdaAssemblyPhaseName { get => udaAssemblyPhaseName; set { udaAssemblyPhaseName = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaAssemblyPhaseDescription))]
        public string UdaAssemblyPhaseDescription { get => udaAssemblyPhaseDescription; set { udaAssemblyPhaseDescription = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaAssemblyPhaseComment1))]
        public string UdaAssemblyPhaseComment1 { get => udaAssemblyPhaseComment1; set { udaAssemblyPhaseComment1 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaAssemblyPhaseComment2))]
        public string UdaAssemblyPhaseComment2 { get => udaAssemblyPhaseComment2; set { udaAssemblyPhaseComment2 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaAssemblyPhaseComment3))]
        public string UdaAssemblyPhaseComment3 { get => udaAssemblyPhaseComment3; set { udaAssemblyPhaseComment3 = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Part-level names. These are the last serialized properties in the class.
        /// </summary>
        [XmlElement(nameof(UdaPartName))]
        public string UdaPartName { get => udaPartName; set { udaPartName = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaPartDescription))]
        public string UdaPartDescription { get => udaPartDescription; set { udaPartDescription = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaPartComment1))]
        public string UdaPartComment1 { get => udaPartComment1; set { udaPartComment1 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaPartComment2))]
        public string UdaPartComment2 { get => udaPartComment2; set { udaPartComment2 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaPartComment3))]
        public string UdaPartComment3 { get => udaPartComment3; set { udaPartComment3 = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaPartPainting))]
        public string UdaPartPainting { get => udaPartPainting; set { udaPartPainting = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaPartTreatment))]
        public string UdaPartTreatment { get => udaPartTreatment; set { udaPartTreatment = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaPartExecutionClass))]
        public string UdaPartExecutionClass { get => udaPartExecutionClass; set { udaPartExecutionClass = value; RaisePropertyChanged(); } }
        [XmlElement(nameof(UdaPartPreparationGrade))]
        public string UdaPartPreparationGrade { get => udaPartPreparationGrade; set { udaPartPreparationGrade = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Raised after every property set, including sets done by the constructor and by Clone.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before reading a file, so these
        /// values stay in place for every element the file lacks. Changing a default therefore also
        /// changes how older files load, not only fresh options. No handler can be attached yet, so
        /// the change events raised here reach nobody.
        /// </summary>
        public ExportXMLUserOptions()
        {
            // Every assignment in the constructor goes through the public setter, so each one also
            // runs RaisePropertyChanged.
            Language = "en-US";
            // Assigning the default value false still runs the setter. It also leaves the ignored
            // debug flag off on every new or loaded instance.
            WriteDebugFile = false;
            WriteUnicode = false;
            AddDescription = false;
            RenameFiles = false;
            // Unite.mm is the unit used when a file has no Unit element.
            Unit = Unite.mm;
            // The integer literal 4 is widened to the double 4.0.
            Precision = 4;
            ScribingPrecision = 0.5;
            PositionningMarkingLength = 3.0;
            MaxBoltAngle = 5.0;
            // Using phases is the default, because UsePhase is the inverse of this flag.
            UseLoad = false;
            // ActivateScribing and ScribeSecondaryParts both start on. Together with
            // DstvExportScribing further down, these are the scribing-related defaults.
            ActivateScribing = true;
            NoWeldingCheck = false;
            ScribeSecondaryParts = true;
            ExportUnknownMaterials = true;
            ExportBolts = true;
            DoublePositionningMarkings = false;
            // ExportPLM starts on while DstvExportActivated below starts off, so
            // DstvExportActivatedForPLM is false until DSTV export is switched on.
            ExportPLM = true;
            ExportGUID = true;
            ExportWelds = false;
            ExportWeldsOldVersions = false;
            Export3DAssemblies = true;
            ExportLots = false;
            ExportPhasesAsProjects = false;
            DstvExportActivated = false;
            // False here makes DstvExportPartsInError read true for fresh options and for files
            // that lack this element.
            DstvExportAllParts = false;
            DstvExportScribing = true;
            // All profile flags start true, so a file missing any one of them loads that flag as
            // on.
            ExportProfileI = true;
            ExportProfileT = true;
            ExportProfileM = true;
            ExportProfileL = true;
            ExportProfileU = true;
            ExportProfileC = true;
            ExportProfileR = true;
            ExportProfileB = true;
            ExportProfileSO = true;
            // The text filters start empty and the length filter starts at zero.
            PartPrefixFilter = string.Empty;
            PartDescriptionFilter = string.Empty;
            PartLengthFilter = 0.0;
            // Attribute names default to empty. Clone relies on the fields it copies being
            // non-null.
            UdaProjectName = string.Empty;
            UdaProjectDescription = string.Empty;
            UdaProjectComment1 = string.Empty;
            UdaProjectComment2 = string.Empty;
            UdaProjectComment3 = string.Empty;
            UdaProjectCustomer = string.Empty;
            UdaProjectDrawer = string.Empty;
            UdaProjectObject = string.Empty;
            UdaProjectContractName = string.Empty;
            UdaProjectContractDescription = string.Empty;
            UdaAssemblyName = string.Empty;
            UdaAssemblyDescription = string.Empty;
            UdaAssemblyComment1 = string.Empty;
            UdaAssemblyComment2 = string.Empty;
            UdaAssemblyComment3 = string.Empty;
            UdaAssemblyPhaseName = string.Empty;
            UdaAssemblyPhaseDescription = string.Empty;
            UdaAssemblyPhaseComment1 = string.Empty;
            UdaAssemblyPhaseComment2 = string.Empty;
            UdaAssemblyPhaseComment3 = string.Empty;
            UdaPartName = string.Empty;
            UdaPartDescription = string.Empty;
            UdaPartComment1 = string.Empty;
            UdaPartComment2 = string.Empty;
            UdaPartComment3 = string.Empty;
            UdaPartPainting = string.Empty;
            UdaPartTreatment = string.Empty;
            UdaPartExecutionClass = string.Empty;
            UdaPartPreparationGrade = string.Empty;
        }

        /// <summary>
        /// Makes a copy whose fields start as an exact copy of this instance, including the
        /// PropertyChanged delegate. Handlers attached to the original are therefore also attached
        /// to the copy, and each property assignment below raises PropertyChanged on them with the
        /// copy as sender. Every string field cloned here must be non-null, or the Clone call on it
        /// throws NullReferenceException. The constructor sets them all to empty, but a caller or a
        /// loaded file can still set one to null.
        /// </summary>
        public object Clone()
        {
            // Copies every value field (bools, doubles, Unit) and every reference in one step. The
            // lines below only reassign string fields, and strings cannot be changed in place, so
            // the copy and the original never affect each other through them.
            ExportXMLUserOptions result = (ExportXMLUserOptions)MemberwiseClone();
            // The Clone called on each string field reads the field of this original. String.Clone
            // returns the same instance, so no new string objects are made. The real effect is
            // that each setter runs on the copy and raises PropertyChanged with the copy as
            // sender.
            result.Language = (string)language.Clone();
            result.PartPrefixFilter = (string)partPrefixFilter.Clone();
            result.PartDescriptionFilter = (string)partDescriptionFilter.Clone();
            // Strings not reassigned here keep the reference copied by MemberwiseClone. Because
            // strings are immutable, that reference already holds the same value.
            result.UdaProjectName = (string)udaProjectName.Clone();
            result.UdaProjectDescription = (string)udaProjectDescription.Clone();
            result.UdaProjectComment1 = (string)udaProjectComment1.Clone();
            result.UdaProjectComment2 = (string)udaProjectComment2.Clone();
            result.UdaProjectComment3 = (string)udaProjectComment3.Clone();
            result.UdaProjectContractName = (string)udaProjectContractName.Clone();
            result.UdaProjectContractDescription = (string)udaProjectContractDescription.Clone();
            result.UdaAssemblyName = (string)udaAssemblyName.Clone();
            result.UdaAssemblyDescription = (string)udaAssemblyDescription.Clone();
            result.UdaAssemblyComment1 = (string)udaAssemblyComment1.Clone();
            result.UdaAssemblyComment2 = (string)udaAssemblyComment2.Clone();
            result.UdaAssemblyComment3 = (string)udaAssemblyComment3.Clone();
            result.UdaAssemblyPhaseName = (string)udaAssemblyPhaseName.Clone();
            result.UdaAssemblyPhaseDescription = (string)udaAssemblyPhaseDescription.Clone();
            // The part-level strings are copied in the same way as the project and assembly ones
            // above.
            result.UdaPartName = (string)udaPartName.Clone();
            result.UdaPartDescription = (string)udaPartDescription.Clone();
            result.UdaPartComment1 = (string)udaPartComment1.Clone();
            result.UdaPartComment2 = (string)udaPartComment2.Clone();
            result.UdaPartComment3 = (string)udaPartComment3.Clone();
            result.UdaPartPainting = (string)udaPartPainting.Clone();
            result.UdaPartTreatment = (string)udaPartTreatment.Clone();
            result.UdaPartExecutionClass = (string)udaPartExecutionClass.Clone();
            result.UdaPartPreparationGrade = (string)udaPartPreparationGrade.Clone();
            // Returned as object to satisfy ICloneable. Callers must cast the result back to
            // ExportXMLUserOptions.
            return result;
        }
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter reports itself
        /// without a string literal. Setting a value that has not changed still raises the event.
        /// </summary>
        private void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            // The handler is read once through ?. so that a handler removed on another thread does
            // not cause a null call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

}
