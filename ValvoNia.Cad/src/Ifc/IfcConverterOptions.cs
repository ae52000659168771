/*
 * Holds the settings that steer an IFC import. These are numeric precision and unit, import
 * switches and DSTV options, and, for each concept such as customer, material, drawing, assembly,
 * part or product, an enum that chooses where its value comes from, with a property set and
 * property name to read when that choice needs one. LoadOptionProfile applies named presets by
 * writing a whole group of mapping settings through the public setters while the _isLoading flag
 * is raised. Setters that call OnChanged raise PropertyChanged and, outside loading, also move
 * OptionProfile to Custom, so a hand edit is told apart from an applied preset. Integer twins of
 * the enum properties are marked XmlIgnore: callers can bind by number, while XML holds only the
 * enum members.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Collections;

using ValvoNia.Base.Enums;

using ValvoNia.Cad.Dstv;

namespace ValvoNia.Cad.Ifc {
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlSerializer writes public read/write properties into the given XML namespace, skipping
    /// those marked XmlIgnore. So the enum properties are stored and their integer twins are not.
    /// PropertyChanged is the only change channel this class offers. It fires for values written by
    /// a preset as well as for user edits, because the loading flag only stops the switch to
    /// Custom; it never stops the event.
    /// </summary>
    [XmlRoot(Namespace = "Converter.Ifc")]
    public class IfcConverterOptions : INotifyPropertyChanged {
        /// <summary>
        /// Raised in the constructor and lowered only at the end of the parameterless
        /// LoadOptionProfile, so it stays true for a new instance until that method has run once.
        /// While it is true, OnChanged still raises PropertyChanged but never reassigns
        /// OptionProfile. Setter calls made after construction and before the first
        /// LoadOptionProfile, as when XmlSerializer fills a new object, therefore do not mark the
        /// options as Custom.
        /// </summary>
        bool _isLoading;
        /// <summary>
        /// Starts at 0.0001. The constructor assigns this field directly before raising the loading
        /// flag, so no event is raised for the initial value.
        /// </summary>
        private double precision;
        /// <summary>
        /// Initialised by the constructor to default(Unite), the enum member whose underlying value
        /// is zero. No preset method writes it, so it keeps its value across every
        /// LoadOptionProfile call.
        /// </summary>
        private Unite unit;
        private bool checkIfcFileValidity;
        private bool _writeCam3D;
        private bool _writeCam;
        private bool importWelds;
        private bool importProducts;
        private bool useDstv;
        /// <summary>
        /// The constructor creates one instance. The setter swaps the reference, and this class
        /// never subscribes to anything inside that object, so edits made on the DstvOptions
        /// instance itself raise nothing here.
        /// </summary>
        private DstvOptions dstvOptions;
        private bool explodeQuantities;
        private string assemblyNameFilter;
        private OptionProfile optionProfile;
        /// <summary>
        /// Created empty in the constructor before ResetDefaults runs. No preset method touches it,
        /// so its items survive every LoadOptionProfile call. Its setter notifies through
        /// OnListChanged rather than OnChanged.
        /// </summary>
        private SortableBindingList<PrefixCategoryLinkIfcList> prefixCategoryLinkIfcList;
        /// <summary>
        /// From here on, most concepts are kept as an option enum followed by a property set name
        /// and a property name. The preset methods fill those two strings for the options they read
        /// from properties and write string.Empty into most other slots.
        /// </summary>
        private CustomerOption customer;
        private ActorRole _customerActorRole;
        private string _customerPropertySet;
        private string _customerPropertyName;
        private AddressOption _address;
        private string _addressPropertySet;
        private string _addressPropertyName;
        private MaterialOption material;
        private string _materialNamePropertySet;
        private string _materialNamePropertyName;
        private MaterialTypeOption _materialType;
        private string _materialTypePropertySet;
        private string _materialTypePropertyName;
        private string _materialNamePrefix;
        private string _materialNameSeparator;
        private FinishOption finish;
        private string _finishPropertySet;
        private string _finishPropertyName;
        /// <summary>
        /// Backs two public properties: UseFinishAsTreatment returns it as is and
        /// UseFinishAsPainting returns its negation, so the two always read as opposites. Only
        /// UseFinishAsTreatment is serialized.
        /// </summary>
        private bool _useFinishAsTreatment;
        private ProductFamilyOption productFamily;
        private string _productFamilyPropertySet;
        private string _productFamilyPropertyName;
        private ContractNameOption _contractName;
        private string _contractNamePropertySet;
        private string _contractNamePropertyName;
        private ContractDescriptionOption contractDescription;
        private string _contractDescriptionPropertySet;
        private string _contractDescriptionPropertyName;
        private ProjectNameOption projectName;
        private string _projectNamePropertySet;
        private string _projectNamePropertyName;
        private ProjectDescriptionOption projectDescription;
        private string _projectDescriptionPropertySet;
        private string _projectDescriptionPropertyName;
        private string _projectComment1PropertySet;
        private string _projectComment1PropertyName;
        private string _projectComment2PropertySet;
        private string _projectComment2PropertyName;
        private string _projectComment3PropertySet;
        private string _projectComment3PropertyName;
        private ProjectManagerOption _projectManager;
        private ActorRole _projectManagerActorRole;
        private string _projectManagerPropertySet;
        private string _projectManagerPropertyName;
        private string _projectObjectPropertySet;
        private string _projectObjectPropertyName;
        private string _projectStartDatePropertySet;
        private string _projectStartDatePropertyName;
        private string _projectEndDatePropertySet;
        private string _projectEndDatePropertyName;
        private DrawingNameOption _drawingName;
        private DrawingNameSpatialStructureOption _drawingNameSpatialStructure;
        private DrawingDescriptionOption _drawingDescription;
        private string _drawingNamePrefix;
        private string _drawingNameSeparator;
        private DrawingDesignerOption _drawingDesigner;
        private ActorRole _drawingDesignerActorRole;
        private string _drawingDesignerPropertySet;
        private string _drawingDesignerPropertyName;
        private string _drawingNamePropertySet;
        private string _drawingNamePropertyName;
        private string _drawingDescriptionPropertySet;
        private string _drawingDescriptionPropertyName;
        private AssemblyNameOption _assemblyName;
        private string _assemblyNamePropertySet;
        private string _assemblyNamePropertyName;
        private AssemblyDescriptionOption _assemblyDescription;
        private string _assemblyDescriptionPropertySet;
        private string _assemblyDescriptionPropertyName;
        private string _assemblyComment1PropertySet;
        private string _assemblyComment1PropertyName;
        private string _assemblyComment2PropertySet;
        private string _assemblyComment2PropertyName;
        private string _assemblyComment3PropertySet;
        private string _assemblyComment3PropertyName;
        private string _assemblyLengthPropertySet;
        private string _assemblyLengthPropertyName;
        private string _assemblyWidthPropertySet;
        private string _assemblyWidthPropertyName;
        private string _assemblyDepthPropertySet;
        private string _assemblyDepthPropertyName;
        private PartNameOption _partName;
        private string _partNamePropertySet;
        private string _partNamePropertyName;
        private MainPartOption _mainPart;
        private string _mainPartName;
        private string _mainPartPropertySet;
        private string _mainPartPropertyName;
        private PartDescriptionOption _partDescription;
        private string _partDescriptionPropertySet;
        private string _partDescriptionPropertyName;
        private string _partComment1PropertySet;
        private string _partComment1PropertyName;
        private string _partComment2PropertySet;
        private string _partComment2PropertyName;
        private string _partComment3PropertySet;
        private string _partComment3PropertyName;
        private string _partLengthPropertySet;
        private string _partLengthPropertyName;
        private string _partWidthPropertySet;
        private string _partWidthPropertyName;
        private string _partCamberedPropertySet;
        private string _partCamberedPropertyName;
        private string _partComplexPropertySet;
        private string _partComplexPropertyName;
        private string _partBendedPropertySet;
        private string _partBendedPropertyName;
        private ProductNameOption _productName;
        private string _productNamePropertySet;
        private string _productNamePropertyName;
        private ProductDescriptionOption _productDescription;
        private string _productDescriptionPropertySet;
        private string _productDescriptionPropertyName;

        /// <summary>
        /// Gets or sets the precision of the output.
        /// </summary>
        public double Precision {
            get { return this.precision; }
            // Every assignment calls OnChanged with the name Precision, even when the value does
            // not change. Outside loading this also sets OptionProfile to Custom, although no
            // preset writes Precision. Example: after LoadOptionProfile(OptionProfile.Default),
            // setting Precision to 0.001 leaves OptionProfile at Custom.
            set { this.precision = value; this.OnChanged(); }
        }

        /// <summary>
        /// Gets or sets the unit of the data
        /// </summary>
        public Unite Unit {
            get { return this.unit; }
            // Raises Unit and, when not loading, marks the options Custom. Nothing here rescales
            // Precision when the unit changes; the two values are stored side by side and read
            // separately.
            set { this.unit = value; this.OnChanged(); }
        }

        /// <summary>
        /// Gets or sets the value indicating whether check the ifc file validity
        /// </summary>
        public bool CheckIfcFileValidity {
            get { return this.checkIfcFileValidity; }
            // The constructor sets this to false. Setting it raises CheckIfcFileValidity and,
            // outside loading, switches OptionProfile to Custom, just as a mapping setting does.
            set { this.checkIfcFileValidity = value; this.OnChanged(); }
        }

        /// <summary>
        /// Plain field access with no OnChanged call. Changing it raises no PropertyChanged and
        /// never moves OptionProfile to Custom. The constructor starts it at false.
        /// </summary>
        public bool WriteCam3D {
            get { return this._writeCam3D; }
            set { this._writeCam3D = value; }
        }

        /// <summary>
        /// Follows the same silent pattern as WriteCam3D, but the constructor starts it at true
        /// while WriteCam3D starts false. A bound view is not told when either changes.
        /// </summary>
        public bool WriteCam {
            get { return this._writeCam; }
            set { this._writeCam = value; }
        }

        /// <summary>
        /// The constructor starts it at string.Empty, not null. Its setter raises no event and
        /// leaves OptionProfile alone. No preset writes it, so a filter survives LoadOptionProfile.
        /// </summary>
        public string AssemblyNameFilter { get { return this.assemblyNameFilter; } set { this.assemblyNameFilter = value; } }


        public OptionProfile OptionProfile {
            get { return this.optionProfile; }
            // Storing a profile does not apply it: the mapping settings stay as they are until
            // LoadOptionProfile runs. The two OnChanged calls raise OptionProfile and
            // OptionProfileValue so bindings on either view refresh. OnChanged excludes both
            // names, which stops its own assignment of Custom from calling back into this setter
            // without end.
            set {
                this.optionProfile = value;
                this.OnChanged();
                this.OnChanged("OptionProfileValue");
            }
        }

        /// <summary>
        /// Integer view of OptionProfile for bindings that work with numbers. XmlIgnore keeps it
        /// out of the XML because OptionProfile already carries the same value.
        /// </summary>
        [XmlIgnore]
        public int OptionProfileValue {
            get { return (int)this.optionProfile; }
            // Unlike the other integer views, this writes the field directly, so it raises no
            // PropertyChanged and loads no preset. Enum.ToObject does not check that the number is
            // a defined member. A value outside the enum is stored unchanged; a later
            // LoadOptionProfile then matches no case and only cycles the loading flag.
            set { this.optionProfile = (OptionProfile)Enum.ToObject(typeof(OptionProfile), value); }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the welds should be imported
        /// </summary>
        public bool ImportWelds {
            get { return this.importWelds; }
            // The explicit name is the same one CallerMemberName would supply, so the event is
            // raised and, outside loading, OptionProfile becomes Custom. The constructor never
            // sets this flag, so it starts false, and no preset writes it.
            set { this.importWelds = value; this.OnChanged("ImportWelds"); }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the products should be imported
        /// </summary>
        public bool ImportProducts {
            get { return this.importProducts; }
            // Like ImportWelds, this is left at the bool default of false by the constructor and
            // is not part of any preset. A change still marks the options Custom once loading has
            // ended.
            set { this.importProducts = value; this.OnChanged("ImportProducts"); }
        }

        /// <summary>
        /// Gets or sets the value indicating whether I should use
        /// holes defined in DSTV files or create holes with 
        /// information stored in the IFC file
        /// </summary>
        public bool UseDstv {
            // The constructor sets this to false after ResetDefaults. Toggling it marks the
            // options Custom when not loading, even though presets never write it.
            get { return this.useDstv; }
            set { this.useDstv = value; this.OnChanged("UseDstv"); }
        }

        public DstvOptions DstvOptions {
            get { return this.dstvOptions; }
            // Replaces the whole object. Nothing here checks for null, so null is stored as given.
            // The event name is DstvOptions and, outside loading, the profile switches to Custom.
            set { this.dstvOptions = value; this.OnChanged("DstvOptions"); }
        }

        /// <summary>
        /// Gets or sets the value indicating whether bolts have to be exploded in Quantity with a weight
        /// </summary>
        public bool ExplodeQuantities {
            get { return this.explodeQuantities; }
            // The constructor sets this to false. Like the other import switches it belongs to no
            // preset, yet changing it outside loading still sets OptionProfile to Custom.
            set { this.explodeQuantities = value; this.OnChanged("ExplodeQuantities"); }
        }



        /// <summary>
        /// Gets or sets the actor configuration association list
        /// </summary>
        public SortableBindingList<PrefixCategoryLinkIfcList> PrefixCategoryLinkIfcList {
            get { return this.prefixCategoryLinkIfcList; }
            set {
                // Compares references, not contents. Assigning the same list object raises
                // nothing, while assigning a different list holding equal items still raises an
                // event. Null passes the check and is stored.
                if (this.prefixCategoryLinkIfcList != value) {
                    this.prefixCategoryLinkIfcList = value;
                    // OnListChanged raises PropertyChanged named PrefixCategoryLinkIfcList and
                    // never reassigns OptionProfile, so replacing the list leaves the current
                    // profile in place.
                    this.OnListChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets Customer option
        /// </summary>
        public CustomerOption Customer { get { return this.customer; } set { this.customer = value; this.OnChanged(); this.OnChanged("CustomerValue"); } }

        /// <summary>
        /// Integer view of Customer. Its setter goes through the Customer property, so the same
        /// notifications follow. Trace after a preset has loaded: CustomerValue = 1 stores
        /// (CustomerOption)1. OnChanged for Customer first assigns OptionProfile = Custom, raising
        /// OptionProfile and OptionProfileValue, then raises Customer. OnChanged for CustomerValue
        /// repeats all three, raising CustomerValue last: six events in total.
        /// </summary>
        [XmlIgnore]
        public int CustomerValue { get { return (int)this.customer; } set { this.Customer = (CustomerOption)Enum.ToObject(typeof(CustomerOption), value); } }

        /// <summary>
        /// Gets or sets Customer option actor role
        /// </summary>
        public ActorRole CustomerActorRole { get { return this._customerActorRole; } set { this._customerActorRole = value; this.OnChanged(); this.OnChanged("CustomerActorRoleValue"); } }

        /// <summary>
        /// Routes through CustomerActorRole, whose setter raises both CustomerActorRole and
        /// CustomerActorRoleValue. Every preset method here sets this role to ActorRole.Client, so
        /// another role comes only from a user edit or a deserialized value.
        /// </summary>
        [XmlIgnore]
        public int CustomerActorRoleValue { get { return (int)this._customerActorRole; } set { this.CustomerActorRole = (ActorRole)Enum.ToObject(typeof(ActorRole), value); } }

        /// <summary>
        /// Plain string, with null stored as given. Only the two presets that read the customer
        /// from a property fill this and CustomerPropertyName, using Pset_ElementAssemblyCommon and
        /// the name Customer. The other presets write string.Empty.
        /// </summary>
        public string CustomerPropertySet { get { return this._customerPropertySet; } set { this._customerPropertySet = value; this.OnChanged(); } }

        public string CustomerPropertyName { get { return this._customerPropertyName; } set { this._customerPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Same pattern as Customer: the enum event comes first and AddressValue second, each
        /// preceded by the switch to Custom when not loading.
        /// </summary>
        public AddressOption Address { get { return this._address; } set { this._address = value; this.OnChanged(); this.OnChanged("AddressValue"); } }

        /// <summary>
        /// Enum.ToObject accepts any integer, so a number outside AddressOption is stored without
        /// error and read back unchanged. For example, AddressValue = 42 makes AddressValue return
        /// 42.
        /// </summary>
        [XmlIgnore]
        public int AddressValue { get { return (int)this._address; } set { this.Address = (AddressOption)Enum.ToObject(typeof(AddressOption), value); } }

        /// <summary>
        /// The presets that set Address to ByProperty fill this with Pset_ElementAssemblyCommon and
        /// AddressPropertyName with ClientAddress. The other presets reset both strings to
        /// string.Empty.
        /// </summary>
        public string AddressPropertySet { get { return this._addressPropertySet; } set { this._addressPropertySet = value; this.OnChanged(); } }

        public string AddressPropertyName { get { return this._addressPropertyName; } set { this._addressPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets material option
        /// </summary>
        public MaterialOption Material { get { return this.material; } set { this.material = value; this.OnChanged(); this.OnChanged("MaterialValue"); } }

        /// <summary>
        /// Routes through Material, so MaterialValue = n raises Material and MaterialValue, and
        /// outside loading it first sets OptionProfile to Custom. Presets choose between
        /// ByIfcEntity and ByProperty for this option.
        /// </summary>
        [XmlIgnore]
        public int MaterialValue { get { return (int)this.material; } set { this.Material = (MaterialOption)Enum.ToObject(typeof(MaterialOption), value); } }

        /// <summary>
        /// Gets or sets material type option
        /// </summary>
        public MaterialTypeOption MaterialType { get { return this._materialType; } set { this._materialType = value; this.OnChanged(); } }

        /// <summary>
        /// Goes through MaterialType, whose setter raises only the name MaterialType. So neither
        /// MaterialType nor MaterialTypeValue produces an event named MaterialTypeValue, and a
        /// binding on this integer view is not refreshed by that channel.
        /// </summary>
        [XmlIgnore]
        public int MaterialTypeValue { get { return (int)this._materialType; } set { this.MaterialType = (MaterialTypeOption)Enum.ToObject(typeof(MaterialTypeOption), value); } }

        /// <summary>
        /// Gets or sets material name prefix
        /// </summary>
        public string MaterialNamePrefix { get { return this._materialNamePrefix; } set { this._materialNamePrefix = value; this.OnChanged(); } }



        /// <summary>
        /// Gets or sets material name separator
        /// </summary>
        public string MaterialNameSeparator { get { return this._materialNameSeparator; } set { this._materialNameSeparator = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets material name property set
        /// </summary>
        public string MaterialNamePropertySet { get { return this._materialNamePropertySet; } set { this._materialNamePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets material name property name
        /// </summary>
        public string MaterialNamePropertyName { get { return this._materialNamePropertyName; } set { this._materialNamePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets material type property set
        /// </summary>
        public string MaterialTypePropertySet { get { return this._materialTypePropertySet; } set { this._materialTypePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets material type property name
        /// </summary>
        public string MaterialTypePropertyName { get { return this._materialTypePropertyName; } set { this._materialTypePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets finish option
        /// </summary>
        public FinishOption Finish { get { return this.finish; } set { this.finish = value; this.OnChanged(); this.OnChanged("FinishValue"); } }

        /// <summary>
        /// Routes through Finish, whose setter raises Finish and FinishValue. Only one preset reads
        /// finish ByProperty; the rest use ByIfcEntity with empty property strings.
        /// </summary>
        [XmlIgnore]
        public int FinishValue { get { return (int)this.finish; } set { this.Finish = (FinishOption)Enum.ToObject(typeof(FinishOption), value); } }

        /// <summary>
        /// Gets or sets finish property set
        /// </summary>
        public string FinishPropertySet { get { return this._finishPropertySet; } set { this._finishPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets finish property name
        /// </summary>
        public string FinishPropertyName { get { return this._finishPropertyName; } set { this._finishPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets use Finish as Treatment
        /// </summary>
        public bool UseFinishAsTreatment {
            // Every preset method, ResetDefaults included, sets this to true. UseFinishAsPainting
            // therefore reads false after any LoadOptionProfile call except Custom.
            get { return this._useFinishAsTreatment; }
            // Raises only UseFinishAsTreatment. A binding on UseFinishAsPainting gets no event of
            // its own name when this changes.
            set { this._useFinishAsTreatment = value; this.OnChanged(); } }
        /// <summary>
        /// Kept out of XML because it is the negation of UseFinishAsTreatment and holds no state of
        /// its own; serializing both would store the same bit twice.
        /// </summary>
        [XmlIgnore]
        public bool UseFinishAsPainting {
            get { return !this._useFinishAsTreatment; }
            // Stores the negation, so UseFinishAsPainting = true sets the field to false and
            // UseFinishAsTreatment then reads false. The only event raised is named
            // UseFinishAsPainting.
            set { this._useFinishAsTreatment = !value; this.OnChanged(); }
        }

        /// <summary>
        /// Gets or sets product family option
        /// </summary>
        public ProductFamilyOption ProductFamily { get { return this.productFamily; } set { this.productFamily = value; this.OnChanged(); this.OnChanged("ProductFamilyValue"); } }

        /// <summary>
        /// Routes through ProductFamily, raising ProductFamily and ProductFamilyValue. One preset
        /// uses ByProperty; the others use NoFamily with empty strings.
        /// </summary>
        [XmlIgnore]
        public int ProductFamilyValue { get { return (int)this.productFamily; } set { this.ProductFamily = (ProductFamilyOption)Enum.ToObject(typeof(ProductFamilyOption), value); } }

        /// <summary>
        /// Gets or sets product family property set
        /// </summary>
        public string ProductFamilyPropertySet { get { return this._productFamilyPropertySet; } set { this._productFamilyPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets product family property name
        /// </summary>
        public string ProductFamilyPropertyName { get { return this._productFamilyPropertyName; } set { this._productFamilyPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets contract name option
        /// </summary>
        public ContractNameOption ContractName { get { return this._contractName; } set { this._contractName = value; this.OnChanged(); this.OnChanged("ContractNameValue"); } }

        /// <summary>
        /// Routes through ContractName. Every preset sets ContractName to NoContract with empty
        /// property strings, so another value comes from user edits or deserialization.
        /// </summary>
        [XmlIgnore]
        public int ContractNameValue { get { return (int)this._contractName; } set { this.ContractName = (ContractNameOption)Enum.ToObject(typeof(ContractNameOption), value); } }

        /// <summary>
        /// Gets or sets contract name property set
        /// </summary>
        public string ContractNamePropertySet { get { return this._contractNamePropertySet; } set { this._contractNamePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets contract name property name
        /// </summary>
        public string ContractNamePropertyName { get { return this._contractNamePropertyName; } set { this._contractNamePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets contract description option
        /// </summary>
        public ContractDescriptionOption ContractDescription { get { return this.contractDescription; } set { this.contractDescription = value; this.OnChanged(); this.OnChanged("contractDescriptionValue"); } }

        /// <summary>
        /// The lower-case member name matches the string that ContractDescription's setter passes
        /// to OnChanged, so bindings on this view are notified. A rename of either one must keep
        /// the two spellings in step.
        /// </summary>
        [XmlIgnore]
        public int contractDescriptionValue { get { return (int)this.contractDescription; } set { this.ContractDescription = (ContractDescriptionOption)Enum.ToObject(typeof(ContractDescriptionOption), value); } }

        /// <summary>
        /// Gets or sets contract description property set
        /// </summary>
        public string ContractDescriptionPropertySet { get { return this._contractDescriptionPropertySet; } set { this._contractDescriptionPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets contract description property name
        /// </summary>
        public string ContractDescriptionPropertyName { get { return this._contractDescriptionPropertyName; } set { this._contractDescriptionPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project name option
        /// </summary>
        public ProjectNameOption ProjectName { get { return this.projectName; } set { this.projectName = value; this.OnChanged(); this.OnChanged("ProjectNameValue"); } }

        /// <summary>
        /// Routes through ProjectName, raising ProjectName and ProjectNameValue. Presets pick
        /// ByFileName, ByName or BySite for this option.
        /// </summary>
        [XmlIgnore]
        public int ProjectNameValue { get { return (int)this.projectName; } set { this.ProjectName = (ProjectNameOption)Enum.ToObject(typeof(ProjectNameOption), value); } }

        /// <summary>
        /// Gets or sets project name property set
        /// </summary>
        public string ProjectNamePropertySet { get { return this._projectNamePropertySet; } set { this._projectNamePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project name property name
        /// </summary>
        public string ProjectNamePropertyName { get { return this._projectNamePropertyName; } set { this._projectNamePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project description option
        /// </summary>
        public ProjectDescriptionOption ProjectDescription { get { return this.projectDescription; } set { this.projectDescription = value; this.OnChanged(); this.OnChanged("ProjectDescriptionValue"); } }

        /// <summary>
        /// Routes through ProjectDescription. Two presets set it ByName while also filling
        /// ProjectDescriptionPropertySet and ProjectDescriptionPropertyName, so the strings hold
        /// values whichever option is active.
        /// </summary>
        [XmlIgnore]
        public int ProjectDescriptionValue { get { return (int)this.projectDescription; } set { this.ProjectDescription = (ProjectDescriptionOption)Enum.ToObject(typeof(ProjectDescriptionOption), value); } }

        /// <summary>
        /// Gets or sets project description property set
        /// </summary>
        public string ProjectDescriptionPropertySet { get { return this._projectDescriptionPropertySet; } set { this._projectDescriptionPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project description property name
        /// </summary>
        public string ProjectDescriptionPropertyName { get { return this._projectDescriptionPropertyName; } set { this._projectDescriptionPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project comment 1 property set
        /// </summary>
        public string ProjectComment1PropertySet { get { return this._projectComment1PropertySet; } set { this._projectComment1PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project comment 1 property name
        /// </summary>
        public string ProjectComment1PropertyName { get { return this._projectComment1PropertyName; } set { this._projectComment1PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project comment 2 property set
        /// </summary>
        public string ProjectComment2PropertySet { get { return this._projectComment2PropertySet; } set { this._projectComment2PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project comment 2 property name
        /// </summary>
        public string ProjectComment2PropertyName { get { return this._projectComment2PropertyName; } set { this._projectComment2PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project comment 3 property set
        /// </summary>
        public string ProjectComment3PropertySet { get { return this._projectComment3PropertySet; } set { this._projectComment3PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets project comment 3 property name
        /// </summary>
        public string ProjectComment3PropertyName { get { return this._projectComment3PropertyName; } set { this._projectComment3PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets Project Manager
        /// </summary>
        public ProjectManagerOption ProjectManager { get { return this._projectManager; } set { this._projectManager = value; this.OnChanged(); this.OnChanged("ProjectManagerValue"); } }

        /// <summary>
        /// Every preset sets ProjectManager to ByProperty with an empty property set and property
        /// name. Any other state comes from user edits or from values read back from XML.
        /// </summary>
        [XmlIgnore]
        public int ProjectManagerValue { get { return (int)this._projectManager; } set { this.ProjectManager = (ProjectManagerOption)Enum.ToObject(typeof(ProjectManagerOption), value); } }

        /// <summary>
        /// Gets or sets Project Manager actor role
        /// </summary>
        public ActorRole ProjectManagerActorRole { get { return this._projectManagerActorRole; } set { this._projectManagerActorRole = value; this.OnChanged(); this.OnChanged("ProjectManagerActorRoleValue"); } }

        /// <summary>
        /// Routes through ProjectManagerActorRole, raising that name and
        /// ProjectManagerActorRoleValue. Every preset method assigns ActorRole.ProjectManager here.
        /// </summary>
        [XmlIgnore]
        public int ProjectManagerActorRoleValue { get { return (int)this._projectManagerActorRole; } set { this.ProjectManagerActorRole = (ActorRole)Enum.ToObject(typeof(ActorRole), value); } }

        /// <summary>
        /// Gets or sets Project Manager property set
        /// </summary>
        public string ProjectManagerPropertySet { get { return this._projectManagerPropertySet; } set { this._projectManagerPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets Project Manager property name
        /// </summary>
        public string ProjectManagerPropertyName { get { return this._projectManagerPropertyName; } set { this._projectManagerPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets Project Object property set
        /// </summary>
        public string ProjectObjectPropertySet { get { return this._projectObjectPropertySet; } set { this._projectObjectPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets Project Object property name
        /// </summary>
        public string ProjectObjectPropertyName { get { return this._projectObjectPropertyName; } set { this._projectObjectPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets Project Start Date property set
        /// </summary>
        public string ProjectStartDatePropertySet { get { return this._projectStartDatePropertySet; } set { this._projectStartDatePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets Project Start Date property name
        /// </summary>
        public string ProjectStartDatePropertyName { get { return this._projectStartDatePropertyName; } set { this._projectStartDatePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets Project End Date property set
        /// </summary>
        public string ProjectEndDatePropertySet { get { return this._projectEndDatePropertySet; } set { this._projectEndDatePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets Project End Date property name
        /// </summary>
        public string ProjectEndDatePropertyName { get { return this._projectEndDatePropertyName; } set { this._projectEndDatePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets drawing name option
        /// </summary>
        public DrawingNameOption DrawingName { get { return this._drawingName; } set { this._drawingName = value; this.OnChanged(); this.OnChanged("DrawingNameValue"); } }

        /// <summary>
        /// Routes through DrawingName. Presets choose ByLayer, BySpatialStructure or ByProperty,
        /// and DrawingNameSpatialStructure sets the level of detail for the spatial case.
        /// </summary>
        [XmlIgnore]
        public int DrawingNameValue { get { return (int)this._drawingName; } set { this.DrawingName = (DrawingNameOption)Enum.ToObject(typeof(DrawingNameOption), value); } }

        /// <summary>
        /// Gets or sets drawing name from spatial structure option
        /// </summary>
        public DrawingNameSpatialStructureOption DrawingNameSpatialStructure { get { return this._drawingNameSpatialStructure; } set { this._drawingNameSpatialStructure = value; this.OnChanged(); this.OnChanged("DrawingNameSpatialStructureOptionValue"); } }

        /// <summary>
        /// The name includes Option, unlike most integer views, and DrawingNameSpatialStructure's
        /// setter passes this exact string. Bindings must use this spelling to be refreshed.
        /// </summary>
        [XmlIgnore]
        public int DrawingNameSpatialStructureOptionValue {
            get => (int)this._drawingNameSpatialStructure;
            // Goes through the DrawingNameSpatialStructure property, so the Custom switch and both
            // events happen here too. Enum.ToObject stores any integer without checking it against
            // the enum's members.
            set => this.DrawingNameSpatialStructure = (DrawingNameSpatialStructureOption)Enum.ToObject(typeof(DrawingNameSpatialStructureOption), value);
        }

        /// <summary>
        /// Gets or sets drawing name prefix
        /// </summary>
        public string DrawingNamePrefix { get { return this._drawingNamePrefix; } set { this._drawingNamePrefix = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets drawing description option
        /// </summary>
        public DrawingDescriptionOption DrawingDescription { get { return this._drawingDescription; } set { this._drawingDescription = value; this.OnChanged(); this.OnChanged("DrawingDescriptionValue"); } }

        /// <summary>
        /// Routes through DrawingDescription. Presets use ByProperty, ByName or ByDescription here,
        /// always with empty property strings.
        /// </summary>
        [XmlIgnore]
        public int DrawingDescriptionValue { get { return (int)this._drawingDescription; } set { this.DrawingDescription = (DrawingDescriptionOption)Enum.ToObject(typeof(DrawingDescriptionOption), value); } }

        /// <summary>
        /// Gets or sets drawing name separator
        /// </summary>
        public string DrawingNameSeparator {
            get { return this._drawingNameSeparator; }
            // Null and string.Empty are both replaced by SReadActorAssociationData.ActorTemplate
            // before storing. So a preset that assigns string.Empty stores the template value
            // instead. MaterialNameSeparator has no such rule and keeps an empty value as given.
            set { if (string.IsNullOrEmpty(value))
                    value = SReadActorAssociationData.ActorTemplate;
                // OnChanged runs after the substitution, so a handler that reads
                // DrawingNameSeparator while handling the event sees the substituted value, not
                // the empty input.
                this._drawingNameSeparator = value; this.OnChanged(); }
        }

        /// <summary>
        /// Gets or sets drawing designer
        /// </summary>
        public DrawingDesignerOption DrawingDesigner { get { return this._drawingDesigner; } set { this._drawingDesigner = value; this.OnChanged(); this.OnChanged("DrawingDesignerValue"); } }

        /// <summary>
        /// Routes through DrawingDesigner. Every preset sets ByProperty; two of them fill
        /// Pset_ElementAssemblyCommon and Designer as the source.
        /// </summary>
        [XmlIgnore]
        public int DrawingDesignerValue { get { return (int)this._drawingDesigner; } set { this.DrawingDesigner = (DrawingDesignerOption)Enum.ToObject(typeof(DrawingDesignerOption), value); } }

        /// <summary>
        /// Gets or sets drawing designer actor role
        /// </summary>
        public ActorRole DrawingDesignerActorRole { get { return this._drawingDesignerActorRole; } set { this._drawingDesignerActorRole = value; this.OnChanged(); this.OnChanged("DrawingDesignerActorRoleValue"); } }

        /// <summary>
        /// Routes through DrawingDesignerActorRole, raising that name and
        /// DrawingDesignerActorRoleValue. Every preset method writes ActorRole.Architect here.
        /// </summary>
        [XmlIgnore]
        public int DrawingDesignerActorRoleValue { get { return (int)this._drawingDesignerActorRole; } set { this.DrawingDesignerActorRole = (ActorRole)Enum.ToObject(typeof(ActorRole), value); } }

        /// <summary>
        /// Gets or sets drawing designer property set
        /// </summary>
        public string DrawingDesignerPropertySet { get { return this._drawingDesignerPropertySet; } set { this._drawingDesignerPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets drawing designer property name
        /// </summary>
        public string DrawingDesignerPropertyName { get { return this._drawingDesignerPropertyName; } set { this._drawingDesignerPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets drawing name property set
        /// </summary>
        public string DrawingNamePropertySet { get { return this._drawingNamePropertySet; } set { this._drawingNamePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets drawing name property name
        /// </summary>
        public string DrawingNamePropertyName { get { return this._drawingNamePropertyName; } set { this._drawingNamePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets drawing description property set
        /// </summary>
        public string DrawingDescriptionPropertySet { get { return this._drawingDescriptionPropertySet; } set { this._drawingDescriptionPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets drawing description property name
        /// </summary>
        public string DrawingDescriptionPropertyName { get { return this._drawingDescriptionPropertyName; } set { this._drawingDescriptionPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly name option
        /// </summary>
        public AssemblyNameOption AssemblyName { get { return this._assemblyName; } set { this._assemblyName = value; this.OnChanged(); this.OnChanged("AssemblyNameValue"); } }

        /// <summary>
        /// Routes through AssemblyName. Presets pick ByTag, ByName or ByProperty. Several choose
        /// ByProperty while writing empty property strings, leaving the source to be filled in by
        /// hand.
        /// </summary>
        [XmlIgnore]
        public int AssemblyNameValue { get { return (int)this._assemblyName; } set { this.AssemblyName = (AssemblyNameOption)Enum.ToObject(typeof(AssemblyNameOption), value); } }

        /// <summary>
        /// Gets or sets assembly name property set
        /// </summary>
        public string AssemblyNamePropertySet { get { return this._assemblyNamePropertySet; } set { this._assemblyNamePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly name property name
        /// </summary>
        public string AssemblyNamePropertyName { get { return this._assemblyNamePropertyName; } set { this._assemblyNamePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly description option
        /// </summary>
        public AssemblyDescriptionOption AssemblyDescription { get { return this._assemblyDescription; } set { this._assemblyDescription = value; this.OnChanged(); this.OnChanged("AssemblyDescriptionValue"); } }

        /// <summary>
        /// Routes through AssemblyDescription, raising AssemblyDescription and
        /// AssemblyDescriptionValue. Presets pick ByDescription or ByName.
        /// </summary>
        [XmlIgnore]
        public int AssemblyDescriptionValue { get { return (int)this._assemblyDescription; } set { this.AssemblyDescription = (AssemblyDescriptionOption)Enum.ToObject(typeof(AssemblyDescriptionOption), value); } }

        /// <summary>
        /// Gets or sets assembly description property set
        /// </summary>
        public string AssemblyDescriptionPropertySet { get { return this._assemblyDescriptionPropertySet; } set { this._assemblyDescriptionPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly description property name
        /// </summary>
        public string AssemblyDescriptionPropertyName { get { return this._assemblyDescriptionPropertyName; } set { this._assemblyDescriptionPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly comment 1 property set
        /// </summary>
        public string AssemblyComment1PropertySet { get { return this._assemblyComment1PropertySet; } set { this._assemblyComment1PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly comment 1 property name
        /// </summary>
        public string AssemblyComment1PropertyName { get { return this._assemblyComment1PropertyName; } set { this._assemblyComment1PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly comment 2 property set
        /// </summary>
        public string AssemblyComment2PropertySet { get { return this._assemblyComment2PropertySet; } set { this._assemblyComment2PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly comment 2 property name
        /// </summary>
        public string AssemblyComment2PropertyName { get { return this._assemblyComment2PropertyName; } set { this._assemblyComment2PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly comment 3 property set
        /// </summary>
        public string AssemblyComment3PropertySet { get { return this._assemblyComment3PropertySet; } set { this._assemblyComment3PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly comment 3 property name
        /// </summary>
        public string AssemblyComment3PropertyName { get { return this._assemblyComment3PropertyName; } set { this._assemblyComment3PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly length property set
        /// </summary>
        public string AssemblyLengthPropertySet { get { return this._assemblyLengthPropertySet; } set { this._assemblyLengthPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly length property name
        /// </summary>
        public string AssemblyLengthPropertyName { get { return this._assemblyLengthPropertyName; } set { this._assemblyLengthPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly width property set
        /// </summary>
        public string AssemblyWidthPropertySet { get { return this._assemblyWidthPropertySet; } set { this._assemblyWidthPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly width property name
        /// </summary>
        public string AssemblyWidthPropertyName { get { return this._assemblyWidthPropertyName; } set { this._assemblyWidthPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly depth property set
        /// </summary>
        public string AssemblyDepthPropertySet { get { return this._assemblyDepthPropertySet; } set { this._assemblyDepthPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets assembly depth property name
        /// </summary>
        public string AssemblyDepthPropertyName { get { return this._assemblyDepthPropertyName; } set { this._assemblyDepthPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part name option
        /// </summary>
        public PartNameOption PartName { get { return this._partName; } set { this._partName = value; this.OnChanged(); this.OnChanged("PartNameValue"); } }

        /// <summary>
        /// Routes through PartName. Presets pick ByTag, ByName or ByProperty, the last sometimes
        /// with a property set and property name and sometimes with both left empty.
        /// </summary>
        [XmlIgnore]
        public int PartNameValue { get { return (int)this._partName; } set { this.PartName = (PartNameOption)Enum.ToObject(typeof(PartNameOption), value); } }

        /// <summary>
        /// Gets or sets part name property set
        /// </summary>
        public string PartNamePropertySet { get { return this._partNamePropertySet; } set { this._partNamePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part name property name
        /// </summary>
        public string PartNamePropertyName { get { return this._partNamePropertyName; } set { this._partNamePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets main part option
        /// </summary>
        public MainPartOption MainPart { get { return this._mainPart; } set { this._mainPart = value; this.OnChanged(); this.OnChanged("MainPartValue"); } }

        /// <summary>
        /// Routes through MainPart. Presets pick ByType, ByProperty, ByName or ByAssemblyName, and
        /// every preset writes MainPartName as string.Empty.
        /// </summary>
        [XmlIgnore]
        public int MainPartValue { get { return (int)this._mainPart; } set { this.MainPart = (MainPartOption)Enum.ToObject(typeof(MainPartOption), value); } }

        /// <summary>
        /// Gets or sets main part name
        /// </summary>
        public string MainPartName { get { return this._mainPartName; } set { this._mainPartName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets main part property set
        /// </summary>
        public string MainPartPropertySet { get { return this._mainPartPropertySet; } set { this._mainPartPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets main part property name
        /// </summary>
        public string MainPartPropertyName { get { return this._mainPartPropertyName; } set { this._mainPartPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part description option
        /// </summary>
        public PartDescriptionOption PartDescription { get { return this._partDescription; } set { this._partDescription = value; this.OnChanged(); this.OnChanged("PartDescriptionValue"); } }

        /// <summary>
        /// Routes through PartDescription. Two presets read it ByProperty with a named property set
        /// and property; the rest use ByDescription or ByName with empty strings.
        /// </summary>
        [XmlIgnore]
        public int PartDescriptionValue { get { return (int)this._partDescription; } set { this.PartDescription = (PartDescriptionOption)Enum.ToObject(typeof(PartDescriptionOption), value); } }

        /// <summary>
        /// Gets or sets part description property set
        /// </summary>
        public string PartDescriptionPropertySet { get { return this._partDescriptionPropertySet; } set { this._partDescriptionPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part description property name
        /// </summary>
        public string PartDescriptionPropertyName { get { return this._partDescriptionPropertyName; } set { this._partDescriptionPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part comment 1 property set
        /// </summary>
        public string PartComment1PropertySet { get { return this._partComment1PropertySet; } set { this._partComment1PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part comment 1 property name
        /// </summary>
        public string PartComment1PropertyName { get { return this._partComment1PropertyName; } set { this._partComment1PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part comment 2 property set
        /// </summary>
        public string PartComment2PropertySet { get { return this._partComment2PropertySet; } set { this._partComment2PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part comment 2 property name
        /// </summary>
        public string PartComment2PropertyName { get { return this._partComment2PropertyName; } set { this._partComment2PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part comment 3 property set
        /// </summary>
        public string PartComment3PropertySet { get { return this._partComment3PropertySet; } set { this._partComment3PropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part comment 3 property name
        /// </summary>
        public string PartComment3PropertyName { get { return this._partComment3PropertyName; } set { this._partComment3PropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part length property set
        /// </summary>
        public string PartLengthPropertySet { get { return this._partLengthPropertySet; } set { this._partLengthPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part length property name
        /// </summary>
        public string PartLengthPropertyName { get { return this._partLengthPropertyName; } set { this._partLengthPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part width property set
        /// </summary>
        public string PartWidthPropertySet { get { return this._partWidthPropertySet; } set { this._partWidthPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part width property name
        /// </summary>
        public string PartWidthPropertyName { get { return this._partWidthPropertyName; } set { this._partWidthPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part cambered property set
        /// </summary>
        public string PartCamberedPropertySet { get { return this._partCamberedPropertySet; } set { this._partCamberedPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part cambered property name
        /// </summary>
        public string PartCamberedPropertyName { get { return this._partCamberedPropertyName; } set { this._partCamberedPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part complex property set
        /// </summary>
        public string PartComplexPropertySet { get { return this._partComplexPropertySet; } set { this._partComplexPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part complex property name
        /// </summary>
        public string PartComplexPropertyName { get { return this._partComplexPropertyName; } set { this._partComplexPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part bended property set
        /// </summary>
        public string PartBendedPropertySet { get { return this._partBendedPropertySet; } set { this._partBendedPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets part bended property name
        /// </summary>
        public string PartBendedPropertyName { get { return this._partBendedPropertyName; } set { this._partBendedPropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets product name option
        /// </summary>
        public ProductNameOption ProductName { get { return this._productName; } set { this._productName = value; this.OnChanged(); this.OnChanged("ProductNameValue"); } }

        /// <summary>
        /// Every preset sets ProductName to ByTag and ProductDescription to ByDescription with
        /// empty strings. Other values for these two settings come only from user edits or
        /// deserialization.
        /// </summary>
        [XmlIgnore]
        public int ProductNameValue { get { return (int)this._productName; } set { this.ProductName = (ProductNameOption)Enum.ToObject(typeof(ProductNameOption), value); } }

        /// <summary>
        /// Gets or sets product name property set
        /// </summary>
        public string ProductNamePropertySet { get { return this._productNamePropertySet; } set { this._productNamePropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets product name property name
        /// </summary>
        public string ProductNamePropertyName { get { return this._productNamePropertyName; } set { this._productNamePropertyName = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets product description option
        /// </summary>
        public ProductDescriptionOption ProductDescription { get { return this._productDescription; } set { this._productDescription = value; this.OnChanged(); this.OnChanged("ProductDescriptionValue"); } }

        /// <summary>
        /// Routes through ProductDescription, raising ProductDescription and
        /// ProductDescriptionValue, each preceded by the switch to Custom when not loading.
        /// </summary>
        [XmlIgnore]
        public int ProductDescriptionValue { get { return (int)this._productDescription; } set { this.ProductDescription = (ProductDescriptionOption)Enum.ToObject(typeof(ProductDescriptionOption), value); } }

        /// <summary>
        /// Gets or sets product description property set
        /// </summary>
        public string ProductDescriptionPropertySet { get { return this._productDescriptionPropertySet; } set { this._productDescriptionPropertySet = value; this.OnChanged(); } }

        /// <summary>
        /// Gets or sets product description property name
        /// </summary>
        public string ProductDescriptionPropertyName { get { return this._productDescriptionPropertyName; } set { this._productDescriptionPropertyName = value; this.OnChanged(); } }



        /// <summary>
        /// Raised synchronously, on the caller's thread, from OnChanged and OnListChanged. No
        /// handler can be attached while the constructor runs, so the events raised by
        /// ResetDefaults there find PropertyChanged null and reach nobody.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;



        /// <summary>
        /// Order matters. Precision is assigned first; the loading flag is then raised so that
        /// ResetDefaults does not mark the options Custom; the list exists before any other setup.
        /// The remaining fields are assigned directly afterwards. The flag is not lowered here.
        /// </summary>
        public IfcConverterOptions() {
            this.precision = 0.0001;
            // Raised before ResetDefaults and left raised, so edits made after construction do not
            // switch to Custom until LoadOptionProfile has completed once.
            this._isLoading = true;
            // Created ahead of ResetDefaults, which does not touch it, so the list is never null
            // on a fresh instance.
            this.prefixCategoryLinkIfcList = new SortableBindingList<PrefixCategoryLinkIfcList>();
            // Writes the Default preset through the public setters. Since no handler is attached
            // yet, only the field values matter here.
            this.ResetDefaults();
            // These fields are set directly after ResetDefaults, bypassing their setters, because
            // ResetDefaults does not cover them. So no OnChanged call runs for them during
            // construction.
            this.useDstv = false;
            this.dstvOptions = new DstvOptions();
            this.explodeQuantities = false;
            this.assemblyNameFilter = string.Empty;
            this.unit = default(Unite);
            // Written to the field, without an event, to Default, which matches the values
            // ResetDefaults has just stored.
            this.optionProfile = OptionProfile.Default;
            this.checkIfcFileValidity = false;
            this._writeCam3D = false;
            // The two write switches start opposite: the plain one on and the 3D one off.
            this._writeCam = true;
        }


        /// <summary>
        /// Assigns the field rather than the property, so no OptionProfile or OptionProfileValue
        /// event is raised. It then applies the chosen preset through the parameterless overload.
        /// </summary>
        public void LoadOptionProfile(OptionProfile profile) {
            this.optionProfile = profile;
            this.LoadOptionProfile();
        }

        /// <summary>
        /// Applies the preset named by optionProfile while the loading flag is up. It raises a
        /// PropertyChanged per setter call but leaves OptionProfile as the chosen profile. After it
        /// returns the flag is down, so any later edit marks the options Custom.
        /// </summary>
        public void LoadOptionProfile() {
            // The switch reads a copy taken before loading starts. While loading, OnChanged skips
            // the Custom assignment, so setters called by a preset cannot change optionProfile in
            // any case.
            OptionProfile currentOptionProfile = this.optionProfile;
            // Raised again here because a previous call has lowered it. Without it, the first
            // setter in a preset would reassign OptionProfile to Custom.
            this._isLoading = true;
            // Each case calls one preset method. An integer outside the enum, stored through
            // OptionProfileValue, matches no case, and the method then only cycles the flag.
            switch (currentOptionProfile) {
                case OptionProfile.Default:
                    this.ResetDefaults();
                    break;
                case OptionProfile.Tekla:
                    this.OptionProfileTekla();
                    break;
                case OptionProfile.SDS2:
                    this.OptionProfileSDS2();
                    break;
                case OptionProfile.GatechSemTool:
                    this.OptionProfileGatechSemTool();
                    break;
                case OptionProfile.AutodeskAdvanceSteel:
                    this.OptionProfileAutodeskAdvanceSteel();
                    break;
                case OptionProfile.EM11:
                    this.OptionProfileEm11();
                    break;
                case OptionProfile.Tekla20x:
                    this.OptionProfileTekla20x();
                    break;
                // This enum member calls the preset method whose suffix is 21x. The mapping is
                // made by this case label alone, not by matching names.
                case OptionProfile.Tekla210:
                    this.OptionProfileTekla21x();
                    break;
                case OptionProfile.Bocad:
                    this.OptionProfileBocad();
                    break;
                case OptionProfile.Schuller:
                    this.OptionProfileSchuller();
                    break;
                case OptionProfile.Cype3D:
                    this.OptionProfileCype3D();
                    break;
                // Custom applies nothing: every setting keeps its current value and only the flag
                // is cycled. Calling this on a fresh instance is enough to end the loading state
                // that the constructor leaves on.
                case OptionProfile.Custom:
                    break;
            }
            // Lowered without try/finally. If a preset setter throws, the flag stays true, and
            // later edits do not switch OptionProfile to Custom.
            this._isLoading = false;
        }

        /// <summary>
        /// The Default preset. Each setting goes through its public setter, so each raises its own
        /// event. Besides one other preset, this is the only one that also clears the assembly
        /// length, width and depth strings and the part cambered, complex and bended strings.
        /// Presets that skip those strings keep whatever values were stored before.
        /// </summary>
        private void ResetDefaults() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByIfcEntity;
            this.MaterialType = MaterialTypeOption.NoType;
            this.MaterialNamePrefix = string.Empty;
            // The material separator takes the template value only from this explicit assignment,
            // because its setter, unlike DrawingNameSeparator's, substitutes nothing for an empty
            // value.
            this.MaterialNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.MaterialNamePropertySet = string.Empty;
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByDescription;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.ByFileName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByDescription;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            // The drawing name is taken by layer. The spatial-structure detail stays set at
            // BuildingStoreyOnly so that switching DrawingName to BySpatialStructure by hand has a
            // defined level to use.
            this.DrawingName = DrawingNameOption.ByLayer;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.BuildingStoreyOnly;
            this.DrawingDescription = DrawingDescriptionOption.ByProperty;
            this.DrawingNamePrefix = string.Empty;
            // Assigning the template explicitly gives the same stored value that an empty
            // assignment would, through the setter's substitution.
            this.DrawingNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByTag;
            this.AssemblyNamePropertySet = string.Empty;
            this.AssemblyNamePropertyName = string.Empty;
            this.AssemblyDescription = AssemblyDescriptionOption.ByDescription;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = string.Empty;
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            // These six assembly dimension strings are reset here and by one other preset only.
            // Loading any other preset after them leaves the values in place.
            this.AssemblyLengthPropertySet = string.Empty;
            this.AssemblyLengthPropertyName = string.Empty;
            this.AssemblyWidthPropertySet = string.Empty;
            this.AssemblyWidthPropertyName = string.Empty;
            this.AssemblyDepthPropertySet = string.Empty;
            this.AssemblyDepthPropertyName = string.Empty;
            this.PartName = PartNameOption.ByTag;
            this.PartNamePropertySet = string.Empty;
            this.PartNamePropertyName = string.Empty;
            this.MainPart = MainPartOption.ByType;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = string.Empty;
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByDescription;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            this.PartComment1PropertySet = string.Empty;
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            // The part cambered, complex and bended strings are also reset only here and by one
            // other preset.
            this.PartCamberedPropertySet = string.Empty;
            this.PartCamberedPropertyName = string.Empty;
            this.PartComplexPropertySet = string.Empty;
            this.PartComplexPropertyName = string.Empty;
            this.PartBendedPropertySet = string.Empty;
            this.PartBendedPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset that differs from Default in several settings. It reads MaterialType ByName and
        /// uses "|" for both separators. It takes contract, assembly and part descriptions ByName
        /// and builds drawing names from the full spatial structure. It sets assembly name, part
        /// name and main part ByProperty while leaving their property set and name empty.
        /// </summary>
        private void OptionProfileTekla() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByIfcEntity;
            this.MaterialType = MaterialTypeOption.ByName;
            this.MaterialNamePrefix = string.Empty;
            // "|" is stored as is. An explicit non-empty separator bypasses the template
            // substitution that DrawingNameSeparator applies only to null or empty input.
            this.MaterialNameSeparator = "|";
            this.MaterialNamePropertySet = string.Empty;
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.ByFileName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByDescription;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            // Drawing names come from the spatial structure at Full detail rather than by layer,
            // which differs from Default and from the two presets whose suffixes are 20x and 21x.
            this.DrawingName = DrawingNameOption.BySpatialStructure;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.Full;
            this.DrawingDescription = DrawingDescriptionOption.ByProperty;
            this.DrawingNamePrefix = string.Empty;
            this.DrawingNameSeparator = "|";
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            // ByProperty with an empty property set and property name, as written here, leaves the
            // source property unnamed until a user fills these strings, at which point
            // OptionProfile becomes Custom.
            this.AssemblyName = AssemblyNameOption.ByProperty;
            this.AssemblyNamePropertySet = string.Empty;
            this.AssemblyNamePropertyName = string.Empty;
            this.AssemblyDescription = AssemblyDescriptionOption.ByName;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = string.Empty;
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByProperty;
            this.PartNamePropertySet = string.Empty;
            this.PartNamePropertyName = string.Empty;
            this.MainPart = MainPartOption.ByProperty;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = string.Empty;
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByName;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            this.PartComment1PropertySet = string.Empty;
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset that reads material name, finish and product family ByProperty from one shared
        /// property set. It uses "|" separators, draws drawing names by layer, and takes assembly
        /// and part names ByName with main part ByType.
        /// </summary>
        private void OptionProfileSDS2() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByProperty;
            this.MaterialType = MaterialTypeOption.NoType;
            this.MaterialNamePrefix = string.Empty;
            this.MaterialNameSeparator = "|";
            // Material name and finish read from the same property set, with MaterialGrade and
            // SurfaceTreatment as their property names. FinishOption.ByProperty is set at the same
            // time.
            this.MaterialNamePropertySet = "PSet_AdvanceSteelCommon";
            this.MaterialNamePropertyName = "MaterialGrade";
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByProperty;
            this.FinishPropertySet = "PSet_AdvanceSteelCommon";
            this.FinishPropertyName = "SurfaceTreatment";
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.ByProperty;
            this.ProductFamilyPropertySet = "PSet_AdvanceSteelCommon";
            // A single space, not string.Empty, so a later string.IsNullOrEmpty test would treat
            // the product family property name as present.
            this.ProductFamilyPropertyName = " ";
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.ByFileName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByDescription;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.ByLayer;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.BuildingStoreyOnly;
            this.DrawingDescription = DrawingDescriptionOption.ByProperty;
            this.DrawingNamePrefix = string.Empty;
            this.DrawingNameSeparator = "|";
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            // Assembly and part names are both taken ByName here, while Default uses ByTag for
            // both.
            this.AssemblyName = AssemblyNameOption.ByName;
            this.AssemblyNamePropertySet = string.Empty;
            this.AssemblyNamePropertyName = string.Empty;
            this.AssemblyDescription = AssemblyDescriptionOption.ByDescription;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = string.Empty;
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByName;
            this.PartNamePropertySet = string.Empty;
            this.PartNamePropertyName = string.Empty;
            this.MainPart = MainPartOption.ByType;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = string.Empty;
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByDescription;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            this.PartComment1PropertySet = string.Empty;
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset that builds drawing names from the spatial structure at building-storey level. It
        /// reads assembly and part names ByProperty from Pset_ElementAssemblyCommon and takes the
        /// three descriptions ByName.
        /// </summary>
        private void OptionProfileGatechSemTool() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByIfcEntity;
            this.MaterialType = MaterialTypeOption.NoType;
            this.MaterialNamePrefix = string.Empty;
            this.MaterialNameSeparator = "|";
            this.MaterialNamePropertySet = string.Empty;
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.ByFileName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByDescription;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.BySpatialStructure;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.BuildingStoreyOnly;
            this.DrawingDescription = DrawingDescriptionOption.ByProperty;
            this.DrawingNamePrefix = string.Empty;
            this.DrawingNameSeparator = "|";
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByProperty;
            // Assemblies and parts both read the same property, AssemblyNumber in
            // Pset_ElementAssemblyCommon, so with this preset a part's name equals its assembly's
            // value for that property.
            this.AssemblyNamePropertySet = "Pset_ElementAssemblyCommon";
            this.AssemblyNamePropertyName = "AssemblyNumber";
            this.AssemblyDescription = AssemblyDescriptionOption.ByName;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            // The comment property set is filled but the property name is left empty, so only the
            // set is preset and the name must be supplied by hand.
            this.AssemblyComment1PropertySet = "Pset_ElementAssemblyCommon";
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByProperty;
            this.PartNamePropertySet = "Pset_ElementAssemblyCommon";
            this.PartNamePropertyName = "AssemblyNumber";
            this.MainPart = MainPartOption.ByProperty;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = "Pset_ElementAssemblyCommon";
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByName;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            this.PartComment1PropertySet = "Pset_ElementAssemblyCommon";
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset that reads material name and type, assembly and part names, main part, drawing
        /// name source strings and first comments from Pset_ElementAssemblyCommon, with drawing
        /// names built from the full spatial structure.
        /// </summary>
        private void OptionProfileAutodeskAdvanceSteel() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByProperty;
            this.MaterialType = MaterialTypeOption.ByProperty;
            this.MaterialNamePrefix = string.Empty;
            this.MaterialNameSeparator = SReadActorAssociationData.ActorTemplate;
            // Material name is read from Grade. The material type gets the same property set but
            // an empty property name, although MaterialType is ByProperty.
            this.MaterialNamePropertySet = "Pset_ElementAssemblyCommon";
            this.MaterialNamePropertyName = "Grade";
            this.MaterialTypePropertySet = "Pset_ElementAssemblyCommon";
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.ByFileName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByDescription;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.BySpatialStructure;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.Full;
            this.DrawingDescription = DrawingDescriptionOption.ByProperty;
            this.DrawingNamePrefix = string.Empty;
            this.DrawingNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            // DrawingNumber is stored as the drawing name property even though DrawingName is
            // BySpatialStructure. The strings stay ready if DrawingName is switched to ByProperty.
            this.DrawingNamePropertySet = "Pset_ElementAssemblyCommon";
            this.DrawingNamePropertyName = "DrawingNumber";
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByProperty;
            this.AssemblyNamePropertySet = "Pset_ElementAssemblyCommon";
            this.AssemblyNamePropertyName = string.Empty;
            this.AssemblyDescription = AssemblyDescriptionOption.ByName;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = "Pset_ElementAssemblyCommon";
            this.AssemblyComment1PropertyName = "ProjectNumber";
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByProperty;
            this.PartNamePropertySet = "Pset_ElementAssemblyCommon";
            this.PartNamePropertyName = string.Empty;
            this.MainPart = MainPartOption.ByProperty;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = "Pset_ElementAssemblyCommon";
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByName;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            // The first part comment reads PieceMark and the first assembly comment reads
            // ProjectNumber, both from Pset_ElementAssemblyCommon.
            this.PartComment1PropertySet = "Pset_ElementAssemblyCommon";
            this.PartComment1PropertyName = "PieceMark";
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset that reads nearly every mapped value from Pset_PartCommon: material, drawing
        /// name, assembly name and comment, part name, main part and first part comment.
        /// </summary>
        private void OptionProfileEm11() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByProperty;
            this.MaterialType = MaterialTypeOption.NoType;
            this.MaterialNamePrefix = string.Empty;
            this.MaterialNameSeparator = SReadActorAssociationData.ActorTemplate;
            // The material name property set is filled with an empty property name. The material
            // type properties are filled while MaterialType itself stays NoType.
            this.MaterialNamePropertySet = "Pset_PartCommon";
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = "Pset_PartCommon";
            this.MaterialTypePropertyName = "MaterialType";
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.ByFileName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByDescription;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.ByProperty;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.Full;
            this.DrawingDescription = DrawingDescriptionOption.ByProperty;
            this.DrawingNamePrefix = string.Empty;
            this.DrawingNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            this.DrawingNamePropertySet = "Pset_PartCommon";
            this.DrawingNamePropertyName = "DrawingNumber";
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByProperty;
            this.AssemblyNamePropertySet = "Pset_PartCommon";
            // Assembly name comes from the AssemblyName property, with Description as the first
            // assembly comment. Part name uses PartMark and the first part comment uses Length,
            // all in Pset_PartCommon.
            this.AssemblyNamePropertyName = "AssemblyName";
            this.AssemblyDescription = AssemblyDescriptionOption.ByName;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = "Pset_PartCommon";
            this.AssemblyComment1PropertyName = "Description";
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByProperty;
            this.PartNamePropertySet = "Pset_PartCommon";
            this.PartNamePropertyName = "PartMark";
            this.MainPart = MainPartOption.ByProperty;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = "Pset_PartCommon";
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByName;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            this.PartComment1PropertySet = "Pset_PartCommon";
            this.PartComment1PropertyName = "Length";
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset that reads customer, client address, project description and comments, project
        /// object and dates, and drawing designer from Pset_ElementAssemblyCommon, while assembly
        /// and part names come ByTag and main part ByName.
        /// </summary>
        private void OptionProfileTekla20x() {
            this.Customer = CustomerOption.ByProperty;
            this.CustomerActorRole = ActorRole.Client;
            // Customer and Address are set ByProperty together with their strings, and these two
            // related presets are the only ones that enable either of them.
            this.CustomerPropertySet = "Pset_ElementAssemblyCommon";
            this.CustomerPropertyName = "Customer";
            this.Address = AddressOption.ByProperty;
            this.AddressPropertySet = "Pset_ElementAssemblyCommon";
            this.AddressPropertyName = "ClientAddress";
            this.Material = MaterialOption.ByIfcEntity;
            this.MaterialType = MaterialTypeOption.ByName;
            this.MaterialNamePrefix = string.Empty;
            this.MaterialNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.MaterialNamePropertySet = string.Empty;
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.ByFileName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            // ProjectDescription is ByName while its property set and name point at ProjectName.
            // The strings are stored whichever option ends up active.
            this.ProjectDescription = ProjectDescriptionOption.ByName;
            this.ProjectDescriptionPropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectDescriptionPropertyName = "ProjectName";
            this.ProjectComment1PropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectComment1PropertyName = "ProjectNumber";
            this.ProjectComment2PropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.ByLayer;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.BuildingStoreyOnly;
            this.DrawingDescription = DrawingDescriptionOption.ByName;
            this.DrawingNamePrefix = string.Empty;
            this.DrawingNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = "Pset_ElementAssemblyCommon";
            this.DrawingDesignerPropertyName = "Designer";
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByTag;
            this.AssemblyNamePropertySet = string.Empty;
            this.AssemblyNamePropertyName = string.Empty;
            this.AssemblyDescription = AssemblyDescriptionOption.ByName;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = string.Empty;
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByTag;
            this.PartNamePropertySet = string.Empty;
            this.PartNamePropertyName = string.Empty;
            // MainPart is ByName while MainPartName is string.Empty, as every preset writes it, so
            // the name to match is left to the user.
            this.MainPart = MainPartOption.ByName;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = string.Empty;
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByName;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            this.PartComment1PropertySet = string.Empty;
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Same values as the preceding preset in every setting but one: ProjectName is ByName here
        /// instead of ByFileName.
        /// </summary>
        private void OptionProfileTekla21x() {
            this.Customer = CustomerOption.ByProperty;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = "Pset_ElementAssemblyCommon";
            this.CustomerPropertyName = "Customer";
            this.Address = AddressOption.ByProperty;
            this.AddressPropertySet = "Pset_ElementAssemblyCommon";
            this.AddressPropertyName = "ClientAddress";
            this.Material = MaterialOption.ByIfcEntity;
            this.MaterialType = MaterialTypeOption.ByName;
            this.MaterialNamePrefix = string.Empty;
            this.MaterialNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.MaterialNamePropertySet = string.Empty;
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            // This line is the single difference from the preceding preset.
            this.ProjectName = ProjectNameOption.ByName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByName;
            this.ProjectDescriptionPropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectDescriptionPropertyName = "ProjectName";
            this.ProjectComment1PropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectComment1PropertyName = "ProjectNumber";
            this.ProjectComment2PropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = "Pset_ElementAssemblyCommon";
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.ByLayer;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.BuildingStoreyOnly;
            this.DrawingDescription = DrawingDescriptionOption.ByName;
            this.DrawingNamePrefix = string.Empty;
            this.DrawingNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = "Pset_ElementAssemblyCommon";
            this.DrawingDesignerPropertyName = "Designer";
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByTag;
            this.AssemblyNamePropertySet = string.Empty;
            this.AssemblyNamePropertyName = string.Empty;
            this.AssemblyDescription = AssemblyDescriptionOption.ByName;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = string.Empty;
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByTag;
            this.PartNamePropertySet = string.Empty;
            this.PartNamePropertyName = string.Empty;
            this.MainPart = MainPartOption.ByName;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = string.Empty;
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByName;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            this.PartComment1PropertySet = string.Empty;
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset with empty separators and drawing names from the spatial structure at FileName
        /// detail. It reads part name, description, length and width from one property set and
        /// picks the main part ByAssemblyName.
        /// </summary>
        private void OptionProfileBocad() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByIfcEntity;
            this.MaterialType = MaterialTypeOption.ByName;
            this.MaterialNamePrefix = string.Empty;
            // Stored as string.Empty, because MaterialNameSeparator's setter keeps empty input as
            // given.
            this.MaterialNameSeparator = string.Empty;
            this.MaterialNamePropertySet = string.Empty;
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.ByName;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByDescription;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.BySpatialStructure;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.FileName;
            this.DrawingDescription = DrawingDescriptionOption.ByName;
            this.DrawingNamePrefix = string.Empty;
            // This empty string is replaced by SReadActorAssociationData.ActorTemplate in the
            // setter, so after loading this preset DrawingNameSeparator does not read as empty.
            this.DrawingNameSeparator = string.Empty;
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByName;
            this.AssemblyNamePropertySet = string.Empty;
            this.AssemblyNamePropertyName = string.Empty;
            this.AssemblyDescription = AssemblyDescriptionOption.ByDescription;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = string.Empty;
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByProperty;
            this.PartNamePropertySet = "PSet_ArchiCAD_References";
            this.PartNamePropertyName = string.Empty;
            // The main part is picked ByAssemblyName, which relies on the assembly name chosen a
            // few lines above, ByName in this preset.
            this.MainPart = MainPartOption.ByAssemblyName;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = string.Empty;
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByProperty;
            this.PartDescriptionPropertySet = "PSet_ArchiCAD_References";
            // Part description is read ByProperty from the property named Nom in the same set used
            // for the part name.
            this.PartDescriptionPropertyName = "Nom";
            this.PartComment1PropertySet = string.Empty;
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = "PSet_ArchiCAD_References";
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = "PSet_ArchiCAD_References";
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset with project names by site, drawing names ByProperty and a "-" separator.
        /// Assembly name comes from PSet_PartData/ProductNumber, part name from
        /// Pset_BeamCommon/Reference and part description from Pset_PartCommon/Description, with
        /// main part ByAssemblyName.
        /// </summary>
        private void OptionProfileSchuller() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByIfcEntity;
            this.MaterialType = MaterialTypeOption.ByName;
            this.MaterialNamePrefix = string.Empty;
            this.MaterialNameSeparator = SReadActorAssociationData.ActorTemplate;
            this.MaterialNamePropertySet = string.Empty;
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.BySite;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByName;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.ByProperty;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.BuildingStoreyOnly;
            this.DrawingDescription = DrawingDescriptionOption.ByProperty;
            this.DrawingNamePrefix = string.Empty;
            // An explicit "-", stored as given because it is not empty.
            this.DrawingNameSeparator = "-";
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByProperty;
            this.AssemblyNamePropertySet = "PSet_PartData";
            this.AssemblyNamePropertyName = "ProductNumber";
            this.AssemblyDescription = AssemblyDescriptionOption.ByName;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = string.Empty;
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            // Along with ResetDefaults, this preset also clears the assembly length, width and
            // depth strings and the part cambered, complex and bended strings, so loading it
            // always leaves those empty.
            this.AssemblyLengthPropertySet = string.Empty;
            this.AssemblyLengthPropertyName = string.Empty;
            this.AssemblyWidthPropertySet = string.Empty;
            this.AssemblyWidthPropertyName = string.Empty;
            this.AssemblyDepthPropertySet = string.Empty;
            this.AssemblyDepthPropertyName = string.Empty;
            this.PartName = PartNameOption.ByProperty;
            // Part names come from a different property set than the assembly name, so parts and
            // assemblies are named from separate properties.
            this.PartNamePropertySet = "Pset_BeamCommon";
            this.PartNamePropertyName = "Reference";
            this.MainPart = MainPartOption.ByAssemblyName;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = string.Empty;
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByProperty;
            this.PartDescriptionPropertySet = "Pset_PartCommon";
            this.PartDescriptionPropertyName = "Description";
            this.PartComment1PropertySet = string.Empty;
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.PartCamberedPropertySet = string.Empty;
            this.PartCamberedPropertyName = string.Empty;
            this.PartComplexPropertySet = string.Empty;
            this.PartComplexPropertyName = string.Empty;
            this.PartBendedPropertySet = string.Empty;
            this.PartBendedPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }

        /// <summary>
        /// Preset with material and material type ByProperty and empty strings, project names by
        /// site, and drawing names from the spatial structure at BuildingOnly detail joined with
        /// "@". Part name and main part are ByProperty with empty strings.
        /// </summary>
        private void OptionProfileCype3D() {
            this.Customer = CustomerOption.NoCustomer;
            this.CustomerActorRole = ActorRole.Client;
            this.CustomerPropertySet = string.Empty;
            this.CustomerPropertyName = string.Empty;
            this.Address = AddressOption.NoAddress;
            this.AddressPropertySet = string.Empty;
            this.AddressPropertyName = string.Empty;
            this.Material = MaterialOption.ByProperty;
            this.MaterialType = MaterialTypeOption.ByProperty;
            this.MaterialNamePrefix = string.Empty;
            // Empty and stored as given. Unlike the drawing separator, no template value replaces
            // it.
            this.MaterialNameSeparator = string.Empty;
            this.MaterialNamePropertySet = string.Empty;
            this.MaterialNamePropertyName = string.Empty;
            this.MaterialTypePropertySet = string.Empty;
            this.MaterialTypePropertyName = string.Empty;
            this.Finish = FinishOption.ByIfcEntity;
            this.FinishPropertySet = string.Empty;
            this.FinishPropertyName = string.Empty;
            this.UseFinishAsTreatment = true;
            this.ProductFamily = ProductFamilyOption.NoFamily;
            this.ProductFamilyPropertySet = string.Empty;
            this.ProductFamilyPropertyName = string.Empty;
            this.ContractName = ContractNameOption.NoContract;
            this.ContractNamePropertySet = string.Empty;
            this.ContractNamePropertyName = string.Empty;
            this.ContractDescription = ContractDescriptionOption.ByName;
            this.ContractDescriptionPropertySet = string.Empty;
            this.ContractDescriptionPropertyName = string.Empty;
            this.ProjectName = ProjectNameOption.BySite;
            this.ProjectNamePropertySet = string.Empty;
            this.ProjectNamePropertyName = string.Empty;
            this.ProjectDescription = ProjectDescriptionOption.ByName;
            this.ProjectDescriptionPropertySet = string.Empty;
            this.ProjectDescriptionPropertyName = string.Empty;
            this.ProjectComment1PropertySet = string.Empty;
            this.ProjectComment1PropertyName = string.Empty;
            this.ProjectComment2PropertySet = string.Empty;
            this.ProjectComment2PropertyName = string.Empty;
            this.ProjectComment3PropertySet = string.Empty;
            this.ProjectComment3PropertyName = string.Empty;
            this.ProjectManager = ProjectManagerOption.ByProperty;
            this.ProjectManagerActorRole = ActorRole.ProjectManager;
            this.ProjectManagerPropertySet = string.Empty;
            this.ProjectManagerPropertyName = string.Empty;
            this.ProjectObjectPropertySet = string.Empty;
            this.ProjectObjectPropertyName = string.Empty;
            this.ProjectStartDatePropertySet = string.Empty;
            this.ProjectStartDatePropertyName = string.Empty;
            this.ProjectEndDatePropertySet = string.Empty;
            this.ProjectEndDatePropertyName = string.Empty;
            this.DrawingName = DrawingNameOption.BySpatialStructure;
            this.DrawingNameSpatialStructure = DrawingNameSpatialStructureOption.BuildingOnly;
            this.DrawingDescription = DrawingDescriptionOption.ByDescription;
            this.DrawingNamePrefix = string.Empty;
            // Stored as "@". Only null or empty input would be replaced by the template value.
            this.DrawingNameSeparator = "@";
            this.DrawingDesigner = DrawingDesignerOption.ByProperty;
            this.DrawingDesignerActorRole = ActorRole.Architect;
            this.DrawingDesignerPropertySet = string.Empty;
            this.DrawingDesignerPropertyName = string.Empty;
            this.DrawingNamePropertySet = string.Empty;
            this.DrawingNamePropertyName = string.Empty;
            this.DrawingDescriptionPropertySet = string.Empty;
            this.DrawingDescriptionPropertyName = string.Empty;
            this.AssemblyName = AssemblyNameOption.ByProperty;
            this.AssemblyNamePropertySet = string.Empty;
            this.AssemblyNamePropertyName = string.Empty;
            this.AssemblyDescription = AssemblyDescriptionOption.ByName;
            this.AssemblyDescriptionPropertySet = string.Empty;
            this.AssemblyDescriptionPropertyName = string.Empty;
            this.AssemblyComment1PropertySet = string.Empty;
            this.AssemblyComment1PropertyName = string.Empty;
            this.AssemblyComment2PropertySet = string.Empty;
            this.AssemblyComment2PropertyName = string.Empty;
            this.AssemblyComment3PropertySet = string.Empty;
            this.AssemblyComment3PropertyName = string.Empty;
            this.PartName = PartNameOption.ByProperty;
            this.PartNamePropertySet = string.Empty;
            this.PartNamePropertyName = string.Empty;
            this.MainPart = MainPartOption.ByProperty;
            this.MainPartName = string.Empty;
            this.MainPartPropertySet = string.Empty;
            this.MainPartPropertyName = string.Empty;
            this.PartDescription = PartDescriptionOption.ByDescription;
            this.PartDescriptionPropertySet = string.Empty;
            this.PartDescriptionPropertyName = string.Empty;
            this.PartComment1PropertySet = string.Empty;
            this.PartComment1PropertyName = string.Empty;
            this.PartComment2PropertySet = string.Empty;
            this.PartComment2PropertyName = string.Empty;
            this.PartComment3PropertySet = string.Empty;
            this.PartComment3PropertyName = string.Empty;
            this.PartLengthPropertySet = string.Empty;
            this.PartLengthPropertyName = string.Empty;
            this.PartWidthPropertySet = string.Empty;
            this.PartWidthPropertyName = string.Empty;
            this.ProductName = ProductNameOption.ByTag;
            this.ProductNamePropertySet = string.Empty;
            this.ProductNamePropertyName = string.Empty;
            this.ProductDescription = ProductDescriptionOption.ByDescription;
            this.ProductDescriptionPropertySet = string.Empty;
            this.ProductDescriptionPropertyName = string.Empty;
        }



        /// <summary>
        /// Central notification step for setters. CallerMemberName fills in the calling property's
        /// name unless a name is passed explicitly. When not loading, it first marks the options
        /// Custom, then raises PropertyChanged for the given name.
        /// </summary>
        private void OnChanged([CallerMemberName] string property = "") {

            // The empty-name test skips the Custom switch when no name is known. The OptionProfile
            // names are excluded so that the assignment below cannot re-enter the OptionProfile
            // setter without end. The two ItemsOrder names are also exempt from the switch.
            if (!this._isLoading &&
                (!string.IsNullOrEmpty(property)) &&
                property != "OptionProfileValue" &&
                property != "OptionProfile" &&
                property != "ClearItemsOrder" &&
                property != "ChangeItemsOrder") {
                // The switch goes through the OptionProfile setter, which has no equality check.
                // It raises OptionProfile and OptionProfileValue on every qualifying call, even
                // when the profile is already Custom.
                this.OptionProfile = OptionProfile.Custom;
            }
            // Raised after any Custom switch, so handlers for the changed property already see
            // OptionProfile set to Custom.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Notifies without touching OptionProfile, so a change reported here never turns the
        /// options into Custom, whatever the loading state.
        /// </summary>
        private void OnListChanged([CallerMemberName] string property = "") {
            // The null-conditional call skips the event when no handler is attached, as during
            // construction.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }


    }
}
