/*
 * Holds the export settings for the EasyCheck link: the output extension, the sub-folder mode,
 * four prefix flags and the prefix separator. Each setter stores its field and raises
 * PropertyChanged, so a bound view stays current. The two enum settings also have an int view for
 * controls that work with numbers. Only the enum properties take part in XML serialization.
 * Subscriptions to PropertyChanged are added and removed with lock-free swaps.
 */
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.EasyCheck
{
    [Serializable]
    public class ExportOptions : LinkOptions, INotifyPropertyChanged
    {
        ExtensionType extensionType;
        public ExtensionType ExtensionType
        {
            get
            {
                return this.extensionType;
            }
            // Raises both names on every assignment, with no equality check, so bindings to the
            // int view refresh as well.
            set
            {
                this.extensionType = value;
                this.OnPropertyChanged("ExtensionType");
                this.OnPropertyChanged("ExtensionTypeValue");
            }
        }

        /// <summary>
        /// Integer view of ExtensionType, left out of XML so the setting is stored once. Setting it
        /// goes through ExtensionType, so both notifications fire.
        /// </summary>
        [XmlIgnore]
        public int ExtensionTypeValue
        {
            get
            {
                return (int)this.extensionType;
            }
            set
            {
                // Enum.ToObject does not check that the number is a defined member: 99 becomes an
                // ExtensionType holding 99 rather than an error.
                this.ExtensionType = (ExtensionType)Enum.ToObject(typeof(ExtensionType), value);
            }
        }

        FolderMode folderMode;
        public FolderMode FolderMode
        {
            get
            {
                return this.folderMode;
            }
            set
            {
                this.folderMode = value;
                this.OnPropertyChanged("FolderMode");
                this.OnPropertyChanged("FolderModeValue");
            }
        }

        /// <summary>
        /// Integer view of FolderMode, built the same way as ExtensionTypeValue and likewise not
        /// serialized.
        /// </summary>
        [XmlIgnore]
        public int FolderModeValue
        {
            get
            {
                return (int)this.folderMode;
            }
            set
            {
                this.FolderMode = (FolderMode)Enum.ToObject(typeof(FolderMode), value);
            }
        }

        bool addProjectPrefix;
        public bool AddProjectPrefix
        {
            get
            {
                return this.addProjectPrefix;
            }
            // Only a real change raises the notification, so setting true twice raises it once.
            set
            {
                if (this.addProjectPrefix != value)
                {
                    this.addProjectPrefix = value;
                    this.OnPropertyChanged("AddProjectPrefix");
                }
            }
        }

        bool addDrawingPrefix;
        public bool AddDrawingPrefix
        {
            get
            {
                return this.addDrawingPrefix;
            }
            set
            {
                if (this.addDrawingPrefix != value)
                {
                    this.addDrawingPrefix = value;
                    this.OnPropertyChanged("AddDrawingPrefix");
                }
            }
        }

        bool addFabJobPrefix;
        public bool AddFabJobPrefix
        {
            get
            {
                return this.addFabJobPrefix;
            }
            set
            {
                if (this.addFabJobPrefix != value)
                {
                    this.addFabJobPrefix = value;
                    this.OnPropertyChanged("AddFabJobPrefix");
                }
            }
        }

        bool addGuidAssemblyPrefix;
        public bool AddGuidAssemblyPrefix
        {
            get
            {
                return this.addGuidAssemblyPrefix;
            }
            set
            {
                if (this.addGuidAssemblyPrefix != value)
                {
                    this.addGuidAssemblyPrefix = value;
                    this.OnPropertyChanged("AddGuidAssemblyPrefix");
                }
            }
        }

        /// <summary>
        /// True when at least one of the four prefix flags is set. It has no setter and raises no
        /// notification of its own when a flag changes.
        /// </summary>
        [XmlIgnore]
        public bool AddPrefix
        {
            get
            {
                return this.addProjectPrefix || this.addDrawingPrefix || this.addFabJobPrefix || this.addGuidAssemblyPrefix;
            }
        }

        /// <summary>
        /// Defaults to an underscore. The setter compares with ordinal string equality, so any
        /// text, including null, is accepted.
        /// </summary>
        string prefixSeparator = "_";
        public string PrefixSeparator
        {
            get
            {
                return this.prefixSeparator;
            }
            set
            {
                if (this.prefixSeparator != value)
                {
                    prefixSeparator = value;
                    this.OnPropertyChanged("PrefixSeparator");
                }
            }
        }

        /// <summary>
        /// Defaults are the Step extension, no sub-folder, the project prefix only and an
        /// underscore separator. ExtensionType goes through its setter, which raises events before
        /// any handler can be attached. The PrefixSeparator setter sees the same value and raises
        /// nothing.
        /// </summary>
        public ExportOptions()
        {
            ExtensionType = ExtensionType.Step;
            this.folderMode = FolderMode.NoSubFolder;
            this.addProjectPrefix = true;
            this.addDrawingPrefix = false;
            this.addFabJobPrefix = false;
            this.addGuidAssemblyPrefix = false;
            PrefixSeparator = "_";
        }

        #region INotifyPropertyChanged Members

        #region PropertyChanged

        /// <summary>
        /// Backing delegate for PropertyChanged, null while nobody is subscribed.
        /// </summary>
        PropertyChangedEventHandler _PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Reads the current list, builds a combined one and swaps it in only if the field
                // still holds what was read. If another thread changed it meanwhile, the loop
                // retries with the new value, so no subscription is lost.
                PropertyChangedEventHandler after = this._PropertyChanged;
                PropertyChangedEventHandler before;
                do
                {
                    before = after;
                    after = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._PropertyChanged, (PropertyChangedEventHandler)System.Delegate.Combine(before, value), before);
                }
                while (after != before);
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove. Removing a handler that was never
                // added leaves the list as it was.
                PropertyChangedEventHandler after = this._PropertyChanged;
                PropertyChangedEventHandler before;
                do
                {
                    before = after;
                    after = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._PropertyChanged, (PropertyChangedEventHandler)System.Delegate.Remove(before, value), before);
                }
                while (after != before);
            }
        }
        /// <summary>
        /// Called by every setter, and public so other code can also report a change by property
        /// name.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {

            // Reads the field once, so a handler removed on another thread cannot leave it null
            // when invoked.
            this._PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion PropertyChanged

        #endregion INotifyPropertyChanged Members
    }
}
