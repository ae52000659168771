/*
 * Builds the buttons of a selector for filtering MEF by archive status. There is one button per
 * filter value, each with its own label, icon and Alt shortcut. The icons come from an embedded
 * resource set that all instances share. The button for archived MEF appears only when archive
 * management is enabled.
 */
using System.ComponentModel;
using System.Linq;
using System.Resources;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base.Enums;

namespace ElnoRa.Data.Alridex.Nesting
{
    /// <summary>
    /// Se sélectionner un MEF filter, suivant si il est archivé ou non
    /// </summary>
    [Description("Permet de sélectionner un filtre sur l'état des MEF.")]
    public sealed class MefStateFilterSelector : EnumSelectorItem<MefArchiveStatusFilter>
    {
        #region Static Fields

        /// <summary>
        /// Looked up by icon name. A missing name gives null, and a stored object that is not an
        /// Icon throws on the cast.
        /// </summary>
        private static ResourceManager _resourceManager =
            new ResourceManager("ElnoRa.Data.Btn.MefStateFilterSelector.Resources.MefStateFilterSelectorIconsResource",
                typeof(MefStateFilterSelector).Assembly);

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MefStateFilterSelector" /> class.
        /// </summary>
        public MefStateFilterSelector()
        {
        }

        #endregion //Constructors

        #region Methods

        protected override void ButtonNeeded()
        {
            // The None value is the one labelled as active MEF.
            AddNewButton(MefArchiveStatusFilter.None, "MEF ACTIFS",
                (System.Drawing.Icon)_resourceManager.GetObject("MEF_Actif"), eShortcut.AltF5, false);

            AddNewButton(MefArchiveStatusFilter.NotArchived, "MEF NON ARCHIVÉS",
                (System.Drawing.Icon)_resourceManager.GetObject("MEF_NotArchived"), eShortcut.AltF6, false);

            AddNewButton(MefArchiveStatusFilter.All, "TOUS LES MEF",
                (System.Drawing.Icon)_resourceManager.GetObject("MEF_Tous"), eShortcut.AltF7, false);

            // When archive management is off, only three buttons are added and Alt+F8 stays
            // unassigned.
            if (Param.ArcManagement == ValvoNia.Base.Enums.ArchiveManagement.Enabled)
            {
                AddNewButton(MefArchiveStatusFilter.Archived, "MEF ARCHIVÉS",
                    (System.Drawing.Icon)_resourceManager.GetObject("MEF_Archived"), eShortcut.AltF8, false);
            }
        }

        protected override string GetTitle() => "Sélection des MEF";

        #endregion //Methods
    }
}
