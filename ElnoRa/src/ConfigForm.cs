/*
 * Binds named settings in a per-user configuration section to properties of form controls by
 * reflection. A caller sets Section, registers bindings with AddPropertyControl (or bare settings
 * with AddProperty), then calls Init to fill the controls and Save to write their values back.
 * Init and Save each open the user configuration file through GetSection, which creates the
 * section group and section when absent, and close it through ReleaseSection. OnInit is raised
 * after every Init attempt, and OnBeforeSave is raised before control values are copied out. Two
 * helpers convert a ListView's checked items to and from a comma-separated string.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.Reflection;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;

namespace ElnoRa
{
    [SuppressMessage("Major Bug", "S2223:Non-constant static fields should not be visible", Justification = "<en cours>")]

    public class ConfigForm
    {
        /// <summary>
        /// Non-null only between GetSection and ReleaseSection; SaveConfigFile uses that to decide
        /// whether to write the file.
        /// </summary>
        private Configuration m_ConfigFile;
        /// <summary>
        /// Starts as a detached instance from the constructor and is replaced by GetSection with
        /// the section read from, or added to, the file.
        /// </summary>
        private ValvoNia.Base.Configuration.PropertySection m_PropertySection;
        private string m_Section;
        /// <summary>
        /// Reads and writes go straight to whichever section instance is current, detached or
        /// loaded.
        /// </summary>
        public object this[string val]
        {
            get { return m_PropertySection.Get(val); }
            set { m_PropertySection.Set(val, value); }
        }
        /// <summary>
        /// Each entry pairs a setting name with a control and the name of one of its properties;
        /// Init and SaveConfigFile walk it in insertion order.
        /// </summary>
        private List<PropertyDef> m_BradavanPropertyDef;

        public event EventHandler OnInit;

        public event EventHandler OnBeforeSave;
        public string Section
        {
            get { return m_Section; }
            set
            {
                // Changing the section drops every binding and clears the current values, so
                // AddPropertyControl calls must come after Section is set.
                m_BradavanPropertyDef.Clear();

                if (m_PropertySection != null)
                {
                    m_PropertySection.Clear();
                }
                m_Section = value;
            }
        }
        public ConfigForm()
        {
            m_BradavanPropertyDef = new List<PropertyDef>();
            m_PropertySection = new ValvoNia.Base.Configuration.PropertySection();
        }

        public void Init()
        {
            try
            {
                // If this throws, no control is filled.
                GetSection();

                //Récupérer les propriétés
                if ((m_PropertySection != null) && (m_BradavanPropertyDef.Count > 0))
                {
                    // A control property name that does not exist is skipped by SetPropertyControl
                    // without error.
                    foreach (PropertyDef Prop in m_BradavanPropertyDef)
                    {
                        SetPropertyControl(Prop);
                    }
                }
            }
            catch (ConfigurationErrorsException E)
            {
                // Configuration errors are only shown to users for whom IsUserSelbeRel is true.
                // For everyone else they are rethrown, and the stack trace is reset by "throw E".
                if (CurrentUser.IsUserSelbeRel)
                {
                    MessageBox.Show(E.Message, Traduction.TradWord("Erreur à l'initialisation du fichier de configuration"), SP_Message_Image.Error);
                }
                else
                {
                    throw E;
                }
            }
            finally
            {
                // Runs on success, after a shown error and on rethrow alike, so the file is always
                // closed and OnInit is raised even when controls were not filled.
                ReleaseSection();
                NotifyOnInit();
            }
        }

        /// <summary>
        /// Order matters: the section is loaded first, OnBeforeSave handlers may then adjust
        /// controls or values, and only afterwards does SaveConfigFile copy control values and
        /// write the file.
        /// </summary>
        public void Save()
        {
            try
            {
                GetSection();
                NotifyOnBeforeSave();
            }
            catch (ConfigurationErrorsException E)
            {
                // When the error is only shown, control falls through to SaveConfigFile, which
                // still copies values and releases the file.
                if (CurrentUser.IsUserSelbeRel)
                {
                    MessageBox.Show(E.Message, Traduction.TradWord("Erreur à la sauvegarde du fichier de configuration"), SP_Message_Image.Error);
                }
                else
                {
                    ReleaseSection();
                    throw E;
                }
            }
            catch (Exception)
            {
                // Any other failure, including one thrown by an OnBeforeSave handler, closes the
                // file and rethrows with the original stack; nothing is written.
                ReleaseSection();
                throw;
            }
            SaveConfigFile();
        }

        /// <summary>
        /// Callable directly; without a prior GetSection, m_ConfigFile is null, so values reach the
        /// section but the file is not saved.
        /// </summary>
        public void SaveConfigFile()
        {
            if (m_PropertySection != null)
            {
                // Récupérer le nom complet du type AssemblyName, ClassName

                Type TypeSection = m_PropertySection.GetType();
                string TypeFullNameSection = TypeSection.FullName;
                // Keeps only the simple assembly name, dropping the version, culture and public
                // key token parts of the full name.
                string TypeAssemblyName = new System.Reflection.AssemblyName(m_PropertySection.GetType().Assembly.FullName).Name;

                // Changer le type de la section
                m_PropertySection.SectionInformation.Type = TypeFullNameSection + ", " + TypeAssemblyName;

                //Sauver les propriétés 
                if (m_BradavanPropertyDef.Count > 0)
                {
                    foreach (PropertyDef Prop in m_BradavanPropertyDef)
                    {
                        SavePropertyControl(Prop);
                    }
                }
            }

            // The write goes through SpConfiguration.Save; m_ConfigFile only signals that a file
            // is open.
            if (m_ConfigFile != null)
            {
                //Sauver dans le fichier de config
                SpConfiguration.Save();
            }

            // Runs even when no file was open.
            ReleaseSection();
        }

        [SuppressMessage("Minor Code Smell", "S3880:Methods with generic return types should return a consistent type", Justification = "<En cours>")]
        public void AddProperty(string sPropertyName, Type typeProperty)
        {
            if (m_PropertySection != null)
            {

                m_PropertySection.Add(sPropertyName, typeProperty);
            }
        }

        [SuppressMessage("Minor Code Smell", "S3880:Methods with generic return types should return a consistent type", Justification = "<En cours>")]
        public void AddProperty(string sPropertyName, Type typeProperty, object defaultValue)
        {
            if (m_PropertySection != null)
            {
                m_PropertySection.Add(sPropertyName, typeProperty, defaultValue);
            }
        }

        [SuppressMessage("Minor Code Smell", "S3880:Methods with generic return types should return a consistent type", Justification = "<En cours>")]
        public void AddPropertyControl(string sPropertyName, Type typeProperty, object ctrl, string sControlPropertyName)
        {
            PropertyDef pr = new PropertyDef(sPropertyName, typeProperty, ctrl, sControlPropertyName);
            m_BradavanPropertyDef.Add(pr);
            if (m_PropertySection != null)
            {
                AddProperty(sPropertyName, typeProperty);

                //Récupérer la propriété du controle
                SetPropertyControl(pr);
            }
        }

        [SuppressMessage("Minor Code Smell", "S3880:Methods with generic return types should return a consistent type", Justification = "<En cours>")]
        public void AddPropertyControl(string sPropertyName, Type typeProperty, object ctrl, string sControlPropertyName, object defaultValue)
        {
            PropertyDef pr = new PropertyDef(sPropertyName, typeProperty, ctrl, sControlPropertyName);
            m_BradavanPropertyDef.Add(pr);
            if (m_PropertySection != null)
            {
                AddProperty(sPropertyName, typeProperty, defaultValue);

                //Récupérer la propriété du controle
                SetPropertyControl(pr);
            }
        }

        /// <summary>
        /// Only the first binding with this name is removed; duplicates from repeated registrations
        /// remain.
        /// </summary>
        public void RemoveProperty(string propertyName)
        {
            if (m_PropertySection != null)
            {
                m_PropertySection.Remove(propertyName);
            }
            if (m_BradavanPropertyDef != null)
            {
                int i = 0;
                while (i < m_BradavanPropertyDef.Count)
                {
                    if (m_BradavanPropertyDef[i].sName == propertyName)
                    {
                        m_BradavanPropertyDef.RemoveAt(i);
                        break;
                    }
                    i += 1;
                }
            }
        }

        public void ClearProperties()
        {
            // Unlike the Section setter, this keeps the control bindings.
            if (m_PropertySection != null)
            {
                m_PropertySection.Clear();
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive with no trimming, so "a, b" looks for "a" and " b";
        /// only the first matching item per element is checked and nothing is ever unchecked.
        /// </summary>
        public void CheckedListViewWithString(ListView lv, string sListe, int iSubItemFind)
        {
            int iIndex;
            string sElement;
            var bradavanElements = sListe.Split(new char[] { ',' });
            for (iIndex = 0; iIndex < bradavanElements.Length; iIndex++)
            {
                sElement = bradavanElements[iIndex];
                //define a object to iterate  listview items collection
                foreach (ListViewItem item in lv.Items)
                {
                    // compare values of two listview to check if same value found set its checkbox true
                    if (item.SubItems[iSubItemFind].Text == sElement)
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Items are joined in CheckedItems order; because the comma depends on the builder being
        /// non-empty, an empty first text drops a separator, so texts "" and "x" give "x".
        /// </summary>
        public string sBradavanCheckedListView(ListView lv, int iSubItemFind)
        {
            System.Text.StringBuilder sBuild = new System.Text.StringBuilder();

            foreach (ListViewItem Item in lv.CheckedItems)
            {
                if (sBuild.ToString() != string.Empty)
                {
                    sBuild.Append(",");
                }
                sBuild.Append(Item.SubItems[iSubItemFind].Text);
            }
            return sBuild.ToString();
        }
        private void SetPropertyControl(PropertyDef PropDef)
        {
            //Récupérer la propriété du controle
            PropertyInfo PropCtrl = PropDef.Control.GetType().GetProperty(PropDef.sControlProperty);
            if (PropCtrl != null)
            {
                PropCtrl.SetValue(PropDef.Control, m_PropertySection.Get(PropDef.sName), null); ;
            }
        }

        private void SavePropertyControl(PropertyDef PropDef)
        {
            //Récupérer la propriété du controle
            PropertyInfo PropCtrl = PropDef.Control.GetType().GetProperty(PropDef.sControlProperty);
            if (PropCtrl != null)
            {
                // The current control value is stored under the setting name, replacing the loaded
                // one.
                object someValue = PropCtrl.GetValue(PropDef.Control, null);
                m_PropertySection.Set(PropDef.sName, someValue); ;
            }
        }
        [SuppressMessage("Critical Code Smell", "S2589:Boolean expressions should not be gratuitous", Justification = "<En cours>")]

        private void GetSection()
        {


            //Récupérer la section dans le fichier de config
            //récupérer le fichier de config associé à l'utilisateur
            m_ConfigFile = SpConfiguration.UserConfigFile;
            // The group and the section inside it share the same name.
            var SectionGroup = m_ConfigFile.GetSectionGroup(m_Section);
            if (SectionGroup == null)
            {
                //Créer la section
                SectionGroup = new System.Configuration.ConfigurationSectionGroup();
                m_ConfigFile.SectionGroups.Add(m_Section, SectionGroup);
            }

            // An existing section of another type makes this cast throw InvalidCastException,
            // which the configuration-error handlers do not catch.
            m_PropertySection = (ValvoNia.Base.Configuration.PropertySection)SectionGroup.Sections.Get(m_Section);
            if (m_PropertySection == null)
            {
                m_PropertySection = new ValvoNia.Base.Configuration.PropertySection();
                // Permettre à chaque user de modifier son fichier de config
                m_PropertySection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                SectionGroup.Sections.Add(m_Section, m_PropertySection);
                // Forces the new section to be written even if no value changes.
                m_PropertySection.SectionInformation.ForceSave = true;
            }
        }

        private void ReleaseSection()
        {
            SpConfiguration.Close(ref m_ConfigFile);
            // Cleared here as well, so the null checks in SaveConfigFile see the file as closed.
            m_ConfigFile = null;
        }

        private void NotifyOnInit()
        {
            if (OnInit != null)
            {
                OnInit(this, new EventArgs());
            }
        }

        private void NotifyOnBeforeSave()
        {
            if (OnBeforeSave != null)
            {
                OnBeforeSave(this, new EventArgs());
            }
        }
    }
}
