/*
 * Builds a selector of bundle-tracking views on top of EnumSelectorItem: ButtonNeeded adds one
 * button per allowed BundleTrackingFilter value, each with an icon loaded from resources and a
 * fixed Ctrl+F shortcut. GetLastSelectionUser and SaveLastSelectionUser round-trip the current
 * Value as integer text through SpConfiguration, under a key the caller supplies. When
 * Param.Contract is true, the None and Contract buttons are left out, and a stored Contract reads
 * back as Tooling.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using ElnoRa;
using ValvoNia.Base.Configuration;
using ValvoNia.Base;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.Analysis
{
    [Description("Permet de sélectionner une vue de la traçabilité des lots.")]
    public sealed class BundleTrackingFilterSelector : ElnoRa.EnumSelectorItem<BundleTrackingFilter>
    {
        /// <summary>
        /// Shared by every instance and created on the first ButtonNeeded call; icons are looked up
        /// under the enum member name, so renaming a member also needs its resource renamed.
        /// </summary>
        static ResourceManager _Resources;

        public BundleTrackingFilterSelector(): base()
        {
        }

        protected override void ButtonNeeded()
        {
            if (_Resources == null)
                _Resources = new ResourceManager(this.GetType().FullName, typeof(BundleTrackingFilterSelector).Assembly);
            // Shortcuts are tied to each value rather than to position, so a skipped None leaves
            // Ctrl+F1 unbound instead of shifting the others down.
            if (!Param.Contract)
                this.AddNewButton(BundleTrackingFilter.None, (Icon)_Resources.GetObject(BundleTrackingFilter.None.ToString()), eShortcut.CtrlF1);
            this.AddNewButton(BundleTrackingFilter.Project, (Icon)_Resources.GetObject(BundleTrackingFilter.Project.ToString()), eShortcut.CtrlF2);
            this.AddNewButton(BundleTrackingFilter.Tooling, (Icon)_Resources.GetObject(BundleTrackingFilter.Tooling.ToString()), eShortcut.CtrlF3);
            if (!Param.Contract)
                this.AddNewButton(BundleTrackingFilter.Contract, (Icon)_Resources.GetObject(BundleTrackingFilter.Contract.ToString()), eShortcut.CtrlF4);
        }

        protected override string GetTitle()
        {
            return "Vue de la traçabilité des lots";
        }


        /// <summary>
        /// Retourne la filtre (de projet ou de contrat) utilisé en dernier lieu
        /// </summary>
        public BundleTrackingFilter GetLastSelectionUser(String filterSelectorName)
        {
            // Tooling is the result when the key is missing or blank, or when its text cannot be
            // converted.
            var value = BundleTrackingFilter.Tooling;
            var value1 = SpConfiguration.GetAttribute(filterSelectorName, true);
            if (!String.IsNullOrWhiteSpace(value1))
            {
                try
                {
                    // Convert.ToInt32 throws on non-numeric or out-of-range text, which the catch
                    // turns into Tooling; the cast does not check that the number is a defined
                    // member, so "42" yields (BundleTrackingFilter)42.
                    value = (BundleTrackingFilter)Convert.ToInt32(value1);
                    // A saved Contract choice is replaced by Tooling when Param.Contract is true.
                    if (Param.Contract && value == BundleTrackingFilter.Contract)
                    {
                        value = BundleTrackingFilter.Tooling;
                    }
                }
                catch
                {
                    value = BundleTrackingFilter.Tooling;
                }

            }
            return value;
        }

        /// <summary>
        /// Enregistrement de la filtre (de projet ou de contrat) utilisé dans la configuration utilisateur
        /// </summary>
        public void SaveLastSelectionUser(String filterSelectorName, bool alwaysSaved = false)
        {
            // Stores the numeric value of the enum, passing the same true flag as the read in
            // GetLastSelectionUser so both work on the same attribute.
            SpConfiguration.SetAttribute(filterSelectorName, ((int)this.Value).ToString(), true);
        }


    }
}
