/*
 * Builds a selector of project-analysis views: ButtonNeeded always adds Project and, unless
 * Param.Contract is set, None. CreateStandardFilters or CreateAdditionalFilters then appends
 * further buttons; both read the icon ResourceManager that only ButtonNeeded creates, so they must
 * run after it. The additional set is the standard set plus a Contract button, and it records that
 * it ran in AdditionalFiltersShown. The last choice is stored as integer text through
 * SpConfiguration and read back as a nullable filter, where null means nothing usable was stored.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using ElnoRa;
using ValvoNia.Base.Configuration;
using NormeLin.Plm.Enums;
using ValvoNia.Base;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.Analysis
{
    [Description("Permet de sélectionner une vue de l'analyse des affaires (affaire, contract ...)..")]
    public sealed class ProjectAnalysisFilterSelector : ElnoRa.EnumSelectorItem<ProjectAnalysisFilter>
    {
        /// <summary>
        /// Created only in ButtonNeeded; CreateStandardFilters and CreateAdditionalFilters read it
        /// without creating it, so calling them first throws NullReferenceException.
        /// </summary>
        static ResourceManager _Resources;

        public ProjectAnalysisFilterSelector() : base()
        {
        }

        protected override void ButtonNeeded()
        {
            if (_Resources == null)
                _Resources = new ResourceManager(this.GetType().FullName, typeof(ProjectAnalysisFilterSelector).Assembly);
            if (!Param.Contract)
                this.AddNewButton(ProjectAnalysisFilter.None, (Icon)_Resources.GetObject(ProjectAnalysisFilter.None.ToString()), eShortcut.CtrlF1);
            this.AddNewButton(ProjectAnalysisFilter.Project, (Icon)_Resources.GetObject(ProjectAnalysisFilter.Project.ToString()), eShortcut.CtrlF2);
        }

        protected override string GetTitle()
        {
            return "Vue de l'analyse des affaires";
        }


        /// <summary>
        /// "Indique que des filtres complémentaires sont affichés.
        /// </summary>
        private bool _AdditionalFiltersShown;
        /// <summary>
        /// Becomes true only at the end of CreateAdditionalFilters, and nothing in this class sets
        /// it back to false.
        /// </summary>
        public bool AdditionalFiltersShown
        {
            get { return _AdditionalFiltersShown; }
        }

        /// <summary>
        /// Création de filtres complémentaires.
        /// </summary>
        public void CreateAdditionalFilters()
        {
            // OperatingSystem, Order and Subject are also added by CreateStandardFilters, so
            // calling both methods adds them twice.
            this.AddNewButton(ProjectAnalysisFilter.OperatingSystem, (Icon)_Resources.GetObject(ProjectAnalysisFilter.OperatingSystem.ToString()), eShortcut.CtrlF3);
            this.AddNewButton(ProjectAnalysisFilter.Order, (Icon)_Resources.GetObject(ProjectAnalysisFilter.Order.ToString()), eShortcut.CtrlF4);
            // With Param.bPhase false, Analytical and CPT are absent and Ctrl+F7 and Ctrl+F8 stay
            // unbound.
            if (Param.bPhase)
            {
                this.AddNewButton(ProjectAnalysisFilter.Analytical, (Icon)_Resources.GetObject(ProjectAnalysisFilter.Analytical.ToString()), eShortcut.CtrlF7, true);
                this.AddNewButton(ProjectAnalysisFilter.CPT, (Icon)_Resources.GetObject(ProjectAnalysisFilter.CPT.ToString()), eShortcut.CtrlF8);
            }
            // In this set Contract carries the extra true argument, and Subject after it does not;
            // the standard set gives that argument to Subject instead.
            this.AddNewButton(ProjectAnalysisFilter.Contract, (Icon)_Resources.GetObject(ProjectAnalysisFilter.Contract.ToString()), eShortcut.CtrlF5, true);
            this.AddNewButton(ProjectAnalysisFilter.Subject, (Icon)_Resources.GetObject(ProjectAnalysisFilter.Subject.ToString()), eShortcut.CtrlF6);
            // Set after every button is added, so if an AddNewButton call throws the flag stays
            // false.
            _AdditionalFiltersShown = true;
        }

        /// <summary>
        /// Création des filtres standards.
        /// </summary>
        public void CreateStandardFilters()
        {
            // Same buttons and shortcuts as the additional set, except that Contract is missing.
            this.AddNewButton(ProjectAnalysisFilter.OperatingSystem, (Icon)_Resources.GetObject(ProjectAnalysisFilter.OperatingSystem.ToString()), eShortcut.CtrlF3);
            this.AddNewButton(ProjectAnalysisFilter.Order, (Icon)_Resources.GetObject(ProjectAnalysisFilter.Order.ToString()), eShortcut.CtrlF4);
            if (Param.bPhase)
            {
                this.AddNewButton(ProjectAnalysisFilter.Analytical, (Icon)_Resources.GetObject(ProjectAnalysisFilter.Analytical.ToString()), eShortcut.CtrlF7, true);
                this.AddNewButton(ProjectAnalysisFilter.CPT, (Icon)_Resources.GetObject(ProjectAnalysisFilter.CPT.ToString()), eShortcut.CtrlF8);
            }
            this.AddNewButton(ProjectAnalysisFilter.Subject, (Icon)_Resources.GetObject(ProjectAnalysisFilter.Subject.ToString()), eShortcut.CtrlF6, true);
        }

        /// <summary>
        /// Retourne la filtre (de projet ou de contrat) utilisé en dernier lieu
        /// </summary>
        public Nullable<ProjectAnalysisFilter> GetLastSelectionUser(String filterSelectorName)
        {
            // Null rather than a default value, so the caller picks its own fallback when the key
            // is missing or blank.
            Nullable<ProjectAnalysisFilter> value = null;
            var value1 = SpConfiguration.GetAttribute(filterSelectorName, true);
            if (!String.IsNullOrWhiteSpace(value1))
            {
                try
                {
                    value = (ProjectAnalysisFilter)Convert.ToInt32(value1);
                    // A saved None is dropped when Param.Contract is true; a parse failure or an
                    // Int32 overflow also gives null.
                    if (Param.Contract && value == ProjectAnalysisFilter.None)
                    {
                        value = null;
                    }
                }
                catch
                {
                    value = null;
                }

            }
            return value;
        }

        /// <summary>
        /// Enregistrement de la filtre (de projet ou de contrat) utilisé dans la configuration utilisateur
        /// </summary>
        public void SaveLastSelectionUser(String filterSelectorName, bool alwaysSaved = false)
        {
            // With alwaysSaved false and Param.Contract false, nothing is written and a later
            // GetLastSelectionUser returns the value saved earlier, or null.
            if(alwaysSaved || Param.Contract)
                SpConfiguration.SetAttribute(filterSelectorName, ((int)this.Value).ToString(), true);
        }
    }
}
