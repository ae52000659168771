/*
 * Provides a selector with one button per SubcontractingFilter value and remembers the user's last
 * choice. ButtonNeeded adds four buttons, each with an icon looked up by the value's name and a
 * keyboard shortcut. GetLastSelectionUser reads the saved choice from SpConfiguration as an
 * integer string and casts it back to the enum. SaveLastSelectionUser writes the current Value in
 * that same integer form, so the two methods round-trip.
 */
namespace ElnoRa.Data.Alridex.Subcontracting
{
    using ElnoRa;
    using ValvoNia.Base.Configuration;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;

    [Description("Permet de sélectionner un filtre de la gestion de la sous-traitance (Aucun, MEF, affaire ...).")]
    public sealed class SubcontractingFilterSelector : EnumSelectorItem<SubcontractingFilter>
    {
        /// <summary>
        /// Shared by all instances and created on the first ButtonNeeded call; its base name is the
        /// runtime type's full name, so it reads this selector's own resources.
        /// </summary>
        private static ResourceManager resources = null;

        public SubcontractingFilterSelector()
        {
            
        }

        protected override void ButtonNeeded()
        {
            if (resources == null)
                resources = new ResourceManager(this.GetType().FullName, typeof(SubcontractingFilterSelector).Assembly);

            // The icon key is the value's name, for example "None"; ResourceManager.GetObject
            // returns null when the key is absent, so the button would then get no icon.
            this.AddNewButton(
                        SubcontractingFilter.None,
                        (Icon)resources.GetObject(SubcontractingFilter.None.ToString()),
                        DevComponents.DotNetBar.eShortcut.CtrlShiftF2,
                        false);
            this.AddNewButton(
                        SubcontractingFilter.Fabjob,
                        (Icon)resources.GetObject(SubcontractingFilter.Fabjob.ToString()),
                        DevComponents.DotNetBar.eShortcut.AltF3,
                        false);
            this.AddNewButton(
                        SubcontractingFilter.Project,
                        (Icon)resources.GetObject(SubcontractingFilter.Project.ToString()),
                        DevComponents.DotNetBar.eShortcut.CtrlShiftF4,
                        false);
            this.AddNewButton(
                        SubcontractingFilter.Subcontractor,
                        (Icon)resources.GetObject(SubcontractingFilter.Subcontractor.ToString()),
                        DevComponents.DotNetBar.eShortcut.CtrlShiftF5,
                        false);
        }        

        protected override string GetTitle()
        {
            return "Filtre";
        }

        public SubcontractingFilter? GetLastSelectionUser(string filterSelectorName)
        {
            SubcontractingFilter? filter = null;
            var lastSelection = SpConfiguration.GetAttribute(filterSelectorName, true);
            // A missing, empty or whitespace-only stored value leaves the result null.
            if (!string.IsNullOrWhiteSpace(lastSelection))
            {
                try
                {
                    // Non-numeric text throws FormatException and text outside the int range
                    // throws OverflowException; both give null. The cast does not check that the
                    // number names a defined member, so "7" comes back as (SubcontractingFilter)7.
                    filter = (SubcontractingFilter)Convert.ToInt32(lastSelection);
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
            // With the default alwaysSaved of false nothing is written. When it is true, Project
            // is stored as the string of its integer value.
            if (alwaysSaved)
                SpConfiguration.SetAttribute(filterSelectorName, ((int)this.Value).ToString(), true);
        }
    }
}
