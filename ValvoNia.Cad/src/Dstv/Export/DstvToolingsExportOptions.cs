using ValvoNia.Cad.Tapping;
using System;
using System.Reflection;

namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Define dstv options to use
    /// only when export tooling
    /// </summary>
    public class DstvToolingsExportOptions : DstvOptions
    {
        /// <summary>
        /// Every sub-option object is created here, so a fresh instance never returns null for
        /// these properties unless a caller assigns null through a setter.
        /// </summary>
        DstvContoursExportOptions m_contoursOptions = new DstvContoursExportOptions();
        DstvCutsExportOptions m_cutsOptions = new DstvCutsExportOptions();
        DstvMarkingExportOptions m_marking = new DstvMarkingExportOptions();
        DstvScribingExportOptions m_scribingOptions = new DstvScribingExportOptions();
        DstvHolesExportOptions m_holesOptions = new DstvHolesExportOptions();
        DstvChamfersExportOptions m_chamfersOptions = new DstvChamfersExportOptions();
        DstvFoldingExportOptions m_folding = new DstvFoldingExportOptions();
        DstvCopingExportOptions m_copping = new DstvCopingExportOptions();
        DstvLeadcutsExportOptions m_leadcuts = new DstvLeadcutsExportOptions();
        TappingOptions m_tapping = new TappingOptions();
        /// <summary>
        /// Default rounding keeps two digits after the decimal point, for example 12.3456 written
        /// as 12.35 if the writer rounds with this value.
        /// </summary>
        int m_digitNumber = 2;
        /// <summary>
        /// By default tooling on every face is written.
        /// </summary>
        DstvWriteToolingMode m_writeFaces = DstvWriteToolingMode.AllFaces;

        /// <summary>
        /// Options for contours
        /// conversion
        /// </summary>
        public DstvContoursExportOptions Contours
        {
            get { return m_contoursOptions; }
            set {
                // Reference comparison: assigning the same options instance raises nothing, while
                // assigning a different instance holding equal settings still raises a
                // notification.
                if (m_contoursOptions != value)
                {
                    m_contoursOptions = value;
                    // GetCurrentMethod inside a setter returns the accessor, whose name is
                    // "set_Contours" and not "Contours", so listeners matching on the property
                    // name receive the accessor name; the same holds for every setter below that
                    // uses this call.
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        /// <summary>
        /// Options for cuts 
        /// conversion features
        /// </summary>
        public DstvCutsExportOptions Cuts
        {
            get { return m_cutsOptions; }
            set
            {
                if (m_cutsOptions != value)
                {
                    m_cutsOptions = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        /// <summary>
        /// Options for markings 
        /// conversion features
        /// </summary>
        public DstvMarkingExportOptions Markings
        {
            get { return m_marking; }
            set
            {
                if (m_marking != value)
                {
                    m_marking = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        /// <summary>
        /// Options for scribings 
        /// conversion features
        /// </summary>
        public DstvScribingExportOptions Scribings
        {
            get { return m_scribingOptions; }
            set
            {
                if (m_scribingOptions != value)
                {
                    m_scribingOptions = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        /// <summary>
        /// Options for holes 
        /// conversion features
        /// </summary>
        public DstvHolesExportOptions Holes
        {
            get { return m_holesOptions; }
            set
            {
                if (m_holesOptions != value)
                {
                    m_holesOptions = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        /// <summary>
        /// Options for bevel 
        /// conversion features
        /// </summary>
        public DstvChamfersExportOptions Chamfers
        {
            get { return m_chamfersOptions; }
            set
            {
                if (m_chamfersOptions != value)
                {
                    m_chamfersOptions = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        /// <summary>
        /// Options for folding 
        /// conversion features
        /// </summary>
        public DstvFoldingExportOptions Foldings
        {
            get { return m_folding; }
            set
            {
                if (m_folding != value)
                {
                    m_folding = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        /// <summary>
        /// Options for copings
        /// conversion features
        /// </summary>
        public DstvCopingExportOptions Copes
        {
            get { return m_copping; }
            set
            {
                if (m_copping != value)
                {
                    m_copping = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Options for leadcuts
        /// conversion features
        /// </summary>
        public DstvLeadcutsExportOptions Leadcuts
        {
            get { return m_leadcuts; }
            set
            {
                if (m_leadcuts != value)
                {
                    m_leadcuts = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
        /// <summary>
        /// Number of digit to be round
        /// </summary>
        public int DigitNumber
        {
            get { return m_digitNumber; }
            // Unlike the other properties, this setter raises no change notification and accepts
            // any integer, including zero or negative values, without checking.
            set { m_digitNumber = value; }
        }
        /// <summary>
        /// Define what to convert
        /// </summary>
        public DstvWriteToolingMode WriteFaces
        {
            get
            {
                return m_writeFaces;
            }

            set
            {
                if (m_writeFaces != value)
                {
                    m_writeFaces = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                    // WriteFacesValue is a view of the same field, so bindings on the integer form
                    // must be told it changed too; without this call a combo bound to the integer
                    // would keep showing the old mode.
                    OnPropertyChanged(nameof(WriteFacesValue));
                }
            }
        }
        /// <summary>
        /// Define what to convert as integer value
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int WriteFacesValue
        {
            get
            {
                return (int)m_writeFaces;
            }

            set
            {
                // Comparing the raw integer first means assigning the current value raises no
                // notification, and routing through WriteFaces keeps a single place that raises
                // both notifications.
                if ((int)m_writeFaces != value)
                {
                    // Enum.ToObject does not check that the integer is a defined
                    // DstvWriteToolingMode member, so an out-of-range number is stored as is and
                    // still raises both change notifications through WriteFaces.
                    WriteFaces = (DstvWriteToolingMode)Enum.ToObject(typeof(DstvWriteToolingMode), value);
                }
            }
        }
        /// <summary>
        /// Options used to write tapping profile
        /// </summary>
        public TappingOptions TappingOptions
        {
            // The tapping options come from the Tapping namespace and not from the Dstv option
            // families, but they are held and notified the same way as the others.
            get { return m_tapping; }
            set
            {
                if (m_tapping != value)
                {
                    m_tapping = value;
                    OnPropertyChanged(MethodBase.GetCurrentMethod().Name);
                }
            }
        }
    }

    #region COMBO CLASS
    /// <summary>
    /// Define a combo item contenaing
    /// a dstv header structure and its text
    /// </summary>
    public class HeaderStructureOptionItem: Base.TradComboListItem
    {
        DstvHeaderStructure m_entity;

        /// <summary>
        /// Get or set the dstv header structure
        /// </summary>
        public DstvHeaderStructure Entity
        {
            get
            {
                return m_entity;
            }

            set
            {
                m_entity = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public HeaderStructureOptionItem() : base()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal HeaderStructureOptionItem(DstvHeaderStructure entity):this()
        {
            m_entity = entity;
            // Value holds the integer of the enum so the list can be matched against a stored
            // integer setting; two members sharing one integer would give two items with the same
            // Value.
            this.Value = (int)entity;
            // Text is the translated keyword for the enum member, so the displayed label depends
            // on the current translation tables while Value stays the stable integer of the enum.
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(DstvHeaderStructure), m_entity);
        }
    }
    /// <summary>
    /// Define a combo list
    /// of dstv header structure
    /// </summary>
    public class HeaderStructureOptionCollection : Base.TradComboList<HeaderStructureOptionItem>
    {
        /// <summary>
        /// Get the collection of dstv header structure
        /// </summary>
        /// <returns></returns>
        public static HeaderStructureOptionCollection GetAll()
        {
            HeaderStructureOptionCollection result = new HeaderStructureOptionCollection();
            HeaderStructureOptionItem item = null;
            // Enum.GetValues returns the members in order of their underlying values, so the combo
            // lists them in that order and not in declaration order; a value repeated under two
            // names appears twice.
            foreach (DstvHeaderStructure comment in Enum.GetValues(typeof(DstvHeaderStructure)))
            {
                item = new HeaderStructureOptionItem(comment);
                // AddNewItem returns the item actually held by the list, so the Entity must be set
                // on that returned item; the temporary one built above only supplies Value and
                // Text, and setting Entity on it would leave the list entry without its enum
                // value.
                item = result.AddNewItem(item.Value, item.Text);
                item.Entity = comment;
            }
            return result;
        }
    }
    /// <summary>
    /// Define a combo item contenaing
    /// a dstv  header comment and its text
    /// </summary>
    public class HeaderCommentOptionItem : Base.TradComboListItem
    {
        DstvHeaderComment m_entity;

        /// <summary>
        /// Get or set the dstv header comment
        /// </summary>
        public DstvHeaderComment Entity
        {
            get
            {
                return m_entity;
            }

            set
            {
                m_entity = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public HeaderCommentOptionItem() : base()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal HeaderCommentOptionItem(DstvHeaderComment entity):this()
        {
            m_entity = entity;
            this.Value = (int)entity;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(DstvHeaderComment), m_entity);
        }
    }
    /// <summary>
    /// Define a combo lits
    /// of dstv comment header
    /// </summary>
    public class HeaderCommentOptionCollection : Base.TradComboList<HeaderCommentOptionItem>
    {
        /// <summary>
        /// Get all combo item into 
        /// dstv comment header collections
        /// </summary>
        /// <returns></returns>
        public static HeaderCommentOptionCollection GetAll()
        {
            HeaderCommentOptionCollection result = new HeaderCommentOptionCollection();
            HeaderCommentOptionItem item = null;
            foreach(DstvHeaderComment comment in Enum.GetValues(typeof(DstvHeaderComment)))
            {
                item = new HeaderCommentOptionItem(comment);
                // As in the header-structure list, the list entry returned by AddNewItem is the
                // one that must receive the enum value.
                item = result.AddNewItem(item.Value, item.Text);
                item.Entity = comment;
            }
            return result;
        }
    }
    /// <summary>
    /// Define a combo item contenaing
    /// a dstv file extension and its text
    /// </summary>
    public class FileExtensionOptionItem : Base.TradComboListItem
    {
        DstvFileExtension m_extension;

        /// <summary>
        /// Get or set the dstv file extension option
        /// </summary>
        public DstvFileExtension Extension
        {
            get
            {
                return m_extension;
            }

            set
            {
                m_extension = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public FileExtensionOptionItem() : base()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal FileExtensionOptionItem(DstvFileExtension extension):this()
        {
            m_extension = extension;
            this.Value = (int)extension;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(DstvFileExtension), m_extension);
        }
    }
    /// <summary>
    /// Define a combo list
    /// of dstv file extension option
    /// </summary>
    public class FileExtensionOptionCollection : Base.TradComboList<FileExtensionOptionItem>
    {
        /// <summary>
        /// Get the collection of dstv file extension
        /// </summary>
        /// <returns></returns>
        public static FileExtensionOptionCollection GetAll()
        {
            FileExtensionOptionCollection result = new FileExtensionOptionCollection();
            FileExtensionOptionItem item = null;
            foreach (DstvFileExtension comment in Enum.GetValues(typeof(DstvFileExtension)))
            {
                item = new FileExtensionOptionItem(comment);
                // The entry returned by AddNewItem is the one kept, so Extension is set on it
                // after it is added.
                item = result.AddNewItem(item.Value, item.Text);
                item.Extension = comment;
            }
            return result;
        }
    }
    /// <summary>
    /// Define a combo item contenaing
    /// a dstv bar file extension and its text
    /// </summary>
    public class BarFileExtensionOptionItem : Base.TradComboListItem
    {
        DstvBarsFileExtension m_extension;

        /// <summary>
        /// Get or set the bar dstv file extension
        /// </summary>
        public DstvBarsFileExtension Extension
        {
            get
            {
                return m_extension;
            }

            set
            {
                m_extension = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public BarFileExtensionOptionItem() : base()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal BarFileExtensionOptionItem(DstvBarsFileExtension extension):this()
        {
            m_extension = extension;
            this.Value = (int)extension;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(DstvBarsFileExtension), m_extension);
        }
    }
    /// <summary>
    /// Define a combo list
    /// of dstv bar file extension option
    /// </summary>
    public class BarFileExtensionOptionCollection : Base.TradComboList<BarFileExtensionOptionItem>
    {
        /// <summary>
        /// Get the collection of dstv bar file extension
        /// </summary>
        /// <returns></returns>
        public static BarFileExtensionOptionCollection GetAll()
        {
            BarFileExtensionOptionCollection result = new BarFileExtensionOptionCollection();
            BarFileExtensionOptionItem item = null;
            foreach (DstvBarsFileExtension comment in Enum.GetValues(typeof(DstvBarsFileExtension)))
            {
                item = new BarFileExtensionOptionItem(comment);
                // The entry returned by AddNewItem is the one kept, so Extension is set on it
                // after it is added.
                item = result.AddNewItem(item.Value, item.Text);
                item.Extension = comment;
            }
            return result;
        }
    }
    /// <summary>
    /// Define a combo item contenaing
    /// a dstv face mode option and its text
    /// </summary>
    public class FaceModeOptionItem : Base.TradComboListItem
    {
        DstvWriteFaceMode m_mode;

        /// <summary>
        /// Get or set the dstv face mode
        /// </summary>
        public DstvWriteFaceMode Mode
        {
            get
            {
                return m_mode;
            }

            set
            {
                m_mode = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public FaceModeOptionItem() : base()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal FaceModeOptionItem(DstvWriteFaceMode mode):this()
        {
            m_mode = mode;
            this.Value = (int)mode;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(DstvWriteFaceMode), m_mode);
        }
    }
    /// <summary>
    /// Define a combo list
    /// of dstv face mode option
    /// </summary>
    public class FaceModeOptionCollection : Base.TradComboList<FaceModeOptionItem>
    {
        /// <summary>
        /// Get the collection of dstv face mode
        /// </summary>
        /// <returns></returns>
        public static FaceModeOptionCollection GetAll()
        {
            FaceModeOptionCollection result = new FaceModeOptionCollection();
            FaceModeOptionItem item = null;
            foreach (DstvWriteFaceMode comment in Enum.GetValues(typeof(DstvWriteFaceMode)))
            {
                item = new FaceModeOptionItem(comment);
                // The entry returned by AddNewItem is the one kept, so Mode is set on it after it
                // is added.
                item = result.AddNewItem(item.Value, item.Text);
                item.Mode = comment;
            }
            return result;
        }
    }
    /// <summary>
    /// Define a combo item contenaing
    /// a dstv bar header comment and its text
    /// </summary>
    public class BarHeaderCommentOptionItem : Base.TradComboListItem
    {
        DstvBarHeaderComment m_entity;

        /// <summary>
        /// Get or set the dstv bar header comment
        /// </summary>
        public DstvBarHeaderComment Entity
        {
            get
            {
                return m_entity;
            }

            set
            {
                m_entity = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public BarHeaderCommentOptionItem() : base()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal BarHeaderCommentOptionItem(DstvBarHeaderComment entity):this()
        {
            m_entity = entity;
            this.Value = (int)entity;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(DstvBarHeaderComment), m_entity);
        }
    }
    /// <summary>
    /// Define a combo lits
    /// of dstv bar comment header
    /// </summary>
    public class BarHeaderCommentOptionCollection : Base.TradComboList<BarHeaderCommentOptionItem>
    {
        /// <summary>
        /// Get all combo item into 
        /// dstv bar comment header collections
        /// </summary>
        /// <returns></returns>
        public static BarHeaderCommentOptionCollection GetAll()
        {
            BarHeaderCommentOptionCollection result = new BarHeaderCommentOptionCollection();
            BarHeaderCommentOptionItem item = null;
            foreach(DstvBarHeaderComment comment in Enum.GetValues(typeof(DstvBarHeaderComment)))
            {
                item = new BarHeaderCommentOptionItem(comment);
                // The entry returned by AddNewItem is the one kept, so Entity is set on it after
                // it is added.
                item = result.AddNewItem(item.Value, item.Text);
                item.Entity = comment;
            }
            return result;
        }
    }
    /// <summary>
    /// Define a combo item contenaing
    /// a dstv bar position option and its text
    /// </summary>
    public class PosUpnOptionItem : Base.TradComboListItem
    {
        DstvBarPosUpn m_entity;

        /// <summary>
        /// Get or set the dstv bar position option
        /// </summary>
        public DstvBarPosUpn Entity
        {
            get
            {
                return m_entity;
            }

            set
            {
                m_entity = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PosUpnOptionItem() : base()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal PosUpnOptionItem(DstvBarPosUpn entity):this()
        {
            // This item type has no matching collection here, so callers that need a list of bar
            // position options have to build it themselves with this constructor.
            m_entity = entity;
            this.Value = (int)entity;
            this.Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(DstvBarPosUpn), m_entity);
        }
    }

    #endregion
}
