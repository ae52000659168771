/*
 * Provides a selector with one button per SubcontractingGrouping value, persists the last choice,
 * and lets callers switch single buttons on or off. ButtonNeeded adds the buttons, with icons
 * loaded by value name. EnableButton sets a button's Enabled flag and also records that flag in a
 * dictionary. GetEnabledValue later combines the recorded flag with the base result, so a disabled
 * grouping stays disabled when the state is evaluated again. GetLastSelectionUser and
 * SaveLastSelectionUser store and read the selection as an integer string in SpConfiguration.
 */
namespace ElnoRa.Data.Alridex.Subcontracting
{
    using ElnoRa;
    using NormeLin.Plm.Subcontracting;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Resources;

    [Description("Permet de sélectionner le regroupement des données de la sous-traitance (Profil / Pièce / Expédition).")]
    internal class SubcontractingGroupingSelector : EnumSelectorItem<SubcontractingGrouping>
    {
        /// <summary>
        /// A separate static field from the filter selector's, created once on first use and then
        /// reused by later instances.
        /// </summary>
        private static ResourceManager resources = null;
        /// <summary>
        /// Maps each value to its enabled flag, where true means enabled. A value with no entry
        /// counts as enabled.
        /// </summary>
        private Dictionary<SubcontractingGrouping, bool> disabled = new Dictionary<SubcontractingGrouping, bool>();

        public SubcontractingGroupingSelector()
        {
            
        }

        protected override void ButtonNeeded()
        {
            if (resources == null)
                resources = new ResourceManager(this.GetType().FullName, typeof(SubcontractingFilterSelector).Assembly);

            this.AddNewButton(
                        SubcontractingGrouping.None,
                        (Icon)resources.GetObject(SubcontractingGrouping.None.ToString()),
                        DevComponents.DotNetBar.eShortcut.CtrlShiftF2,
                        false);
            this.AddNewButton(
                        SubcontractingGrouping.Jobs,
                        (Icon)resources.GetObject(SubcontractingGrouping.Jobs.ToString()),
                        DevComponents.DotNetBar.eShortcut.AltF3,
                        false);
            this.AddNewButton(
                        SubcontractingGrouping.Subcontractors,
                        (Icon)resources.GetObject(SubcontractingGrouping.Subcontractors.ToString()),
                        DevComponents.DotNetBar.eShortcut.CtrlShiftF3,
                        false);
            this.AddNewButton(
                        SubcontractingGrouping.Projects,
                        (Icon)resources.GetObject(SubcontractingGrouping.Projects.ToString()),
                        DevComponents.DotNetBar.eShortcut.CtrlShiftF4,
                        false);
        }

        protected override string GetTitle()
        {
            return "Regroupement";
        }

        /// <summary>
        /// Returns true only when the recorded flag, taken as true if no flag is recorded, and the
        /// base result both allow it. For example, after EnableButton(Jobs, false) the Jobs button
        /// reports false whatever the base says.
        /// </summary>
        protected override bool GetEnabledValue(DevComponents.DotNetBar.ButtonItem button)
        {
            SubcontractingGrouping subcontracting;
            bool enabledSubcontracting;
            bool enabled = true;

            // Buttons whose Tag is not a SubcontractingGrouping skip the lookup and keep only the
            // base result; the is test already rejects null.
            if (button.Tag != null && button.Tag is SubcontractingGrouping)
            {
                subcontracting = (SubcontractingGrouping)button.Tag;
                if (disabled.TryGetValue(subcontracting, out enabledSubcontracting))
                    enabled = enabledSubcontracting;
            }

            return enabled && base.GetEnabledValue(button);
        }

        public void EnableButton(SubcontractingGrouping subcontracting, bool enabled)
        {
            // Every sub item must carry a SubcontractingGrouping Tag, because a null or
            // other-typed Tag makes this unboxing cast throw.
            var btn = this.GetSubItems().FirstOrDefault(b => (SubcontractingGrouping)b.Tag == subcontracting);
            // If no button has this value, nothing is recorded either, so GetEnabledValue keeps
            // treating it as enabled.
            if (btn != null)
            {
                btn.Enabled = enabled;
                disabled[subcontracting] = enabled;
            }
        }

        public SubcontractingGrouping? GetLastSelectionUser(string filterSelectorName)
        {
            SubcontractingGrouping? filter = null;
            var lastSelection = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(filterSelectorName, true);
            if (!string.IsNullOrWhiteSpace(lastSelection))
            {
                try
                {
                    // As in the filter selector, bad or out-of-range text gives null, and a number
                    // outside the enum is cast unchecked.
                    filter = (SubcontractingGrouping)Convert.ToInt32(lastSelection);
                }
                catch
                {
                    filter = null;
                }
            }
            return filter;
        }

        public void SaveLastSelectionUser(string filterSelectorName, bool alwaysSaved = false)
        {
            // Nothing is stored unless alwaysSaved is true.
            if (alwaysSaved)
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(filterSelectorName, ((int)this.Value).ToString(), true);
        }
    }
}
