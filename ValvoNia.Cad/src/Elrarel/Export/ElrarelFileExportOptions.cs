/*
 * Holds the file output settings for an export and builds the combo-box lists used to pick its two
 * enum settings. The extension and export-mode enums each have an integer mirror property and a
 * flag that is true only for the custom-extension or user-file case. Setting an enum also raises
 * the notification for its flag. ExtensionCollection and ExportFileCollection each add one item
 * per enum member, holding the integer value and translated text, so a selected item's value maps
 * directly onto ExtensionValue or ExportFileValue.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Elrarel.Export
{
    public class ElrarelFileExportOptions : ElrarelOptions
	{
        /// <summary>
        /// Defaults are the DatFile extension and the OneFile export mode; customExtension starts
        /// empty, userFile null, and the rest keep their type defaults.
        /// </summary>
        public ElrarelFileExportOptions()
        {
            Extension = ElrarelFileExtension.DatFile;
            ExportFile = ElrarelFileExport.OneFile;
        }


        #region Private Fields

        private ElrarelFileExtension extension;

        private ElrarelFileExport exportFile;

        private string customExtension = string.Empty;

        private string userFile;

        private bool rotateUnequalAngles;

        private bool exportBars;

        private bool oneFolderPerProject;

        private double unloadingX;

        private double unloadingY;

        #endregion Private Fields



        #region Public Properties

        public ElrarelFileExtension Extension
        {
            get => extension;
            set
            {
                if (extension != value)
                {
                    extension = value;
                    OnPropertyChanged(nameof(Extension));
                    // HasCustomExtension is computed from extension, so its listeners are notified
                    // on every extension change.
                    OnPropertyChanged(nameof(HasCustomExtension));
                }
            }
        }

        [XmlIgnore]
        public int ExtensionValue
        {
            get => (int)extension;
            set
            {
                if ((int)extension != value)
                {
                    // Enum.ToObject does not check that the integer is a defined member, so any
                    // int is stored. Going through Extension rather than the field keeps both
                    // notifications.
                    Extension = (ElrarelFileExtension)Enum.ToObject(
                        typeof(ElrarelFileExtension),
                        value);
                }
            }
        }

        public bool HasCustomExtension => extension == ElrarelFileExtension.CustomFile;

        public string CustomExtension
        {
            get { return customExtension; }
            set
            {
                if (customExtension != value)
                {
                    customExtension = value;
                    OnPropertyChanged(nameof(CustomExtension));
                }
            }
        }

        public ElrarelFileExport ExportFile
        {
            get
            {
                return exportFile;
            }
            set
            {
                if (exportFile != value)
                {
                    exportFile = value;
                    OnPropertyChanged(nameof(ExportFile));
                    // HasUserFile is computed from exportFile, so it is notified together with
                    // ExportFile.
                    OnPropertyChanged(nameof(HasUserFile));
                }
            }
        }

        [XmlIgnore]
        public int ExportFileValue
        {
            get => (int)exportFile;
            set
            {
                if ((int)exportFile != value)
                {
                    // Same conversion as ExtensionValue: an undefined integer is accepted, and the
                    // ExportFile setter raises the notifications.
                    ExportFile = (ElrarelFileExport)Enum.ToObject(
                        typeof(ElrarelFileExport),
                        value);
                }
            }
        }

        public bool HasUserFile => exportFile == ElrarelFileExport.UserFile;

        public string UserFile
        {
            get { return userFile; }
            set
            {
                if (userFile != value)
                {
                    userFile = value;
                    OnPropertyChanged(nameof(UserFile));
                }
            }
        }

        public bool RotateUnequalAngles
        {
            get { return rotateUnequalAngles; }
            set
            {
                // Assigning this property raises no change notification.
                rotateUnequalAngles = value;
            }
        }

        public bool ExportBars
        {
            get { return exportBars; }
            set
            {
                if (exportBars != value)
                {
                    exportBars = value;
                }

                // This call sits outside the if, so the notification is raised on every
                // assignment, even one that leaves the value unchanged.
                OnPropertyChanged(nameof(ExportBars));
            }
        }

        /// <summary>
        /// True exactly when ExportBars is false; no notification is raised under this name.
        /// </summary>
        public bool isExpBars => !exportBars;

        public bool OneFolderPerProject
        {
            get { return oneFolderPerProject; }
            set
            {
                oneFolderPerProject = value;
            }
        }

        public double UnloadingX { get => unloadingX; set => unloadingX = value; }

        public double UnloadingY { get => unloadingY; set => unloadingY = value; }

        #endregion Public Properties
    }

    public class ExtensionItem : TradComboListItem
    {
        private ElrarelFileExtension extension;

        public ElrarelFileExtension Extension { get => extension; set => extension = value; }

        public ExtensionItem() : base()
        {
        }

        /// <summary>
        /// Sets Value to the enum's integer and Text to the translated keyword for that member, so
        /// the item can be shown and matched by value.
        /// </summary>
        internal ExtensionItem(ElrarelFileExtension extension) : this()
        {
            Extension = extension;
            Value = (int)extension;
            Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ElrarelFileExtension), extension);
        }
    }
    public class ExtensionCollection : TradComboList<ExtensionItem>
    {
        public static ExtensionCollection GetAll()
        {
            var coll = new ExtensionCollection();


                foreach (ElrarelFileExtension extension in Enum.GetValues(typeof(ElrarelFileExtension)))
                {
                    var item = new ExtensionItem(extension);

                    // AddNewItem receives only the value and text, and item is reassigned to what
                    // it returns, so Extension must be set again on the returned item.
                    item = coll.AddNewItem(item.Value, item.Text);
                    item.Extension = extension;
                }



            return coll;
        }

    }
    public class ExportFileItem : TradComboListItem
    {
        private ElrarelFileExport exportFile;

        public ElrarelFileExport ExportFile { get => exportFile; set => exportFile = value; }

        public ExportFileItem() : base()
        {
        }

        internal ExportFileItem(ElrarelFileExport exportFile) : this()
        {
            ExportFile = exportFile;
            Value = (int)exportFile;
            Text = ValvoNia.Base.Traduction.GetTradEnumKeyWord(typeof(ElrarelFileExport), exportFile);
        }
    }
    public class ExportFileCollection : TradComboList<ExportFileItem>
    {
        public static ExportFileCollection GetAll()
        {
            var coll = new ExportFileCollection();


                // Adds one item per member in the order Enum.GetValues returns them, which is
                // sorted by underlying value.
                foreach (ElrarelFileExport exportFile in Enum.GetValues(typeof(ElrarelFileExport)))
                {
                    var item = new ExportFileItem(exportFile);

                    // As in ExtensionCollection, ExportFile is set on the item AddNewItem returns,
                    // not on the temporary one.
                    item = coll.AddNewItem(item.Value, item.Text);
                    item.ExportFile = exportFile;
                }



            return coll;
        }

    }
}
