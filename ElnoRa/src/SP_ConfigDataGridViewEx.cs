/*
 * Saves a DataGridView-derived grid's layout (toolbar visibility, sort string, and each column's
 * width and visibility) in the per-user roaming configuration file, and restores it later. The
 * settings live in a section group named after the grid's nearest UserControl ancestor, which
 * holds one section named after the grid, so grids with the same name under different user
 * controls get separate entries. GetConfig must run first: it finds the section and caches it, and
 * SetConfig does nothing while that cache is null. The three internal classes define the schema: a
 * section whose default collection holds column elements keyed by column name.
 */
using System.Configuration;
using System.Windows.Forms;

namespace ElnoRa
{
    //*************************************************
    public class SP_ConfigDataGridViewEx
    {
        /// <summary>
        /// The grid whose layout is read and written; its parent chain decides the section group
        /// name.
        /// </summary>
        private SP_DataGridViewEx _dgv;
        /// <summary>
        /// Set by every GetSection call, which assigns the field directly as well as returning it.
        /// SetConfig treats a non-null value as proof that GetConfig found a section.
        /// </summary>
        private NormeLinGridViewExSection _objSection;
        /// <summary>
        /// Name of the enclosing UserControl, used as the section group name. It is empty when no
        /// UserControl encloses the grid.
        /// </summary>
        private string _stModel;
        private string _st_SortString;
        /// <summary>
        /// Holds the sort string read by GetConfig. This class only exposes it and never applies it
        /// to the grid.
        /// </summary>
        public string sSortStringConfig { get => _st_SortString; set => _st_SortString = value; }
        //*********************************************/
        public SP_ConfigDataGridViewEx(SP_DataGridViewEx dgv)
        {
            _dgv = dgv;
        }
        //*********************************************/
        public void GetConfig()
        {
            // Nothing happens when no UserControl encloses the grid or the section cannot be
            // obtained. A section created just now is empty, so the toolbar flag and sort string
            // take the section's default values.
            Configuration _config;
            ColumnElementEx _col;
            _stModel = GetModel();
            if (_stModel != string.Empty)
            {
                _config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
                _objSection = this.GetSection(_config, _stModel, _dgv.Name);
                if (_objSection != null)
                {
                    _dgv.ShowToolBar = _objSection.ShowBar;
                    _st_SortString = _objSection.SortString;
                    // Only grid columns with a stored entry change. For example, with grid columns
                    // A, B and C and stored entries for A and X, only A is set, B and C keep their
                    // designed layout, and X is ignored.
                    foreach (DataGridViewColumn _dcol in _dgv.Columns)
                    {
                        _col = _objSection.Columns[_dcol.Name];
                        if (_col != null)
                        {
                            _dcol.Width = _col.Width;
                            _dcol.Visible = _col.Visible;
                        }
                    }
                }
            }
        }
        //*********************************************/
        public void SetConfig()
        {
            Configuration _config;
            ColumnElementEx _col;
            // This runs only after a GetConfig that found a section, so _stModel is non-empty
            // here.
            if (_objSection != null)
            {
                // The configuration is reopened and the section fetched again, so the values go
                // into a freshly loaded Configuration object, and that object is the one saved.
                _config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
                _objSection = this.GetSection(_config, _stModel, _dgv.Name);
                if (_objSection == null) return;
                _objSection.ShowBar = _dgv.ShowToolBar;
                // The sort string written here comes from the grid's own SortString, not from
                // sSortStringConfig.
                _objSection.SortString = _dgv.SortString;
                // Existing entries are updated in place and grid columns without an entry are
                // appended. Entries for columns no longer in the grid stay in the file.
                foreach (DataGridViewColumn _dcol in _dgv.Columns)
                {
                    _col = _objSection.Columns[_dcol.Name];
                    if (_col != null)
                    {
                        _col.Width = _dcol.Width;
                        _col.Visible = _dcol.Visible;
                    }
                    else
                    {
                        _col = new ColumnElementEx(_dcol.Name, _dcol.Width, _dcol.Visible);
                        _objSection.Columns.Add(_col);
                    }
                }
                // Full mode writes every property, including those equal to their defaults.
                _config.Save(ConfigurationSaveMode.Full);
            }
        }
        //*********************************************/
        private string GetModel()
        {
            bool _isuc = false;
            Control _p = _dgv.Parent;

            // Starts at the grid's direct parent and stops at the first UserControl. For example,
            // a grid in a Panel inside UserControl "ucA" inside a Form gives "ucA", while a grid
            // placed directly on a Form gives an empty string.
            while (_p != null && _isuc == false)
            {
                _isuc = _p is UserControl;
                if (_isuc == false) _p = _p.Parent;
            }
            if (_isuc == true)
            {
                return (_p.Name);
            }
            else
            {
                return string.Empty;
            }
        }
        //*****************************************************************
        private NormeLinGridViewExSection GetSection(Configuration config, string model, string settingname)
        {
            ConfigurationSectionGroup _csg;
            // A missing group or section is created only in the in-memory configuration, and it
            // reaches disk only when Save is called.
            if (config != null)
            {
                try
                {
                    _csg = config.GetSectionGroup(model);
                    if (_csg == null)
                    {
                        _csg = new ConfigurationSectionGroup();
                        config.SectionGroups.Add(model, _csg);
                    }
                    // The cast throws if a section of another type is registered under this name.
                    // The catch then returns null, as it does for any other exception in this
                    // block.
                    _objSection = (NormeLinGridViewExSection)_csg.Sections.Get(settingname);
                    if (_objSection == null)
                    {
                        _objSection = new NormeLinGridViewExSection();
                        _csg.Sections.Add(settingname, _objSection);
                        // ForceSave makes the new section get written even if none of its
                        // properties change.
                        _objSection.SectionInformation.ForceSave = true;
                    }
                    return (_objSection);
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

    }
    //*********************************************
    internal class NormeLinGridViewExSection : ConfigurationSection
    {
        private static readonly ConfigurationPropertyCollection _properties;
        /// <summary>
        /// An empty name with IsDefaultCollection places column elements directly inside the
        /// section element rather than inside a named child element. The section is marked as
        /// requiring it.
        /// </summary>
        private static readonly ConfigurationProperty _columns = new ConfigurationProperty("", typeof(ColumnElementExCollection), null, ConfigurationPropertyOptions.IsDefaultCollection | ConfigurationPropertyOptions.IsRequired);
        private static readonly ConfigurationProperty _sortString = new ConfigurationProperty("SortString", typeof(string));
        private static readonly ConfigurationProperty _showbar = new ConfigurationProperty("ShowToolBar", typeof(bool));
        public ColumnElementExCollection Columns
        {
            get
            {
                return ((ColumnElementExCollection)base[_columns]);
            }
        }
        /// <summary>
        /// Like every accessor in these element classes, this reads and writes the base class's
        /// property storage, casting the stored object on read.
        /// </summary>
        public string SortString
        {
            get
            {
                return (string)base[cp.eab(3035)];
            }

            set
            {
                base[cp.eab(3004)] = value;
            }
        }
        public bool ShowBar
        {
            get
            {
                return (bool)base[cp.eab(2364)];
            }

            set
            {
                base[cp.eab(2314)] = value;
            }
        }

        /*********************************************/
        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return _properties;
            }
        }
        /*********************************************/
        public NormeLinGridViewExSection()  { }
        /*********************************************/
        static NormeLinGridViewExSection()
        {
            // Static field initializers run before this body, so the three properties already
            // exist when added. The Properties override hands this shared collection to the base
            // class as the section's schema.
            _properties = new ConfigurationPropertyCollection();
            _properties.Add(_columns);
            _properties.Add(_sortString);
            _properties.Add(_showbar);
        }
    }
    //*********************************************
    internal sealed class ColumnElementEx : ConfigurationElement
    {
        private static readonly ConfigurationPropertyCollection _properties;
        /// <summary>
        /// Marked as the key, so GetElementKey and the name indexer of the collection identify a
        /// column by it.
        /// </summary>
        private static readonly ConfigurationProperty _name = new ConfigurationProperty
        (cp.eab(14489), typeof(string), null, ConfigurationPropertyOptions.IsKey);
        /// <summary>
        /// Width and visibility are both required attributes of a column element.
        /// </summary>
        private static readonly ConfigurationProperty _width = new ConfigurationProperty
        (cp.eab(16232), typeof(int), null, ConfigurationPropertyOptions.IsRequired);
        private static readonly ConfigurationProperty _visible = new ConfigurationProperty
        (cp.eab(16238), typeof(bool), null, ConfigurationPropertyOptions.IsRequired);
        public string Name
        {
            get
            {
                return (string)base[cp.eab(3914)];
            }
            set
            {
                base[cp.eab(3905)] = value;
            }
        }
        public int Width
        {
            get
            {
                return (int)base[cp.eab(3908)];
            }
            set
            {
                base[cp.eab(14562)] = value;
            }
        }
        public bool Visible
        {
            get
            {
                return (bool)base[cp.eab(14504)];
            }
            set
            {
                base[cp.eab(14526)] = value;
            }
        }
        /*********************************************/
        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return _properties;
            }
        }
        /*********************************************/
        public ColumnElementEx() { }
        /*********************************************/
        public ColumnElementEx(string sName, int Width, bool Visible)
        {
            // Fills all three values, producing the complete element that SetConfig appends for a
            // grid column without an entry.
            base[cp.eab(16207)] = sName;
            base[cp.eab(16219)] = Width;
            base[cp.eab(16209)] = Visible;
        }
        /*********************************************/
        static ColumnElementEx()
        {
            // Registers the schema shared by every column element, the same way the section's
            // static constructor does.
            _properties = new ConfigurationPropertyCollection();
            _properties.Add(_name);
            _properties.Add(_width);
            _properties.Add(_visible);
        }
    }
    //*********************************************
    internal class ColumnElementExCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                // With BasicMap, stored elements appear under ElementName with no add, remove or
                // clear directives.
                return ConfigurationElementCollectionType.BasicMap;
            }
        }
        /*********************************************/
        protected override string ElementName
        {
            get
            {
                return cp.eab(2755);
            }
        }

        /*********************************************/
        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                // Builds a new empty collection on each call, so the collection element declares
                // no attributes of its own.
                return (new ConfigurationPropertyCollection());
            }
        }
        /*********************************************/
        public ColumnElementEx this[int index]
        {
            get
            {
                return (ColumnElementEx)BaseGet(index);
            }
            set
            {
                // Removing first and then inserting at the same index replaces an element while
                // keeping its position.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }
        /*********************************************/
        public ColumnElementEx this[string nom]
        {
            get
            {
                // Returns null when no element has this name, and GetConfig and SetConfig rely on
                // that to detect columns without an entry.
                return (ColumnElementEx)BaseGet(nom);
            }
        }
        /*********************************************/
        public void Add(ColumnElementEx item)
        {
            this.BaseAdd(item);
        }
        /*********************************************/
        public void Remove(ColumnElementEx item)
        {
            // Removes by the element's Name key, so any element with the same name goes, not only
            // this instance.
            this.BaseRemove(GetElementKey(item));
        }
        /*********************************************/
        public void RemoveAt(int index)
        {
            this.BaseRemoveAt(index);
        }
        /*********************************************/
        public void Clear()
        {
            this.BaseClear();
        }
        /*********************************************/
        protected override ConfigurationElement CreateNewElement()
        {
            // The base class calls this to build elements while reading the file. Their values
            // then come from the stored attributes.
            return new ColumnElementEx();
        }
        /*********************************************/
        protected override object GetElementKey(ConfigurationElement element)
        {
            if (element != null)
            {
                // The column name is the key, so two elements with the same name share one key.
                return((ColumnElementEx)element).Name;
            }
            else
            {
                return null;
            }
            
        }
    }
}
