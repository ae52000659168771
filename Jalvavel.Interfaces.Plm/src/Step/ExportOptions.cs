/*
 * Holds the settings for an export driven by ConvertToStepFileOptions, and raises PropertyChanged
 * so bound views stay current. The settings are converter and auto-mark options, the entity type,
 * the extension, the file and folder layout, and the name prefixes with their separator. Each enum
 * setting has an int mirror marked XmlIgnore, so XML serialization stores only the enum form while
 * bindings can use the int. Setting a mirror goes through the enum property, so both names are
 * notified.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.CadFile;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm; 
using ValvoNia.Base;
using ValvoNia.Cad.AutoMark;

namespace Jalvavel.Interfaces.Plm.Step
{
	[Serializable]
	public class ExportOptions : LinkOptions, INotifyPropertyChanged
	{        
        #region Member
	    private ConvertToStepFileOptions converterOptions;
		private EntityType entityType;
		private ExtensionType extensionType;
		private FileMode fileMode;
		private FolderMode folderMode;
		private Options autoMarkOptions;
		private bool addProjectPrefix;
		private bool addDrawingPrefix;
		private bool addAssemblyPrefix;
		private bool addCuttingSheetPrefix;
		private string prefixSeparator = "_";
		#endregion


		#region Constructor
		/// <summary>
		/// Defaults are EntityType.Part, ExtensionType.Stp, one file per entity, no subfolder,
		/// every prefix off and a separator of "_". Both option objects are created here, so they
		/// are non-null until a setter replaces them.
		/// </summary>
		public ExportOptions()
		{
		    this.converterOptions = new ConvertToStepFileOptions();
		    this.addProjectPrefix = false;
			this.addDrawingPrefix = false;
			this.addAssemblyPrefix = false;
			this.addCuttingSheetPrefix = false;
			this.entityType = EntityType.Part;
			this.extensionType = ExtensionType.Stp;
		    this.fileMode = FileMode.OneFilePerEntity;
		    this.folderMode = FolderMode.NoSubFolder;
			this.prefixSeparator = "_";
			this.autoMarkOptions = new Options(); 
		}
		#endregion


		#region Properties		
	    public ConvertToStepFileOptions ConverterOptions
	    {
	        get { return this.converterOptions; }
	        set
	        {
	            this.converterOptions = value;
	            this.OnPropertyChanged("ConverterOptions");
	        }
	    }
    
        /// <summary>
        /// Unlike the other settings, this setter raises no PropertyChanged, so bindings are not
        /// told when the whole object is replaced.
        /// </summary>
        public Options AutoMarkOptions
        {
            get { return this.autoMarkOptions; }
            set { this.autoMarkOptions = value; }
        }

		public EntityType EntityType
		{
			get { return this.entityType; }
			set
			{
			    this.entityType = value;
			    this.OnPropertyChanged("EntityType");
			    // The int mirror reads the same field, so it is notified as well.
			    this.OnPropertyChanged("EntityTypeValue");

			    // IsBarNestingSelected and NotIsBarNestingSelected are computed from entityType, so
			    // bindings must be told here.
			    OnPropertyChanged("IsBarNestingSelected");
			    OnPropertyChanged("NotIsBarNestingSelected");
			}
		}
		[XmlIgnore]
		public int EntityTypeValue
		{
			get { return (int)this.entityType; }
			set
			{ 
				// Enum.ToObject does not check that the integer names a member, so an undefined
				// value is stored as it is. Routing through EntityType keeps all four
				// notifications.
				this.EntityType = (EntityType)Enum.ToObject(typeof(EntityType), value);
			}
		}

	    [XmlIgnore]
	    public bool IsBarNestingSelected
	    {
	        get { return this.entityType == EntityType.BarNesting; }
	    }

	    [XmlIgnore]
	    public bool NotIsBarNestingSelected
	    {
            get { return this.entityType != EntityType.BarNesting; }
	    }

	    public ExtensionType ExtensionType
		{
			get { return this.extensionType; }
			set 
			{
			    // The enum setters notify even when the value is unchanged, unlike the bool and
			    // string setters below.
			    this.extensionType = value;
			    this.OnPropertyChanged("ExtensionType");
			    this.OnPropertyChanged("ExtensionTypeValue");
			}
		}
		[XmlIgnore]
		public int ExtensionTypeValue
		{
			get { return (int)this.extensionType; }
			set
			{ 
				this.ExtensionType = (ExtensionType)Enum.ToObject(typeof(ExtensionType), value);
			}
		}

        public FileMode FileMode
        {
            get { return this.fileMode; }
            set
            {
                this.fileMode = value;
                this.OnPropertyChanged("FileMode");
                this.OnPropertyChanged("FileModeValue");
            }
        }
		[XmlIgnore]
		public int FileModeValue
		{
			get { return (int)this.fileMode; }
			set
			{ 
				this.FileMode = (FileMode)Enum.ToObject(typeof(FileMode), value);
			}
		}

		public FolderMode FolderMode
		{
            get { return this.folderMode; }
            set
            {
                this.folderMode = value;

                this.OnPropertyChanged("FolderMode");
                this.OnPropertyChanged("FolderModeValue");
            }
		}
		[XmlIgnore]
		public int FolderModeValue
		{
			get { return (int)this.folderMode; }
			set
			{ 
				this.FolderMode = (FolderMode)Enum.ToObject(typeof(FolderMode), value);
			}
		}	

		public bool AddProjectPrefix
		{
		    get { return this.addProjectPrefix; }
	    set
			{
				// The change check means that assigning the same value raises no event; the other
				// three prefix flags work the same way.
				if (this.addProjectPrefix != value)
				{
					this.addProjectPrefix = value;
					this.OnPropertyChanged("AddProjectPrefix");
				}
			}
		}
		public bool AddDrawingPrefix
		{
		    get { return this.addDrawingPrefix; }

            set
			{
				if (this.addDrawingPrefix != value)
				{
					this.addDrawingPrefix = value;
					this.OnPropertyChanged("AddDrawingPrefix");
				}
			}
		}
		public bool AddAssemblyPrefix
		{
            get { return this.addAssemblyPrefix; }

            set
			{
				if (this.addAssemblyPrefix != value)
				{
					this.addAssemblyPrefix = value;
					this.OnPropertyChanged("AddAssemblyPrefix");
				}
			}
		}
		public bool AddCuttingSheetPrefix
		{
            get { return this.addCuttingSheetPrefix; }

            set
			{
				if (this.addCuttingSheetPrefix != value)
				{
					this.addCuttingSheetPrefix = value;
					this.OnPropertyChanged("AddCuttingSheetPrefix");
				}
			}
		}
		[XmlIgnore]
		public bool AddPrefix
		{
            // True when at least one of the four prefix flags is set. For example, only
            // AddDrawingPrefix true gives true, and all four false gives false. It is read-only
            // and excluded from XML.
            get { return (this.addProjectPrefix || this.addDrawingPrefix || this.addAssemblyPrefix || this.addCuttingSheetPrefix); }
        }

		public string PrefixSeparator
		{
			get { return this.prefixSeparator; }
			set
			{
				// String inequality compares by value, so assigning an equal separator raises
				// nothing.
				if (this.prefixSeparator != value)
				{
					this.prefixSeparator = value;
					this.OnPropertyChanged("PrefixSeparator");
				}
			}
		}

		public void OnPropertyChanged(string propertyName)
		{
			// The null check skips raising the event when nobody has subscribed.
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
