/*
 * Reads or creates the configuration section that stores the column settings for one tree view on
 * one form. GetUserControlName picks the group name through ConfigHelper. GetSection finds or adds
 * a section group for the form and a SpTreeViewSection inside it, so callers can then read or fill
 * its Columns and save the configuration.
 */
using System;
using System.Configuration;

namespace ElnoRa.Config
{
    public class SpTreeViewConfig
    {
        public static string GetUserControlName(SpTreeView spTreeView)
        {
            // Starting from an empty name means a tree view placed directly on a form is grouped
            // under the form's name.
            return ConfigHelper.InternalGetContainerName(spTreeView, string.Empty);
        }

        public static SpTreeViewSection GetSection(System.Configuration.Configuration configFile, String formName, String spTreeViewName)
        {
            // Returns null when no configuration is given, and also when any step throws,
            // including a failed cast if an existing section under this name has another type.
            if (configFile != null)
            {
                ConfigurationSectionGroup csg;
                SpTreeViewSection ss;
                try
                {
                    csg = configFile.GetSectionGroup(formName);
                    if (csg == null)
                    {
                        csg = new ConfigurationSectionGroup();
                        configFile.SectionGroups.Add(formName, csg);
                    }
                    ss = (SpTreeViewSection)csg.Sections.Get(spTreeViewName);
                    if (ss == null)
                    {
                        ss = new SpTreeViewSection();  
                        csg.Sections.Add(spTreeViewName, ss);
                        // New sections may be defined down to the per-user level, and they are
                        // written on the next save even if nothing in them changed.
                        ss.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                        ss.SectionInformation.ForceSave = true;
                    }
                    return ss;
                }
                catch
                {
                   return null; 
                }

            }
            return null;
        }
    }

    public class SpTreeViewSection : ConfigurationSection
    {
        public SpTreeViewSection()
        {
            Type mytype = this.GetType();
            System.Reflection.AssemblyName myName = new System.Reflection.AssemblyName(this.GetType().Assembly.FullName);
            String fullName = mytype.FullName;
            String assemblyName = myName.Name;
            // Declares the section type as the full type name plus the assembly's simple name,
            // without a version, so the configuration system can create this class when it reads
            // the section back.
            SectionInformation.Type = fullName + ", " + assemblyName;
        }

        private static readonly ConfigurationPropertyCollection _Properties;
        private static readonly ConfigurationProperty _ColumnSettings;
        static SpTreeViewSection()
        {
            _Properties = new ConfigurationPropertyCollection();
            // The single property is the default collection, so its column elements sit directly
            // inside the section element.
            _ColumnSettings = new ConfigurationProperty("ColumnSettings", typeof(NormeLinGridView.Config.ColumnElementCollection), null, ConfigurationPropertyOptions.IsDefaultCollection);
            _Properties.Add(_ColumnSettings);
        }

        public NormeLinGridView.Config.ColumnElementCollection Columns
        {
            get { return (NormeLinGridView.Config.ColumnElementCollection)base[_ColumnSettings]; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return _Properties; }
        }
    }
}
