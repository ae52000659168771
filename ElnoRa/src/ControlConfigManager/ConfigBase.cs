/*
 * Loads and saves per-control settings in a user configuration file, and subclasses map values
 * between a control of type T and a section of type U. After Init stores the control, GetConfig
 * builds a section group name from the outermost enclosing UserControl, or from the form if there
 * is none. It then finds or creates a section named after the control and passes it to
 * OnGetConfig. SetConfig later reopens the file, finds the same group and section again, lets
 * OnSetConfig write into the section and saves. SetConfig does nothing unless an earlier GetConfig
 * left m_ConfigurationSection non-null.
 */
using System.Configuration;
using System.Windows.Forms;

using ValvoNia.Base.Configuration;

namespace ElnoRa.ControlConfigManager
{
    public abstract class ConfigBase<T, U> : IConfigBase
        where T : Control
        where U : SectionBase, new()
    {
        private T m_Control = null;
        private U m_ConfigurationSection = null;
        /// <summary>
        /// Computed by GetConfig and reused by SetConfig, so both calls address the same section
        /// group.
        /// </summary>
        private string m_FormConfigSectionGroupName = null;

        /// <summary>
        /// Receives the section found or created for this control, to copy the stored values into
        /// the control.
        /// </summary>
        protected abstract void OnGetConfig(U section);

        /// <summary>
        /// Receives the freshly reread section just before saving, to copy the control's current
        /// values into it.
        /// </summary>
        protected abstract void OnSetConfig(U section);

        public T Control
        {
            get
            {
                return m_Control;
            }
        }

        public U ConfigurationSection
        {
            get
            {
                return m_ConfigurationSection;
            }
        }

        public ConfigBase()
        {
        }

        public void Init(Control control)
        {
            // The explicit cast throws InvalidCastException when control is not a T. Init must run
            // before GetConfig or SetConfig, since both read m_Control.Name.
            m_Control = (T)control;
        }

        public void GetConfig()
        {
            Configuration config = null;

            m_FormConfigSectionGroupName = this.GetFormName();
            // An empty name means the control has neither a UserControl ancestor nor a form.
            // Nothing is read in that case, so the section stays null and a later SetConfig does
            // nothing.
            if (m_FormConfigSectionGroupName != string.Empty)
            {
                config = SpConfiguration.UserConfigFile;

                //Lire la config de l'utilisateur
                m_ConfigurationSection = this.ReadSection(config, m_FormConfigSectionGroupName, m_Control.Name);

                if (m_ConfigurationSection != null)
                {
                    //Config trouvée, charger les valeurs dans les composants
                    OnGetConfig(m_ConfigurationSection);
                }

                SpConfiguration.Close(ref config);
            }
        }

        public void SetConfig()
        {
            if (m_ConfigurationSection != null)
            {
                Configuration config = SpConfiguration.UserConfigFile;

                // The section is looked up again in the newly opened file first, then values are
                // copied into it before Save.
                m_ConfigurationSection = this.ReadSection(config, m_FormConfigSectionGroupName, m_Control.Name);

                if (m_ConfigurationSection != null)
                {
                    OnSetConfig(m_ConfigurationSection);
                }

                // Save is called even when ReadSection returned null for the reopened file.
                SpConfiguration.Save();
            }
        }

        private string GetFormName()
        {
            // Example: for a TextBox inside UserControl "B", which sits inside UserControl "A" on
            // a form, the walk returns "A", the outermost UserControl.
            string result = ControlName(m_Control, string.Empty);

            if (string.IsNullOrEmpty(result))
            {
                Form form = m_Control.FindForm();

                if (form != null)
                {
                    result = form.Name;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when config is null or when any configuration call throws. A missing group
        /// or section is created and added to config, so a first run yields an entry to fill and
        /// save. The result is also stored in m_ConfigurationSection as a side effect.
        /// </summary>
        private U ReadSection(Configuration config, string configSectionGroupName, string configSectionName)
        {
            if (config == null)
            {
                return null;
            }

            try
            {
                ConfigurationSectionGroup group = config.GetSectionGroup(configSectionGroupName);

                if (group == null)
                {
                    group = new ConfigurationSectionGroup();

                    config.SectionGroups.Add(configSectionGroupName, group);
                }

                m_ConfigurationSection = group.Sections.Get(configSectionName) as U;

                if (m_ConfigurationSection == null)
                {
                    m_ConfigurationSection = new U();

                    group.Sections.Add(configSectionName, m_ConfigurationSection);

                    // New sections get MachineToLocalUser so they may be defined in per-user
                    // files, and ForceSave so they are written even when no value differs from its
                    // default.
                    m_ConfigurationSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;

                    m_ConfigurationSection.SectionInformation.ForceSave = true;
                }

                return m_ConfigurationSection;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Climbs the Parent chain recursively. Each UserControl it meets overwrites result, so the
        /// one nearest the top wins, and the seed value comes back when there is none.
        /// </summary>
        private static string ControlName(Control control, string result)
        {
            if (control == null)
            {
                return result;
            }

            Control parent = control.Parent;

            if (parent != null)
            {
                UserControl usercontrol = parent as UserControl;

                if (usercontrol != null)
                {
                    result = usercontrol.Name;
                }

                return ControlName(parent, result);
            }

            return result;
        }
    }
}
